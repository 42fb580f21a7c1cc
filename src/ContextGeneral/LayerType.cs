/*
 * Named layer kind. Layers lists the layers whose TypeId points here and starts as an empty list.
 */
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CymeVan.Models.ContextGeneral;

public partial class LayerType
{
    public int Id { get; set; }

    public string? Name { get; set; }

    public virtual ICollection<Layer> Layers { get; set; } = new List<Layer>();
}
