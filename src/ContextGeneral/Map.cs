/*
 * Standalone row holding geometry data as one string, with no links.
 */
namespace CymeVan.Models.ContextGeneral;

public partial class Map
{
    public int Id { get; set; }

    public string? GeometryData { get; set; }
}
