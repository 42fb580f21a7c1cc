using CymeVan.Models;
using CymeVan.Models.ContextGeneral;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace CymeVan.Tests;

public class DataInitTests
{
    [Fact]
    public void SharedLookupsAreStoredUnderTheEnumNumbersOnce()
    {
        using var services = TestStore.Services("postgres", "cymevan_lookups");
        using (var scope = services.CreateScope())
            Assert.Contains("LayerTypes Vector", DataInit.Insert(TestStore.EmptyDatabase(scope)));

        using (var scope = services.CreateScope())
        {
            var db = scope.ServiceProvider.GetRequiredService<IGISV2ApplicationDbContext>();
            Assert.Equal("XYZ", db.GeometryLayouts.Find(2)!.Name);
            Assert.Equal("Polygon", db.GeometryTypes.Find(4)!.Name);
            Assert.Equal("Vector", db.LayerTypes.Find(3)!.Name);
            Assert.Equal("GeoJSON", db.LayerVectorFormats.Find(2)!.Name);
            var dataTypes = db.ExtraFieldTypes.ToDictionary(t => t.DisplayName!, t => t.DataType);
            Assert.Equal(12, dataTypes.Count);
            Assert.Equal("number_value", dataTypes["number"]);
            Assert.Equal("number_value", dataTypes["integer"]);
            Assert.Equal("datetime_value", dataTypes["datetime"]);
            Assert.Equal("boolean_value", dataTypes["checkbox"]);
            Assert.Equal("string_value", dataTypes["dropdownlist"]);
            Assert.Empty(db.LayerCategories);
            Assert.Empty(db.Projects);
            Assert.Empty(DataInit.Insert(db));
        }
    }

    [Fact]
    public void AUnitGetsItsCategoriesAndItsDefaultMapOnce()
    {
        using var services = TestStore.Services("postgres", "cymevan_unit");
        using (var scope = services.CreateScope())
        {
            var db = TestStore.EmptyDatabase(scope);
            DataInit.Insert(db, 7);
            db.Projects.Add(new Project { Name = "Own", UnitId = 8 });
            db.Instance.SaveChanges();
            DataInit.Insert(db, 8);
        }

        using (var scope = services.CreateScope())
        {
            var db = scope.ServiceProvider.GetRequiredService<IGISV2ApplicationDbContext>();
            string[] categories = { "PUZ_TNT", "PUG_TNT", "RENNS", "ETERRA", "URBANISM_TNT", "UAT" };
            Assert.Equal(categories.Order(), db.LayerCategories.Where(c => c.UnitId == 7).Select(c => c.Name).ToList().Order());
            int eterra = db.LayerCategories.Single(c => c.UnitId == 7 && c.Name == "ETERRA").Id;

            var project = db.Projects.Include(p => p.ProjectsLayers).ThenInclude(l => l.Layer).Single(p => p.UnitId == 7);
            Assert.Equal("HARTA", project.Name);
            Assert.True(project.IsDefault);
            Assert.False(project.IsPublic);
            var links = project.ProjectsLayers.OrderBy(l => l.LayerOrder).ToList();
            Assert.Equal(new int?[] { 1, 2, 3 }, links.Select(l => l.LayerOrder));
            Assert.All(links, l =>
            {
                Assert.True(l.IsVisibleByDefault);
                Assert.Equal((5, 2, 4, eterra), (l.Layer.TypeId, l.Layer.VectorFormatId, l.Layer.GeometryTypeId, l.Layer.CategoryId));
            });
            Assert.Null(links[0].Layer.ParentId);
            Assert.Equal(links[0].LayerId, links[1].Layer.ParentId);
            Assert.Equal(links[0].LayerId, links[2].Layer.ParentId);
            Assert.Empty(DataInit.Insert(db, 7));

            Assert.Equal(6, db.LayerCategories.Count(c => c.UnitId == 8));
            Assert.Equal("Own", db.Projects.Single(p => p.UnitId == 8).Name);
            Assert.False(db.Layers.Any(l => l.UnitId == 8));
        }

        Assert.Throws<ArgumentNullException>(() => DataInit.Insert(null!, 7));
    }

    [Fact]
    public void ARejectedLayerTypeIsReportedAndLeavesTheContextUsable()
    {
        using var services = TestStore.Services("postgres", "cymevan_rejected");
        using var scope = services.CreateScope();
        var db = TestStore.EmptyDatabase(scope);
        // A key the database generates itself rejects the explicit layer type ids.
        db.Instance.Database.ExecuteSqlRaw("ALTER TABLE \"LayerTypes\" ALTER COLUMN \"Id\" ADD GENERATED ALWAYS AS IDENTITY");

        Assert.Throws<DbUpdateException>(() => DataInit.Insert(db, 7));
        Assert.Empty(db.LayerTypes);
        db.Projects.Add(new Project { Name = "Own", UnitId = 7 });
        db.Instance.SaveChanges();
    }
}
