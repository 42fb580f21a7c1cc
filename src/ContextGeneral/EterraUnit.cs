/*
 * County and city unit that groups EterraLand parcels. EterraLands starts as an empty list, so
 * parcels can be added before EF Core loads anything. The names are optional text, while both
 * numeric ids and LastUpdate are required.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CymeVan.Models.ContextGeneral;

public partial class EterraUnit
{
    public long Id { get; set; }

    public string? County { get; set; } = null;

    public string? City { get; set; } = null;

    public long CountyEterraId { get; set; }

    public long CityEterraId { get; set; }

    public DateTime LastUpdate { get; set; }

    public virtual ICollection<EterraLand> EterraLands { get; set; } = new List<EterraLand>();
}
