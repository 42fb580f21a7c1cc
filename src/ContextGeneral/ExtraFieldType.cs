/*
 * Lookup row for an extra field's data type, with a display name, a DataType string and an
 * IsAssetType flag. ExtraFields lists the fields using it through their TypeId.
 */
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CymeVan.Models.ContextGeneral;

public partial class ExtraFieldType
{
    public int Id { get; set; }

    public string? DisplayName { get; set; } = null;

    public string? DataType { get; set; } = null;

    public bool IsAssetType { get; set; }

    public virtual ICollection<ExtraField> ExtraFields { get; set; } = new List<ExtraField>();
}
