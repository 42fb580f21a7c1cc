/*
 * Groups GisGeometry rows for a unit under one GeometryType, which TypeId pairs with the Type
 * navigation. Geometries and layers refer back here through their FeaturesCollectionId, and both
 * lists start empty.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CymeVan.Models.ContextGeneral;

public partial class FeaturesCollection
{
    public int Id { get; set; }

    public int? UnitId { get; set; }

    public int? TypeId { get; set; }

    public virtual ICollection<GisGeometry> GisGeometries { get; set; } = new List<GisGeometry>();

    public virtual ICollection<Layer> Layers { get; set; } = new List<Layer>();

    public virtual GeometryType? Type { get; set; }
}
