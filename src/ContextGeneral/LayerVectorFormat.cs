/*
 * Named vector format. Layers lists the layers that use it through VectorFormatId.
 */
using System.Collections.Generic;

namespace CymeVan.Models.ContextGeneral;

public partial class LayerVectorFormat
{
    public int Id { get; set; }

    public string? Name { get; set; }

    public virtual ICollection<Layer> Layers { get; set; } = new List<Layer>();
}
