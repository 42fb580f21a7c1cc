/*
 * Join row tying one Project to one Layer, with default visibility and a display order. Both ids
 * and both navigations are required.
 */
namespace CymeVan.Models.ContextGeneral;

public partial class ProjectsLayer
{
    public int ProjectId { get; set; }

    public int LayerId { get; set; }

    public bool? IsVisibleByDefault { get; set; }

    public int? LayerOrder { get; set; }

    public virtual Layer Layer { get; set; } = null!;

    public virtual Project Project { get; set; } = null!;
}
