/*
 * Row for a coordinate reference system: an integer key, a free-text Type and its definition kept
 * as raw Json text.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CymeVan.Models.ContextGeneral;

public partial class CoordinateReferenceSystem
{
    public int Id { get; set; }

    public string? Type { get; set; }

    public string? Json { get; set; }
}
