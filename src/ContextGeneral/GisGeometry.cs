/*
 * One geometry shape tied to a type, a layout and a feature collection through nullable ids, which
 * EF Core pairs with the matching navigations by name. Extra field values hang off it in
 * GeometriesExtraFieldsValues.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CymeVan.Models.ContextGeneral;

public partial class GisGeometry
{
    public int Id { get; set; }

    public int? UnitId { get; set; }

    public int? TypeId { get; set; }

    public int? LayoutId { get; set; }

    /// <summary>
    /// Coordinates is kept as a single string, and this class does not parse it or check its
    /// format.
    /// </summary>
    public string? Coordinates { get; set; }

    public int? FeaturesCollectionId { get; set; }

    public virtual FeaturesCollection? FeaturesCollection { get; set; }

    public virtual GeometryLayout? Layout { get; set; }

    public virtual ICollection<GeometriesExtraFieldsValue> GeometriesExtraFieldsValues { get; set; } = new List<GeometriesExtraFieldsValue>();

    public virtual GeometryType? Type { get; set; }
}
