// Stand-in for the classic Swashbuckle package (not served here): its namespace
// Swashbuckle.Swagger.Annotations, which two controllers import but use nothing from. A namespace
// with no type is invisible to other assemblies (the `using` fails with CS0234), so this one
// marker type keeps it present.
namespace Swashbuckle.Swagger.Annotations
{
    /// <summary>Marks the namespace as present; nothing uses it.</summary>
    public static class AnnotationsNamespace
    {
    }
}
