/*
 * Named geometry type shared by three entities: feature collections and geometries refer to it
 * through TypeId, and layers through GeometryTypeId. Each group is reachable from the lists here.
 */
using System.Collections.Generic;

namespace CymeVan.Models.ContextGeneral;

public partial class GeometryType
{
    public int Id { get; set; }

    public string? Name { get; set; }

    public virtual ICollection<FeaturesCollection> FeaturesCollections { get; set; } = new List<FeaturesCollection>();

    public virtual ICollection<GisGeometry> GisGeometries { get; set; } = new List<GisGeometry>();

    public virtual ICollection<Layer> Layers { get; set; } = new List<Layer>();
}
