// Stand-in for MonoMac: the frameworks below are imported by the bindings but nothing of theirs is
// used, so each namespace only has to exist.
namespace MonoMac.CoreGraphics { static class NamespaceMarker { } }
namespace MonoMac.Security { static class NamespaceMarker { } }
namespace MonoMac.QTKit { static class NamespaceMarker { } }
