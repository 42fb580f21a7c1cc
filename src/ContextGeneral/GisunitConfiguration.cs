/*
 * Per-unit settings named for Eterra: the administrative unit, county and UAT values, a user name
 * and a password, plus a domain URL. UnitId is required, and most text fields default to null.
 */
using Microsoft.EntityFrameworkCore.SqlServer.Query.Internal;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CymeVan.Models.ContextGeneral;

public partial class GisunitConfiguration
{
    public int Id { get; set; }

    public int UnitId { get; set; }

    public string? AdministrativeUnitIdEterra { get; set; } = null;

    public string? UserNameEterra { get; set; } = null;
    public string? PasswordEterra { get; set; } = null;  

    /// <summary>
    /// LastEterraUpdate is not nullable, so a new row holds DateTime.MinValue until the value is
    /// set.
    /// </summary>
    public DateTime LastEterraUpdate { get; set; } 

    public string? CountyEterra { get; set; } = null;

    public string? UatEterra { get; set; } = null;

    public int? AdministrativeUnitIdEterraCouny { get; set; } 

    public string? PelvavioApiDomainUrl { get; set; } = null;
}
