// Stand-in for MiniJSON: ItemCtrl imports the namespace and calls nothing in it.
namespace MiniJSON { internal static class NamespaceMarker { } }
