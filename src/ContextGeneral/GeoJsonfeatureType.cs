/*
 * Lookup row with an integer key and an optional name, linked to nothing.
 */
namespace CymeVan.Models.ContextGeneral;

public partial class GeoJsonfeatureType
{
    public int Id { get; set; }

    public string? Name { get; set; }
}
