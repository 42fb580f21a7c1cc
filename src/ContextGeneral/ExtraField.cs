/*
 * Defines a custom attribute: its name, its data type, the kind of entity it applies to and an
 * optional ListValue string. Layers take the field through LayersExtraFields, and each stored
 * value points back to it through GeometriesExtraFieldsValues. Both collections start empty, never
 * null.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CymeVan.Models.ContextGeneral;

public partial class ExtraField
{
    public int Id { get; set; }

    public int? UnitId { get; set; }

    public string? Name { get; set; }

    /// <summary>
    /// IsRequired and IsQueryable are nullable, so either may be left unset, and callers must
    /// handle that third state besides true and false.
    /// </summary>
    public bool? IsRequired { get; set; }

    public int? TypeId { get; set; }

    public bool? IsQueryable { get; set; }

    public string? ListValue { get; set; }

    public int? EntityTypeId { get; set; }

    public virtual ExtraFieldEntityType? EntityType { get; set; }

    public virtual ExtraFieldType? Type { get; set; }

    public virtual ICollection<GeometriesExtraFieldsValue> GeometriesExtraFieldsValues { get; set; } = new List<GeometriesExtraFieldsValue>();

    public virtual ICollection<LayersExtraField> LayersExtraFields { get; set; } = new List<LayersExtraField>();
}
