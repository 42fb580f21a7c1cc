/*
 * Lookup row naming an entity kind that extra fields apply to. ExtraFields lists the fields
 * pointing here through their EntityTypeId.
 */
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CymeVan.Models.ContextGeneral;

public partial class ExtraFieldEntityType
{
    public int Id { get; set; }

    public virtual ICollection<ExtraField> ExtraFields { get; set; } = new List<ExtraField>();

    public string? Name { get; set; }
}
