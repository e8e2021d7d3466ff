namespace NWayland.Protocols.IdleInhibitUnstableV1;

public sealed partial class ZwpIdleInhibitorV1
{
  /// <summary>
  /// Request opcodes of zwp_idle_inhibitor_v1, in the AddMethod order of ProxyType.
  /// </summary>
  enum Opcodes : uint
  {
    Destroy = 0,
  }
}
