/*
 * Named layout lookup. GisGeometries lists the geometries whose LayoutId points here.
 */
using System.Collections.Generic;

namespace CymeVan.Models.ContextGeneral;

public partial class GeometryLayout
{
    public int Id { get; set; }

    public string? Name { get; set; }

    public virtual ICollection<GisGeometry> GisGeometries { get; set; } = new List<GisGeometry>();
}
