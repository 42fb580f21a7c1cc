/*
 * Land parcel record that may belong to an EterraUnit. EterraUnitId is nullable, so a parcel can
 * exist without a unit, and EF Core pairs that id with the EterraUnit navigation by name. The unit
 * lists its parcels in EterraLands. Area, ids and state are required numbers, while Geometry and
 * the reference strings are optional.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CymeVan.Models.ContextGeneral;

public partial class EterraLand
{
    public long Id { get; set; }

    public long? EterraUnitId { get; set; }

    public long AdminUnitId { get; set; }

    public long ApplicationId { get; set; }

    public decimal AreaValue { get; set; }

    public long BeginLifespanVersion { get; set; }

    /// <summary>
    /// CreatedDtm, ValidFrom and ValidTo are held as plain long numbers, and this class does no
    /// conversion to DateTime.
    /// </summary>
    public long CreatedDtm { get; set; }

    public long ImmovableId { get; set; }

    public int IsActive { get; set; }

    public long Objectid { get; set; }

    public long Status { get; set; }

    public long ValidFrom { get; set; }

    public long ValidTo { get; set; }

    public long WorkspaceId { get; set; }

    public string? Geometry { get; set; }

    public string? InspireId { get; set; } = null;

    public string? NationalCadastralReference { get; set; } = null;

    public virtual EterraUnit? EterraUnit { get; set; }
}
