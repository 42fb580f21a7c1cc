/*
 * Map project settings: start location and zoom, optional zoom limits, embed details, which page
 * parts to show, and public and default flags. Projection, platform and project type come through
 * nullable ids paired with navigations. Layers join the project through ProjectsLayers, and
 * reports hang off ProjectsReports.
 */
using System.Collections.Generic;

namespace CymeVan.Models.ContextGeneral;

public partial class Project
{
    public int Id { get; set; }

    public int? UnitId { get; set; }

    public string? Name { get; set; }

    public string? Description { get; set; }

    public int? ProjectionId { get; set; }

    public int? PlatformId { get; set; }

    public int? ProjectTypeId { get; set; }

    public string? Location { get; set; }

    public int? Zoom { get; set; }

    public bool? UseLimits { get; set; }

    public int? MinZoom { get; set; }

    public int? MaxZoom { get; set; }

    public string? EmbedUrl { get; set; }

    public string? EmbedApikey { get; set; }

    /// <summary>
    /// All five Show flags are nullable, so readers must handle null as a third state besides true
    /// and false.
    /// </summary>
    public bool? ShowHeader { get; set; }

    public bool? ShowMenu { get; set; }

    public bool? ShowFooter { get; set; }

    public bool? ShowSearch { get; set; }

    public bool? ShowLegend { get; set; }

    public bool? IsPublic { get; set; }

    public bool? IsDefault { get; set; }



    public string? EmbedCode { get; set; }

    public virtual Platform? Platform { get; set; }

    public virtual ProjectType? ProjectType { get; set; }

    public virtual Projection? Projection { get; set; }

    public virtual ICollection<ProjectsLayer> ProjectsLayers { get; set; } = new List<ProjectsLayer>();

    public virtual ICollection<ProjectsReport> ProjectsReports { get; set; } = new List<ProjectsReport>();
}
