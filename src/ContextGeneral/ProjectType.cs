using System.Collections.Generic;

namespace CymeVan.Models.ContextGeneral;

public partial class ProjectType
{
    /// <summary>
    /// Lookup referenced by projects through ProjectTypeId.
    /// </summary>
    public int Id { get; set; }

    public string? Name { get; set; }

    public virtual ICollection<Project> Projects { get; set; } = new List<Project>();
}
