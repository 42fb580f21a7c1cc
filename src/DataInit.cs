/*
 * Seeds lookup tables and, for one unit, a starter map project through the context passed in.
 * Insert first runs the lookup seeders for geometry layouts, extra field types, geometry types,
 * layer types and vector formats. It then creates the unit's layer categories and default project,
 * and returns one message for each inserted row. Each lookup seeder walks a private enum, looks
 * for a row whose key equals the member's number, and adds a row named after the member when none
 * is found. The project step depends on that order, because it reads the type, format, geometry
 * and category rows by name.
 */
using CymeVan.Models.ContextGeneral;
using Microsoft.EntityFrameworkCore;

namespace CymeVan.Models;

public static class DataInit
{
    /// <summary>
    /// Member numbers are the keys INITGeometryTypes looks for, and member names become the stored
    /// row names, so renaming or renumbering a member changes what is checked or stored.
    /// </summary>
    private enum GeometryTypes
    {
        Point = 1,
        LineString = 2,
        LinearRing = 3,
        Polygon = 4,
        MultiPoint = 5,
        MultiLineString = 6,
        MultiPolygon = 7,
        GeometryCollection = 8,

        Circle = 9,

        FeatureCollection = 10
    }
    private enum GeometryLayouts
    {
        XY = 1,
        XYZ = 2,
        XYM = 3,
        XYZM = 4
    }
    /// <summary>
    /// Only INITLayerTypes writes these numbers as the row Id; the other seeders leave the key to
    /// the database.
    /// </summary>
    private enum LayerTypes
    {
        Tile = 1,
        Image = 2,
        Vector = 3,
        VectorTile = 4,
        File = 5,
        Link = 6,
        GeometrySavingFile = 7
    }
    /// <summary>
    /// InitFIRSTMAP finds the GeoJSON row by this member's name.
    /// </summary>
    private enum LayerVectorFormats
    {
        WithFeatures = 1,
        GeoJSON = 2,
        GPX = 3,
        KML = 4,
        GML = 5,
        GeoRSS = 6,
        WMS = 7,
        WFS = 8,
    }
    /// <summary>
    /// The lowercase member names become ExtraFieldType display names, and the switch in
    /// INITExtraFieldsTypes maps each one to a DbDataType.
    /// </summary>
    private enum FieldType
    {
        html = 1,
        text = 2,
        number = 3,
        integer = 4,
        datetime = 5,
        checkbox = 6,
        dropdownlist = 7,
        radiobuttonlist = 8,
        signature = 9,
        file = 10,
        multifile = 11,
        json = 12
    }
    /// <summary>
    /// Only the member names are used, stored as text in ExtraFieldType.DataType; the implicit
    /// numbers are never written.
    /// </summary>
    private enum DbDataType
    {
        string_value,
        number_value,
        boolean_value,
        datetime_value
    }

    /// <summary>
    /// Category names created for each unit; InitFIRSTMAP looks up ETERRA by that literal name, so
    /// that entry must stay in this list.
    /// </summary>
    private static List<string> layerCategorys = new()
    {
        "PUZ_TNT","PUG_TNT","RENNS","ETERRA","URBANISM_TNT","UAT"
    };

    /// <summary>
    /// With the default unitId of 0, only the shared lookup tables are seeded, because the category
    /// and project steps return at once. The list holds entries such as "LayerTypes Tile" and is
    /// empty when nothing was added.
    /// </summary>
    public static List<string> Insert(IGISV2ApplicationDbContext db, int unitId = 0)
    {
        List<string> ret = new();
        INITGeometryLayouts(db, ret);
        INITExtraFieldsTypes(db, ret);
        INITGeometryTypes(db, ret);
        INITLayerTypes(db, ret);
        INITLayerVectorFormats(db, ret);
        // Must run before InitFIRSTMAP, which reads the unit's ETERRA category Id for every layer.
        INITLayerCategorys(db, ret, unitId);
        InitFIRSTMAP(db, ret, unitId);

        return ret;
    }

    /// <summary>
    /// Adds one row per LayerTypes member whose number is not yet a key, setting Id from the enum
    /// so stored keys match the Find check.
    /// </summary>
    public static void INITLayerTypes(IGISV2ApplicationDbContext db, List<string> ret)
    {
        if (db == null)
            throw new ArgumentNullException(nameof(db));

        // Each row is saved on its own; a row the database rejects is no longer tracked, so the
        // context stays usable, and the failure goes to the caller.
        foreach (LayerTypes layerType in Enum.GetValues(typeof(LayerTypes)))
            try
            {
                int id = (int)layerType;
                if (db.LayerTypes.Find(id) == null)
                {
                    LayerType x = new();
                    x.Name = layerType.ToString();
                    x.Id = id;
                    db.LayerTypes.Add(x);
                    db.Instance.SaveChanges();
                    ret.Add("LayerTypes " + x.Name);
                }
            }
            catch (DbUpdateException e)
            {
                e.Entries.ToList().ForEach(entry => entry.State = EntityState.Detached);
                // Rows saved in earlier iterations stay committed; only the failing one is dropped
                // before the exception propagates.
                throw;
            }
    }

    public static void INITLayerVectorFormats(IGISV2ApplicationDbContext db, List<string> ret)
    {
        if (db == null)
            throw new ArgumentNullException(nameof(db));

        foreach (LayerVectorFormats vectorFormat in Enum.GetValues(typeof(LayerVectorFormats)))
        {
            var id = (int)vectorFormat;
            // The new row's Id is left unset, so this check by enum number finds it on later runs
            // only if the database assigns keys in the same numbering.
            if (db.LayerVectorFormats.Find(id) == null)
            {
                LayerVectorFormat x = new();
                x.Name = vectorFormat.ToString();
                db.LayerVectorFormats.Add(x);
                // Saving per row means rows already added stay committed if a later save throws.
                db.Instance.SaveChanges();
                ret.Add("LayerVectorFormats " + x.Name);
            }
        }
    }

    public static void INITGeometryTypes(IGISV2ApplicationDbContext db, List<string> ret)
    {
        if (db == null)
            throw new ArgumentNullException(nameof(db));

        foreach (GeometryTypes geometryType in Enum.GetValues(typeof(GeometryTypes)))
        {
            var id = (int)geometryType;
            if (db.GeometryTypes.Find(id) == null)
            {
                GeometryType x = new();
                x.Name = geometryType.ToString();
                db.GeometryTypes.Add(x);
                db.Instance.SaveChanges();
                ret.Add("GeometryTypes " + x.Name);
            }
        }
    }

    /// <summary>
    /// Runs twice in Insert, once directly and once from INITExtraFieldsTypes; the second run adds
    /// only rows whose key is still not found.
    /// </summary>
    public static void INITGeometryLayouts(IGISV2ApplicationDbContext db, List<string> ret)
    {
        if (db == null)
            throw new ArgumentNullException(nameof(db));

        foreach (GeometryLayouts layout in Enum.GetValues(typeof(GeometryLayouts)))
        {
            var id = (int)layout;
            if (db.GeometryLayouts.Find(id) == null)
            {
                GeometryLayout x = new();
                x.Name = layout.ToString();
                db.GeometryLayouts.Add(x);
                db.Instance.SaveChanges();
                ret.Add("GeometryLayouts " + x.Name);
            }
        }
    }

    /// <summary>
    /// Adds one ExtraFieldType per FieldType member, pairing its display name with the kind of
    /// value stored for it.
    /// </summary>
    public static void INITExtraFieldsTypes(IGISV2ApplicationDbContext db, List<string> ret)
    {
        if (db == null)
            throw new ArgumentNullException(nameof(db));
        // Runs the layout seeder first, so calling this method alone also seeds layouts.
        INITGeometryLayouts(db, ret);
        foreach (FieldType fieldType in Enum.GetValues(typeof(FieldType)))
        {
            var id = (int)fieldType;
            if (db.ExtraFieldTypes.Find(id) == null)
            {
                ExtraFieldType x = new();

                x.DisplayName = fieldType.ToString();

                // string_value is the default, and the switch overrides it only for number,
                // integer, datetime and checkbox; for example checkbox (6) is saved with
                // DisplayName "checkbox" and DataType "boolean_value".
                x.DataType = DbDataType.string_value.ToString();
                switch (fieldType)
                {
                    case FieldType.html:
                    {
                        break;
                    }
                    case FieldType.text:
                    {
                        break;
                    }
                    case FieldType.number:
                    {
                        x.DataType = DbDataType.number_value.ToString();
                        break;
                    }
                    case FieldType.integer:
                    {
                        x.DataType = DbDataType.number_value.ToString();
                        break;
                    }
                    case FieldType.datetime:
                    {
                        x.DataType = DbDataType.datetime_value.ToString();
                        break;
                    }
                    case FieldType.checkbox:
                    {
                        x.DataType = DbDataType.boolean_value.ToString();
                        break;
                    }
                    case FieldType.dropdownlist:
                    {
                        break;
                    }
                    case FieldType.radiobuttonlist:
                    {
                        break;
                    }
                    case FieldType.signature:
                    {
                        break;
                    }
                    case FieldType.file:
                    {
                        break;
                    }
                    case FieldType.multifile:
                    {
                        break;
                    }
                    case FieldType.json:
                    {
                        break;
                    }

                }

                db.ExtraFieldTypes.Add(x);
                db.Instance.SaveChanges();
                ret.Add("ExtraFieldTypes " + x.DisplayName);
            }
        }
    }

    /// <summary>
    /// Builds a project named HARTA with three ETERRA polygon layers for a unit that has no project
    /// yet.
    /// </summary>
    public static void InitFIRSTMAP(IGISV2ApplicationDbContext db, List<string> ret, int unitId = 0)
    {
        if (db == null)
            throw new ArgumentNullException(nameof(db));
        if (unitId == 0) return;
        // Any existing project for the unit, default or not, skips the whole setup.
        if (!db.Projects.Any(x => x.UnitId == unitId))
        {
            Project project = new()
            {
                Name = "HARTA",
                UnitId = unitId,
                Description = "HARTA",
                IsDefault = true,
                IsPublic = false,
                Zoom = 10,
                MinZoom = 3
            };
            db.Projects.Add(project);
            // Saving here fills project.Id, which every ProjectsLayers row below uses.
            db.Instance.SaveChanges();
            ret.Add("Project " + project.Name);

            Layer x;

            // Each lookup calls .Id on FirstOrDefault, so a missing File, GeoJSON, Polygon or unit
            // ETERRA row throws a NullReferenceException; Insert seeds them earlier. This first
            // layer has no parent.
            x = new()
            {
                ParentId = null,
                Name = "ETERRA LIMITE UAT",
                UnitId = unitId,
                Description = "LIMITE UAT",
                IsPublic = false,
                Zoom = 10,
                MinZoom = 3,
                TypeId = db.LayerTypes.FirstOrDefault(x => x.Name == LayerTypes.File.ToString()).Id,
                VectorFormatId = db.LayerVectorFormats.FirstOrDefault(x => x.Name == LayerVectorFormats.GeoJSON.ToString())
                    .Id,
                GeometryTypeId = db.GeometryTypes.FirstOrDefault(x => x.Name == GeometryTypes.Polygon.ToString()).Id,
                CategoryId = db.LayerCategories.FirstOrDefault(x => x.Name == "ETERRA" && x.UnitId == unitId).Id,
            };
            db.Layers.Add(x);
            ret.Add("Layer " + x.Name);
            // The layer is saved before its link row so that x.Id holds its stored key; the
            // message is already in ret even if this save throws.
            db.Instance.SaveChanges();
            db.ProjectsLayers.Add(new()
            {
                LayerId = x.Id,
                ProjectId = project.Id,
                LayerOrder = 1,
                IsVisibleByDefault = true
            });
            db.Instance.SaveChanges();

            // Keeps the first layer so the third can point at it after x is reassigned.
            Layer parentLayer = x;

            // ParentId = x.Id reads the first layer, because the new object is assigned to x only
            // after its initializer runs.
            x = new()
            {
                ParentId = x.Id,
                Name = "ETERRA TERENURI ACTIVE",
                UnitId = unitId,
                Description = "TERENURI ACTIVE",
                IsPublic = false,
                Zoom = 10,
                MinZoom = 3,
                TypeId = db.LayerTypes.FirstOrDefault(x => x.Name == LayerTypes.File.ToString()).Id,
                VectorFormatId = db.LayerVectorFormats.FirstOrDefault(x => x.Name == LayerVectorFormats.GeoJSON.ToString())
                    .Id,
                GeometryTypeId = db.GeometryTypes.FirstOrDefault(x => x.Name == GeometryTypes.Polygon.ToString()).Id,
                CategoryId = db.LayerCategories.FirstOrDefault(x => x.Name == "ETERRA" && x.UnitId == unitId).Id,
            };
            db.Layers.Add(x);
            ret.Add("Layer " + x.Name);
            db.Instance.SaveChanges();
            // LayerOrder follows creation order, 1 to 3, and each layer is visible by default.
            db.ProjectsLayers.Add(new()
            {
                LayerId = x.Id,
                ProjectId = project.Id,
                LayerOrder = 2,
                IsVisibleByDefault = true
            });
            db.Instance.SaveChanges();

            // Uses parentLayer, not x, since x now holds the second layer; both child layers hang
            // under "ETERRA LIMITE UAT".
            x = new()
            {
                ParentId = parentLayer.Id,
                Name = "ETERRA CLADIRI ACTIVE",
                UnitId = unitId,
                Description = "CLADIRI ACTIVE",
                IsPublic = false,
                Zoom = 10,
                MinZoom = 3,
                TypeId = db.LayerTypes.FirstOrDefault(x => x.Name == LayerTypes.File.ToString()).Id,
                VectorFormatId = db.LayerVectorFormats.FirstOrDefault(x => x.Name == LayerVectorFormats.GeoJSON.ToString())
                    .Id,
                GeometryTypeId = db.GeometryTypes.FirstOrDefault(x => x.Name == GeometryTypes.Polygon.ToString()).Id,
                CategoryId = db.LayerCategories.FirstOrDefault(x => x.Name == "ETERRA" && x.UnitId == unitId).Id,
            };
            db.Layers.Add(x);
            ret.Add("Layer " + x.Name);
            db.Instance.SaveChanges();
            db.ProjectsLayers.Add(new()
            {
                LayerId = x.Id,
                ProjectId = project.Id,
                LayerOrder = 3,
                IsVisibleByDefault = true
            });
            db.Instance.SaveChanges();
        }
    }

    /// <summary>
    /// The unitId check comes before the null check, so a null db with unit 0 returns without an
    /// exception.
    /// </summary>
    public static void INITLayerCategorys(IGISV2ApplicationDbContext db, List<string> ret, int unitId = 0)
    {
        if (unitId == 0) return;
        if (db == null)
            throw new ArgumentNullException(nameof(db));

        // The outer loop repeats the whole pass once per entry, six times: the first pass adds
        // missing names, and later passes find them all and only query again.
        foreach (string _ in layerCategorys)
        {
            // Loaded once per pass, so a name listed twice in layerCategorys would be added twice
            // in the same pass.
            List<LayerCategory> categories = db.LayerCategories.Where(x => x.UnitId == unitId).ToList();
            layerCategorys.ForEach(name =>
            {
                if (!categories.Any(x => x.Name == name))
                {
                    LayerCategory x = new()
                    {
                        Name = name,
                        UnitId = unitId
                    };
                    db.LayerCategories.Add(x);
                    db.Instance.SaveChanges();
                    ret.Add("LayerCategories " + x.Name);
                }
            });
        }
    }
}

/// <summary>
/// Data holder with non-null defaults: Id 0, Value empty, and AdditionalLong empty even though it
/// is declared nullable.
/// </summary>
public class JsonDataEterraDTO
{
    public int Id { get; set; } = 0;
    public string Value { get; set; } = "";
    public string? AdditionalLong { get; set; } = "";
}
