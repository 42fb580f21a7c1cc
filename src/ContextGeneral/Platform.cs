using System.Collections.Generic;

namespace CymeVan.Models.ContextGeneral;

public partial class Platform
{
    /// <summary>
    /// Lookup referenced by projects through PlatformId.
    /// </summary>
    public int Id { get; set; }

    public string? Name { get; set; }

    public virtual ICollection<Project> Projects { get; set; } = new List<Project>();
}
