/*
 * Named grouping of layers for a unit. Layers lists the layers whose CategoryId points here and
 * starts empty.
 */
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CymeVan.Models.ContextGeneral;

public partial class LayerCategory
{
    public int Id { get; set; }

    public string? Name { get; set; }

    public int? UnitId { get; set; }

    public virtual ICollection<Layer> Layers { get; set; } = new List<Layer>();
}
