/*
 * Entity Framework Core context that maps the GIS schema (layers, projects, geometries, extra
 * fields, cadastral land data and change-log tables) onto PostgreSQL tables, as shown by column
 * types such as "timestamp without time zone" and "character varying". A constructor stores the
 * injected AppSettings. The model is then built in OnModelCreating: each entity block sets its
 * primary-key constraint name, string lengths, numeric precision, explicit table and column names,
 * and named foreign keys. The last step, OnModelCreatingPartial, reads the data encryption key
 * from those settings and applies the column encryption provider to the finished model. The
 * settings must therefore be in place before the model is first built, which happens lazily on
 * first use of a context rather than in the constructor.
 */
using System;
using EntityFrameworkCore.EncryptColumn.Extension;
using EntityFrameworkCore.EncryptColumn.Interfaces;
using EntityFrameworkCore.EncryptColumn.Util;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Options;
using PELVAVIOAuthService.Configurations;

#nullable disable

namespace CymeVan.Models.ContextGeneral
{
    /// <summary>
    /// Besides deriving from DbContext, the class implements IGISV2ApplicationDbContext, and the
    /// Instance property below hands callers of that interface the context itself.
    /// </summary>
    public class TNTGISV2PGSQLContext : DbContext,IGISV2ApplicationDbContext
    {
        /// <summary>
        /// Set once by either constructor and read only while the model is built in
        /// OnModelCreatingPartial. A null value, or a null Value, leads to a null encryption key
        /// because of the null-conditional reads there.
        /// </summary>
        IOptions<AppSettings> _settings;

        /// <summary>
        /// Entities that get no ToTable call below take the table name from their DbSet property.
        /// For example, CoordinateReferenceSystem maps to the "CoordinateReferenceSystems" table,
        /// which matches its "CoordinateReferenceSystems_pkey" constraint name.
        /// </summary>
        public virtual DbSet<CoordinateReferenceSystem> CoordinateReferenceSystems { get; set; }
        public virtual DbSet<Databasechangelog> Databasechangelogs { get; set; }
        public virtual DbSet<Databasechangeloglock> Databasechangeloglocks { get; set; }
        public virtual DbSet<EterraLand> EterraLands { get; set; }
        public virtual DbSet<EterraUnit> EterraUnits { get; set; }
        public virtual DbSet<ExtraField> ExtraFields { get; set; }
        public virtual DbSet<ExtraFieldEntityType> ExtraFieldEntityTypes { get; set; }
        public virtual DbSet<ExtraFieldType> ExtraFieldTypes { get; set; }
        public virtual DbSet<FeatureType> FeatureTypes { get; set; }
        public virtual DbSet<FeaturesCollection> FeaturesCollections { get; set; }
        public virtual DbSet<GeoJsonfeatureType> GeoJsonfeatureTypes { get; set; }
        public virtual DbSet<GeometriesExtraFieldsValue> GeometriesExtraFieldsValues { get; set; }
        public virtual DbSet<GeometryLayout> GeometryLayouts { get; set; }
        public virtual DbSet<GeometryType> GeometryTypes { get; set; }
        public virtual DbSet<GisGeometry> GisGeometries { get; set; }
        public virtual DbSet<GisunitConfiguration> GisunitConfigurations { get; set; }
        public virtual DbSet<Layer> Layers { get; set; }
        public virtual DbSet<LayerCategory> LayerCategories { get; set; }
        public virtual DbSet<LayerType> LayerTypes { get; set; }
        public virtual DbSet<LayerVectorFormat> LayerVectorFormats { get; set; }
        public virtual DbSet<LayersExtraField> LayersExtraFields { get; set; }
        public virtual DbSet<Map> Maps { get; set; }
        public virtual DbSet<Platform> Platforms { get; set; }
        public virtual DbSet<Project> Projects { get; set; }
        public virtual DbSet<ProjectType> ProjectTypes { get; set; }
        public virtual DbSet<Projection> Projections { get; set; }
        public virtual DbSet<ProjectsLayer> ProjectsLayers { get; set; }
        public virtual DbSet<ProjectsReport> ProjectsReports { get; set; }

        /// <summary>
        /// Configures every entity in turn and then calls OnModelCreatingPartial last. Because of
        /// that order, the encryption step runs against a model in which all properties, lengths
        /// and relationships are already declared.
        /// </summary>
        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<CoordinateReferenceSystem>(entity =>
            {
                // HasName sets the database name of the primary-key constraint. Each table keeps
                // its own "<Table>_pkey" name instead of the one EF Core would generate.
                entity.HasKey(e => e.Id)
                    .HasName("CoordinateReferenceSystems_pkey")
                    ;

                // HasMaxLength gives the string column a length limit in the schema. Values longer
                // than 1000 characters are rejected by the database on save.
                entity.Property(e => e.Json).HasMaxLength(1000);

                entity.Property(e => e.Type).HasMaxLength(50);
            });

            modelBuilder.Entity<Databasechangelog>(entity =>
            {
                // Keyless entity: EF Core can query these rows but cannot track them, so they
                // cannot be inserted, updated or deleted through SaveChanges. ToTable points at
                // the lowercase table name, because the DbSet name "Databasechangelogs" would be a
                // different quoted identifier in PostgreSQL.
                entity.HasNoKey()
                    .ToTable("databasechangelog")
                    ;

                // Every column of this table is mapped to an explicit lowercase name. EF Core
                // quotes identifiers for PostgreSQL, so the default "Author" would not match the
                // lowercase column "author".
                entity.Property(e => e.Author)
                    .HasMaxLength(255)
                    .HasColumnName("author");

                entity.Property(e => e.Comments)
                    .HasMaxLength(255)
                    .HasColumnName("comments");

                entity.Property(e => e.Contexts)
                    .HasMaxLength(255)
                    .HasColumnName("contexts");

                // The column type is stated explicitly, so the DateTime is stored without a
                // time-zone offset, as in the other timestamp columns of this model.
                entity.Property(e => e.Dateexecuted)
                    .HasColumnType("timestamp without time zone")
                    .HasColumnName("dateexecuted");

                entity.Property(e => e.DeploymentId)
                    .HasMaxLength(10)
                    .HasColumnName("deployment_id");

                entity.Property(e => e.Description)
                    .HasMaxLength(255)
                    .HasColumnName("description");

                entity.Property(e => e.Exectype)
                    .HasMaxLength(10)
                    .HasColumnName("exectype");

                entity.Property(e => e.Filename)
                    .HasMaxLength(255)
                    .HasColumnName("filename");

                // Id is mapped here only as an ordinary string column. It is not a key, because
                // this entity was declared keyless above.
                entity.Property(e => e.Id)
                    .HasMaxLength(255)
                    .HasColumnName("id");

                entity.Property(e => e.Labels)
                    .HasMaxLength(255)
                    .HasColumnName("labels");

                entity.Property(e => e.Liquibase)
                    .HasMaxLength(20)
                    .HasColumnName("liquibase");

                entity.Property(e => e.Md5sum)
                    .HasMaxLength(35)
                    .HasColumnName("md5sum");

                // No length limit is given here, unlike the string columns around it.
                entity.Property(e => e.Orderexecuted).HasColumnName("orderexecuted");

                entity.Property(e => e.Tag)
                    .HasMaxLength(255)
                    .HasColumnName("tag");
            });

            modelBuilder.Entity<Databasechangeloglock>(entity =>
            {
                // Unlike the change-log table, the lock table has a key, so its rows can be
                // tracked and updated through the context.
                entity.HasKey(e => e.Id)
                    .HasName("databasechangeloglock_pkey")
                    ;

                entity.ToTable("databasechangeloglock");

                // ValueGeneratedNever makes the caller supply the Id. EF Core will not expect the
                // database to generate it, which it otherwise would by convention for a numeric
                // single-column key.
                entity.Property(e => e.Id)
                    .ValueGeneratedNever()
                    .HasColumnName("id");

                entity.Property(e => e.Locked).HasColumnName("locked");

                entity.Property(e => e.Lockedby)
                    .HasMaxLength(255)
                    .HasColumnName("lockedby");

                entity.Property(e => e.Lockgranted)
                    .HasColumnType("timestamp without time zone")
                    .HasColumnName("lockgranted");
            });

            // The table name is singular "EterraLand", while the DbSet is "EterraLands", so
            // ToTable is needed to hit the right table. The properties mix snake_case column names
            // with ones that keep the property name, such as Geometry below.
            modelBuilder.Entity<EterraLand>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("EterraLand_pkey")
                    ;

                entity.ToTable("EterraLand");

                entity.Property(e => e.AdminUnitId).HasColumnName("admin_unit_id");

                entity.Property(e => e.ApplicationId).HasColumnName("application_id");

                // Stored as numeric(18, 2): at most 16 digits before the decimal point, and a
                // value such as 1234.567 is rounded by the database to 1234.57.
                entity.Property(e => e.AreaValue)
                    .HasPrecision(18, 2)
                    .HasColumnName("area_value");

                entity.Property(e => e.BeginLifespanVersion).HasColumnName("begin_lifespan_version");

                entity.Property(e => e.CreatedDtm).HasColumnName("created_dtm");

                // No HasColumnName is given, so this column keeps the property name "Geometry",
                // while its neighbours use snake_case.
                entity.Property(e => e.Geometry).HasMaxLength(8000);

                entity.Property(e => e.ImmovableId).HasColumnName("immovable_id");

                entity.Property(e => e.InspireId)
                    .HasMaxLength(200)
                    .HasColumnName("inspire_id");

                entity.Property(e => e.IsActive).HasColumnName("is_active");

                entity.Property(e => e.NationalCadastralReference)
                    .HasMaxLength(200)
                    .HasColumnName("national_cadastral_reference");

                entity.Property(e => e.Objectid).HasColumnName("objectid");

                entity.Property(e => e.Status).HasColumnName("status");

                entity.Property(e => e.ValidFrom).HasColumnName("valid_from");

                entity.Property(e => e.ValidTo).HasColumnName("valid_to");

                entity.Property(e => e.WorkspaceId).HasColumnName("workspace_id");

                // Each EterraLand refers to at most one EterraUnit through EterraUnitId, and the
                // unit exposes its lands through EterraLands. No delete behaviour is set, so EF
                // Core's convention for this relationship applies.
                entity.HasOne(d => d.EterraUnit)
                    .WithMany(p => p.EterraLands)
                    .HasForeignKey(d => d.EterraUnitId)
                    .HasConstraintName("FK_EterraUnit_EterraLand");
            });

            modelBuilder.Entity<EterraUnit>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("EterraUnit_pkey")
                    ;

                entity.ToTable("EterraUnit");

                entity.Property(e => e.City).HasMaxLength(200);

                entity.Property(e => e.County).HasMaxLength(200);

                // Stored without a time-zone offset, like the other timestamp columns in this
                // model.
                entity.Property(e => e.LastUpdate).HasColumnType("timestamp without time zone");
            });

            modelBuilder.Entity<ExtraField>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("ExtraFields_pkey")
                    ;

                entity.Property(e => e.ListValue).HasMaxLength(8000);

                entity.Property(e => e.Name).HasMaxLength(500);

                // An extra field is classified twice: by the kind of entity it belongs to
                // (EntityTypeId) and by its field type (TypeId). Each link has its own named
                // foreign key.
                entity.HasOne(d => d.EntityType)
                    .WithMany(p => p.ExtraFields)
                    .HasForeignKey(d => d.EntityTypeId)
                    .HasConstraintName("FK_ExtraFields_ExtraFieldEntityTypes");

                entity.HasOne(d => d.Type)
                    .WithMany(p => p.ExtraFields)
                    .HasForeignKey(d => d.TypeId)
                    .HasConstraintName("FK_ExtraFields_ExtraFieldTypes");

            });

            modelBuilder.Entity<ExtraFieldEntityType>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("ExtraFieldEntityTypes_pkey")
                    ;

                entity.Property(e => e.Name).HasMaxLength(500);
            });

            modelBuilder.Entity<ExtraFieldType>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("ExtraFieldTypes_pkey")
                    ;

                entity.Property(e => e.DataType).HasMaxLength(50);

                entity.Property(e => e.DisplayName).HasMaxLength(8000);

                // The database default is false. EF Core treats a CLR false as unset and lets the
                // database supply the default, which is also false, so the stored result is the
                // same either way.
                entity.Property(e => e.IsAssetType).HasDefaultValue(false);
            });

            modelBuilder.Entity<FeatureType>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("FeatureTypes_pkey")
                    ;

                entity.Property(e => e.Name).HasMaxLength(50);
            });

            modelBuilder.Entity<FeaturesCollection>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("FeaturesCollections_pkey")
                    ;

                // The named constraint ties TypeId to the GeometryTypes table, and that principal
                // lists the collection under FeaturesCollections.
                entity.HasOne(d => d.Type)
                    .WithMany(p => p.FeaturesCollections)
                    .HasForeignKey(d => d.TypeId)
                    .HasConstraintName("FK_FeaturesCollections_GeometryTypes");
            });

            modelBuilder.Entity<GeoJsonfeatureType>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("GeoJSONFeatureTypes_pkey")
                    ;

                // Needed because the DbSet name "GeoJsonfeatureTypes" differs in casing from the
                // real table "GeoJSONFeatureTypes". As quoted identifiers they are different
                // names.
                entity.ToTable("GeoJSONFeatureTypes");

                entity.Property(e => e.Name).HasMaxLength(50);
            });

            modelBuilder.Entity<GeometriesExtraFieldsValue>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("GeometriesExtraFieldsValues_pkey")
                    ;

                // Each value row carries typed slots (DateTimeValue, NumberValue, StringValue) for
                // the data of one extra field on one geometry.
                entity.Property(e => e.DateTimeValue)
                    .HasColumnType("timestamp without time zone");

                entity.Property(e => e.FileGeometryId).HasMaxLength(20);

                // numeric(18, 5): a value such as 3.1415926 is stored rounded to 3.14159.
                entity.Property(e => e.NumberValue)
                    .HasPrecision(18, 5);

                // "character varying" with no length is unbounded in PostgreSQL, unlike the capped
                // string columns elsewhere.
                entity.Property(e => e.StringValue)
                    .HasColumnType("character varying");

                // Each value row points to three parents: the extra field it fills, the geometry
                // it describes and the layer it belongs to. Each link has its own named foreign
                // key.
                entity.HasOne(d => d.ExtraField)
                    .WithMany(p => p.GeometriesExtraFieldsValues)
                    .HasForeignKey(d => d.ExtraFieldId)
                    .HasConstraintName("FK_GeometriesExtraFieldsValues_ExtraFields");

                entity.HasOne(d => d.Geometry)
                    .WithMany(p => p.GeometriesExtraFieldsValues)
                    .HasForeignKey(d => d.GeometryId)
                    .HasConstraintName("FK_GeometriesExtraFieldsValues_Geometries");

                entity.HasOne(d => d.Layer)
                    .WithMany(p => p.GeometriesExtraFieldsValues)
                    .HasForeignKey(d => d.LayerId)
                    .HasConstraintName("FK_GeometriesExtraFieldsValues_Layers");
            });

            modelBuilder.Entity<GeometryLayout>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("GeometryLayouts_pkey")
                    ;

                entity.Property(e => e.Name).HasMaxLength(50);
            });

            modelBuilder.Entity<GeometryType>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("GeometryTypes_pkey")
                    ;

                entity.Property(e => e.Name).HasMaxLength(50);
            });

            modelBuilder.Entity<GisGeometry>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("GisGeometries_pkey")
                    ;

                // Coordinates are held as a string of at most 8000 characters rather than as a
                // spatial column type.
                entity.Property(e => e.Coordinates).HasMaxLength(8000);

                // A geometry links to its feature collection, its layout and its geometry type.
                // The constraint names keep the "Geometries" prefix, not the table name
                // "GisGeometries".
                entity.HasOne(d => d.FeaturesCollection)
                    .WithMany(p => p.GisGeometries)
                    .HasForeignKey(d => d.FeaturesCollectionId)
                    .HasConstraintName("FK_Geometries_FeaturesCollections");

                entity.HasOne(d => d.Layout)
                    .WithMany(p => p.GisGeometries)
                    .HasForeignKey(d => d.LayoutId)
                    .HasConstraintName("FK_Geometries_GeometryLayouts");

                entity.HasOne(d => d.Type)
                    .WithMany(p => p.GisGeometries)
                    .HasForeignKey(d => d.TypeId)
                    .HasConstraintName("FK_Geometries_GeometryTypes");
            });

            modelBuilder.Entity<GisunitConfiguration>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("GISUnitConfiguration_pkey")
                    ;

                // The table name "GISUnitConfiguration" differs from the DbSet name
                // "GisunitConfigurations" in both casing and plural, so it is mapped explicitly.
                entity.ToTable("GISUnitConfiguration");

                entity.Property(e => e.AdministrativeUnitIdEterra).HasMaxLength(20);

                entity.Property(e => e.CountyEterra).HasMaxLength(50);

                entity.Property(e => e.LastEterraUpdate).HasColumnType("timestamp without time zone");

                entity.Property(e => e.PasswordEterra).HasMaxLength(50);

                entity.Property(e => e.PelvavioApiDomainUrl).HasMaxLength(50);

                entity.Property(e => e.UatEterra).HasMaxLength(50);

                entity.Property(e => e.UserNameEterra).HasMaxLength(100);
            });

            // Layers carry five optional-by-convention lookups (category, feature collection,
            // geometry type, layer type, vector format), each with its own named foreign key.
            modelBuilder.Entity<Layer>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("Layers_pkey")
                    ;

                entity.Property(e => e.Description).HasMaxLength(1000);

                // The zoom bounds are mapped as strings of up to 500 characters, not as numbers.
                entity.Property(e => e.LabelMaxZoom).HasMaxLength(500);

                entity.Property(e => e.LabelMinZoom).HasMaxLength(500);

                entity.Property(e => e.LayerStyleProperties).HasMaxLength(8000);

                entity.Property(e => e.LocationCenter).HasMaxLength(8000);

                entity.Property(e => e.Name).HasMaxLength(200);

                entity.Property(e => e.VectorUrl).HasMaxLength(500);

                entity.HasOne(d => d.Category)
                    .WithMany(p => p.Layers)
                    .HasForeignKey(d => d.CategoryId)
                    .HasConstraintName("FK_Layers_LayerCategories");

                entity.HasOne(d => d.FeaturesCollection)
                    .WithMany(p => p.Layers)
                    .HasForeignKey(d => d.FeaturesCollectionId)
                    .HasConstraintName("FK_Layers_FeaturesCollections");

                entity.HasOne(d => d.GeometryType)
                    .WithMany(p => p.Layers)
                    .HasForeignKey(d => d.GeometryTypeId)
                    .HasConstraintName("FK_Layers_GeometryTypes");

                entity.HasOne(d => d.Type)
                    .WithMany(p => p.Layers)
                    .HasForeignKey(d => d.TypeId)
                    .HasConstraintName("FK_Layers_LayerTypes");

                entity.HasOne(d => d.VectorFormat)
                    .WithMany(p => p.Layers)
                    .HasForeignKey(d => d.VectorFormatId)
                    .HasConstraintName("FK_Layers_LayerVectorFormats");
            });

            modelBuilder.Entity<LayerCategory>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("LayerCategories_pkey")
                    ;

                entity.Property(e => e.Name).HasMaxLength(200);
            });

            modelBuilder.Entity<LayerType>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("LayerTypes_pkey")
                    ;

                // Layer type ids are supplied by the caller, not generated, so rows need explicit
                // ids on insert.
                entity.Property(e => e.Id).ValueGeneratedNever();

                entity.Property(e => e.Name).HasMaxLength(50);
            });

            modelBuilder.Entity<LayerVectorFormat>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("LayerVectorFormats_pkey")
                    ;

                entity.Property(e => e.Name).HasMaxLength(50);
            });

            modelBuilder.Entity<LayersExtraField>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("LayersExtraFields_pkey")
                    ;

                entity.Property(e => e.DefaultValue).HasMaxLength(500);

                // LayersExtraField joins a layer to an extra field and holds a DefaultValue for
                // that pairing.
                entity.HasOne(d => d.ExtraField)
                    .WithMany(p => p.LayersExtraFields)
                    .HasForeignKey(d => d.ExtraFieldId)
                    .HasConstraintName("FK_LayersExtraFields_ExtraFields");

                entity.HasOne(d => d.Layer)
                    .WithMany(p => p.LayersExtraFields)
                    .HasForeignKey(d => d.LayerId)
                    .HasConstraintName("FK_LayersExtraFields_Layers");
            });

            modelBuilder.Entity<Map>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("Maps_pkey")
                    ;

                // Map ids must be set by the caller, as for LayerType.
                entity.Property(e => e.Id).ValueGeneratedNever();

                entity.Property(e => e.GeometryData).HasMaxLength(8000);
            });

            modelBuilder.Entity<Platform>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("Platforms_pkey")
                    ;

                entity.Property(e => e.Name).HasMaxLength(200);
            });

            modelBuilder.Entity<Project>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("Projects_pkey")
                    ;

                entity.Property(e => e.Description).HasMaxLength(1000);

                entity.Property(e => e.EmbedApikey)
                    .HasMaxLength(1000)
                    .HasColumnName("EmbedAPIKey");

                entity.Property(e => e.EmbedCode).HasMaxLength(2000);

                entity.Property(e => e.EmbedUrl)
                    .HasMaxLength(1000)
                    .HasColumnName("EmbedURL");

                entity.Property(e => e.Location).HasMaxLength(8000);

                entity.Property(e => e.Name).HasMaxLength(200);

                entity.HasOne(d => d.Platform)
                    .WithMany(p => p.Projects)
                    .HasForeignKey(d => d.PlatformId)
                    .HasConstraintName("FK_Projects_Platforms");

                entity.HasOne(d => d.ProjectType)
                    .WithMany(p => p.Projects)
                    .HasForeignKey(d => d.ProjectTypeId)
                    .HasConstraintName("FK_Projects_ProjectTypes");

                entity.HasOne(d => d.Projection)
                    .WithMany(p => p.Projects)
                    .HasForeignKey(d => d.ProjectionId)
                    .HasConstraintName("FK_Projects_Projections");
            });

            modelBuilder.Entity<ProjectType>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("ProjectTypes_pkey")
                    ;

                entity.Property(e => e.Name).HasMaxLength(200);
            });

            modelBuilder.Entity<Projection>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("Projections_pkey")
                    ;

                entity.Property(e => e.Code).HasMaxLength(50);

                entity.Property(e => e.Name).HasMaxLength(200);
            });

            modelBuilder.Entity<ProjectsLayer>(entity =>
            {
                // Composite key: the pair (LayerId, ProjectId) identifies a link row, so the same
                // layer can be attached to the same project only once. A second row with an equal
                // pair is rejected.
                entity.HasKey(e => new { e.LayerId, e.ProjectId })
                    .HasName("PK__Projects__9418A66D715276F9");

                // ClientSetNull gives the database-side foreign key no cascading delete. A Layer
                // or Project that still has link rows is refused by the database until those rows
                // are removed.
                entity.HasOne(d => d.Layer)
                    .WithMany(p => p.ProjectsLayers)
                    .HasForeignKey(d => d.LayerId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("FK_ProjectsLayers_Layers");

                // Same delete rule on the Project side, so link rows must be cleared from both
                // directions before either principal can be deleted.
                entity.HasOne(d => d.Project)
                    .WithMany(p => p.ProjectsLayers)
                    .HasForeignKey(d => d.ProjectId)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("FK_ProjectsLayers_Projects");
            });

            modelBuilder.Entity<ProjectsReport>(entity =>
            {
                entity.HasKey(e => e.Id)
                    .HasName("ProjectsReports_pkey")
                    ;

                entity.Property(e => e.ReportUrl).HasMaxLength(500);

                // A project can have many reports, each holding a ReportUrl of up to 500
                // characters.
                entity.HasOne(d => d.Project)
                    .WithMany(p => p.ProjectsReports)
                    .HasForeignKey(d => d.ProjectId)
                    .HasConstraintName("FK_ProjectsReports_Projects");
            });

            // Kept last so that encryption is applied once every entity above has been configured.
            OnModelCreatingPartial(modelBuilder);
        }

        /// <summary>
        /// Builds an encryption provider from the configured key and registers it on the model
        /// builder through the EncryptColumn extension, so encrypted properties are converted when
        /// written and read. Rows written under one key cannot be read back with a different key.
        /// </summary>
        private void OnModelCreatingPartial(ModelBuilder modelBuilder)
        {
            // Null-conditional reads: if the settings object or its Value is missing, the key
            // passed on is null instead of an exception being thrown here.
            string encryptionKey = _settings?.Value?.DataEncryptionKey;
            IEncryptionProvider encryptionProvider = new GenerateEncryptionProvider(encryptionKey);
            modelBuilder.UseEncryption(encryptionProvider);
        }

        /// <summary>
        /// Returns this context, so code holding only the interface can reach the full DbContext
        /// API.
        /// </summary>
        public DbContext Instance => this;

        /// <summary>
        /// Constructor for the options typed to this context. It stores the settings, which are
        /// read later when EF Core first builds the model.
        /// </summary>
        public TNTGISV2PGSQLContext(DbContextOptions<TNTGISV2PGSQLContext> options,IOptions<AppSettings> settings)
            :base(options)
        {
            // Must be assigned here, because OnModelCreatingPartial depends on it when the model
            // is built on first use of the context.
            _settings = settings;

        }

        /// <summary>
        /// For a context that derives from this one and brings options typed for itself.
        /// </summary>
        protected TNTGISV2PGSQLContext(DbContextOptions options, IOptions<AppSettings> settings)
            : base(options)
        {
            // Stored the same way as in the public constructor, so a derived context also finds
            // the encryption key when its model is built.
            _settings = settings;
        }

    }
}
