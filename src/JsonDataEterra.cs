/*
 * Gives the partial model class a public parameterless constructor that does nothing.
 */
namespace CymeVan.Models
{
    public partial class JsonDataEterra
    {
        public JsonDataEterra()
        {
        }
    }
}
