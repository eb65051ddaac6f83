// Stand-in for the plugin namespaces the scripts import but take nothing from (BFSWP8Goodies, SCM.Lib, Common).
namespace BFSWP8Goodies { internal static class NamespaceMarker { } }
namespace SCM.Lib { internal static class NamespaceMarker { } }
namespace Common { internal static class NamespaceMarker { } }
