/*
 * Lists the entity sets that a GIS application context must offer, on top of the disposable
 * Instance handle inherited from IDbContext. The DI registration binds this interface to either a
 * SQL Server or a PostgreSQL context, so callers can query and save through these sets without
 * knowing which provider is in use.
 */
using Microsoft.EntityFrameworkCore;

namespace CymeVan.Models.ContextGeneral
{
    /// <summary>
    /// Because this interface inherits IDbContext, implementers also supply Instance and Dispose,
    /// and Instance gives access to DbContext members such as SaveChanges that this interface does
    /// not declare.
    /// </summary>
    public interface IGISV2ApplicationDbContext : IDbContext
    {
        /// <summary>
        /// Each set has a public setter, so EF Core can assign it on the implementing context when
        /// that context is constructed.
        /// </summary>
        DbSet<CoordinateReferenceSystem> CoordinateReferenceSystems { get; set; }
        DbSet<EterraLand> EterraLands { get; set; }
        DbSet<EterraUnit> EterraUnits { get; set; }
        DbSet<ExtraField> ExtraFields { get; set; }
        DbSet<ExtraFieldEntityType> ExtraFieldEntityTypes { get; set; }
        DbSet<ExtraFieldType> ExtraFieldTypes { get; set; }
        DbSet<FeatureType> FeatureTypes { get; set; }
        DbSet<FeaturesCollection> FeaturesCollections { get; set; }
        DbSet<GeoJsonfeatureType> GeoJsonfeatureTypes { get; set; }
        DbSet<GeometriesExtraFieldsValue> GeometriesExtraFieldsValues { get; set; }
        DbSet<GeometryLayout> GeometryLayouts { get; set; }
        DbSet<GeometryType> GeometryTypes { get; set; }
        DbSet<GisGeometry> GisGeometries { get; set; }
        DbSet<GisunitConfiguration> GisunitConfigurations { get; set; }
        DbSet<Layer> Layers { get; set; }
        DbSet<LayerCategory> LayerCategories { get; set; }
        DbSet<LayerType> LayerTypes { get; set; }
        DbSet<LayerVectorFormat> LayerVectorFormats { get; set; }
        DbSet<LayersExtraField> LayersExtraFields { get; set; }
        DbSet<Map> Maps { get; set; }
        DbSet<Platform> Platforms { get; set; }
        DbSet<Project> Projects { get; set; }
        DbSet<ProjectType> ProjectTypes { get; set; }
        DbSet<Projection> Projections { get; set; }
        DbSet<ProjectsLayer> ProjectsLayers { get; set; }
        DbSet<ProjectsReport> ProjectsReports { get; set; }
    }
}
