namespace NWayland.Protocols.FullscreenShellUnstableV1;

public sealed partial class ZwpFullscreenShellModeFeedbackV1
{
  /// <summary>
  /// The event opcodes, in the AddEvent order of ProxyType.
  /// </summary>
  enum Opcodes : uint
  {
    ModeSuccessful = 0,
    ModeFailed = 1,
    PresentCancelled = 2,
  }
}
