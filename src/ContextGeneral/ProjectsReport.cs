/*
 * Report link for a project: a URL with a type and a unit id. ProjectId is nullable, so a report
 * can exist without a project.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CymeVan.Models.ContextGeneral;

public partial class ProjectsReport
{
    public int Id { get; set; }

    public int? ProjectId { get; set; }

    public int? TypeId { get; set; }

    public string? ReportUrl { get; set; }

    public int? UnitId { get; set; }

    public virtual Project? Project { get; set; }
}
