// Namespaces that other files only name in using lines; a namespace exists in an assembly only
// while it holds a type.
namespace SyncHelper.ViewModels
{
    internal static class NamespaceMarker { }
}

namespace SyncHelper.Definitions
{
    internal static class NamespaceMarker { }
}
