/*
 * Stores one value of an ExtraField for a geometry or a layer. Every link id is nullable, and
 * FileGeometryId is a string id held beside the integer GeometryId.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CymeVan.Models.ContextGeneral;

public partial class GeometriesExtraFieldsValue
{
    public int Id { get; set; }

    public int? UnitId { get; set; }

    public int? ExtraFieldId { get; set; }

    /// <summary>
    /// Four nullable slots hold the value by kind. Nothing in this class decides which slot is
    /// filled or stops several from being set.
    /// </summary>
    public string? StringValue { get; set; }

    public decimal? NumberValue { get; set; }

    public bool? BooleanValue { get; set; }

    public DateTime? DateTimeValue { get; set; }

    public int? GeometryId { get; set; }

    public int? LayerId { get; set; }

    public string? FileGeometryId { get; set; }

    public virtual ExtraField? ExtraField { get; set; }

    public virtual GisGeometry? Geometry { get; set; }

    public virtual Layer? Layer { get; set; }
}
