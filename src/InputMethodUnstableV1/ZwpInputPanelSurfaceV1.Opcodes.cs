namespace NWayland.Protocols.InputMethodUnstableV1;

public sealed partial class ZwpInputPanelSurfaceV1
{
  /// <summary>
  /// Request opcodes, in the order of the AddMethod calls in ProxyType.
  /// </summary>
  enum Opcodes : uint
  {
    SetToplevel = 0,
    SetOverlayPanel = 1,
  }
}
