using CymeVan.Models.ContextGeneral;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace CymeVan.Tests;

public class DataModelTests
{
    [Fact]
    public void RelatedRowsAreSavedAndReadBackWithTheMappedPrecisions()
    {
        using var services = TestStore.Services("postgres", "cymevan_model");
        using (var scope = services.CreateScope())
        {
            var db = TestStore.EmptyDatabase(scope);
            var unit = new EterraUnit { County = "Cluj", City = "Dej", LastUpdate = new DateTime(2026, 1, 2) };
            unit.EterraLands.Add(new EterraLand { InspireId = "A", AreaValue = 1234.567m });
            unit.EterraLands.Add(new EterraLand { InspireId = "B", AreaValue = 10m });
            db.EterraUnits.Add(unit);
            var layer = new Layer { Name = "Parcels" };
            layer.GeometriesExtraFieldsValues.Add(new GeometriesExtraFieldsValue { NumberValue = 2.123456m, StringValue = "x" });
            db.Layers.Add(layer);
            db.Instance.SaveChanges();
        }

        using (var scope = services.CreateScope())
        {
            var db = scope.ServiceProvider.GetRequiredService<IGISV2ApplicationDbContext>();
            var unit = db.EterraUnits.Include(u => u.EterraLands).Single();
            Assert.Equal("Dej", unit.City);
            Assert.Equal(new[] { 1234.57m, 10m }, unit.EterraLands.OrderBy(l => l.InspireId).Select(l => l.AreaValue));
            var value = db.GeometriesExtraFieldsValues.Include(v => v.Layer).Single();
            Assert.Equal(2.12346m, value.NumberValue);
            Assert.Equal("Parcels", value.Layer!.Name);
        }
    }
}
