/*
 * Attaches one ExtraField to one Layer with an optional DefaultValue string. Both link ids are
 * nullable, so a row may lack either side.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CymeVan.Models.ContextGeneral;

public partial class LayersExtraField
{
    public int Id { get; set; }

    public int? UnitId { get; set; }

    public int? ExtraFieldId { get; set; }

    public string? DefaultValue { get; set; }

    public int? LayerId { get; set; }

    public virtual ExtraField? ExtraField { get; set; }

    public virtual Layer? Layer { get; set; }
}
