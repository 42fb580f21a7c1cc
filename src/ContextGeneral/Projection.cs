using System.Collections.Generic;

namespace CymeVan.Models.ContextGeneral;

public partial class Projection
{
    /// <summary>
    /// Map projection lookup referenced by projects through ProjectionId; Code is its short code.
    /// </summary>
    public int Id { get; set; }

    public string? Name { get; set; }

    public string? Code { get; set; }

    public virtual ICollection<Project> Projects { get; set; } = new List<Project>();
}
