using System;

namespace CymeVan.Models.ContextGeneral;

/// <summary>
/// One row per applied change set; Id, Author, Filename, Dateexecuted, Orderexecuted and Exectype
/// are always recorded, the rest may be null.
/// </summary>
public class Databasechangelog
{
    public string Id { get; set; } = null!;

    public string Author { get; set; } = null!;

    public string Filename { get; set; } = null!;

    public DateTime Dateexecuted { get; set; }

    public int Orderexecuted { get; set; }

    public string Exectype { get; set; } = null!;

    public string? Md5sum { get; set; }

    public string? Description { get; set; }

    public string? Comments { get; set; }

    public string? Tag { get; set; }

    public string? Liquibase { get; set; }

    public string? Contexts { get; set; }

    public string? Labels { get; set; }

    public string? DeploymentId { get; set; }
}
