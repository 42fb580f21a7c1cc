/*
 * Declares an empty public class with no members or behavior.
 */
namespace CymeVan;

public class Class1
{
}
