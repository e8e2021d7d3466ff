/*
 * Defines the client and server sides of a one-shot Wayland object that reports how a present
 * request turned out, through three events that carry no arguments. ProxyType describes the
 * interface, and both Bind and Import create the client proxy from it, while the Server resource
 * is built from the same descriptor. On the client, incoming events pass through
 * Listener.DispatchEvent to overridable handlers, or through Relay to optional delegates. On the
 * server, Server methods send those same events by opcode. The interface declares no requests, so
 * ServerListener handles nothing.
 */
using NWayland.Interop;
using NWayland.Protocols.Wayland;
using NWayland.Server;

namespace NWayland.Protocols.FullscreenShellUnstableV1;

/// <summary>
/// present method feedback
/// </summary>
public sealed partial class ZwpFullscreenShellModeFeedbackV1 : WlProxy, IWlProxyTypeDescriptorProvider
{
  /// <summary>
  /// Hands off to the registry's generic Bind, passing the optional listener and target queue
  /// through unchanged.
  /// </summary>
  public static ZwpFullscreenShellModeFeedbackV1 Bind(WlRegistry registry, uint name, uint version, ZwpFullscreenShellModeFeedbackV1.Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null)
  {
    return registry.Bind<ZwpFullscreenShellModeFeedbackV1>(name, version, eventsListener, dispatchOnQueue);
  }

  private ZwpFullscreenShellModeFeedbackV1(WlProxyCreationContext context)
    : base(context)
  {
  }

  /// <summary>
  /// The cast relies on ProxyType registering this class's private constructor as the client-side
  /// factory.
  /// </summary>
  public static ZwpFullscreenShellModeFeedbackV1 Import(WlDisplay display, IWlTargetQueue queue, nint handle, bool ownsHandle, IWlEventsListener? listener)
  {
    return (ZwpFullscreenShellModeFeedbackV1)WlProxy.Import(ProxyType, display, queue, handle, ownsHandle, listener);
  }

  /// <summary>
  /// Interface version 1 has three events and no requests, and each event is a destructor, so
  /// whichever one arrives ends the object's life. Event opcodes follow declaration order:
  /// mode_successful is 0, mode_failed is 1 and present_cancelled is 2, which match the numbers the
  /// Server methods send.
  /// </summary>
  public static WlProxyTypeDescriptor ProxyType { get; } = new(
    WlInterfaceDescription.Create("zwp_fullscreen_shell_mode_feedback_v1", 1u)
      .AddEvent(WlMessageDescription.Create("mode_successful")
        .IsDestructor()
        .Build())
      .AddEvent(WlMessageDescription.Create("mode_failed")
        .IsDestructor()
        .Build())
      .AddEvent(WlMessageDescription.Create("present_cancelled")
        .IsDestructor()
        .Build())
      .Build(),
    typeof(ZwpFullscreenShellModeFeedbackV1), ctx => new ZwpFullscreenShellModeFeedbackV1(ctx),
    false, typeof(Server), ctx => new Server(ctx));

  public abstract class Listener : IWlEventsListener
  {
    protected virtual void ModeSuccessful(ZwpFullscreenShellModeFeedbackV1 eventSender)
    {
    }

    protected virtual void ModeFailed(ZwpFullscreenShellModeFeedbackV1 eventSender)
    {
    }

    protected virtual void PresentCancelled(ZwpFullscreenShellModeFeedbackV1 eventSender)
    {
    }

    /// <summary>
    /// An opcode outside the three cases falls through the switch and is ignored. The sender cast
    /// assumes this listener is attached to a proxy of this type.
    /// </summary>
    void IWlEventsListener.DispatchEvent(WlEventArgs arguments) {
      switch ((Opcodes)arguments.Opcode)
      {
        case Opcodes.ModeSuccessful:
          ModeSuccessful(
            (ZwpFullscreenShellModeFeedbackV1)arguments.Sender);
          break;
        case Opcodes.ModeFailed:
          ModeFailed(
            (ZwpFullscreenShellModeFeedbackV1)arguments.Sender);
          break;
        case Opcodes.PresentCancelled:
          PresentCancelled(
            (ZwpFullscreenShellModeFeedbackV1)arguments.Sender);
          break;
      }
    }

    /// <summary>
    /// Forwards each event to an init-only delegate. If a delegate is left unset, the
    /// null-conditional call turns that event into a no-op.
    /// </summary>
    public sealed class Relay : Listener
    {
      public delegate void ModeSuccessfulDelegate(ZwpFullscreenShellModeFeedbackV1 eventSender);
      public ModeSuccessfulDelegate? OnModeSuccessful { get; init; }

      protected override void ModeSuccessful(ZwpFullscreenShellModeFeedbackV1 eventSender)
        => OnModeSuccessful?.Invoke(eventSender);

      public delegate void ModeFailedDelegate(ZwpFullscreenShellModeFeedbackV1 eventSender);
      public ModeFailedDelegate? OnModeFailed { get; init; }

      protected override void ModeFailed(ZwpFullscreenShellModeFeedbackV1 eventSender)
        => OnModeFailed?.Invoke(eventSender);

      public delegate void PresentCancelledDelegate(ZwpFullscreenShellModeFeedbackV1 eventSender);
      public PresentCancelledDelegate? OnPresentCancelled { get; init; }

      protected override void PresentCancelled(ZwpFullscreenShellModeFeedbackV1 eventSender)
        => OnPresentCancelled?.Invoke(eventSender);
    }
  }

  public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider
  {
    public static new WlProxyTypeDescriptor ProxyType => ZwpFullscreenShellModeFeedbackV1.ProxyType;

    internal Server(WlResourceCreationContext context)
      : base(context)
    {
    }

    /// <summary>
    /// Sends opcode 0, mode_successful, with no arguments. The using declaration disposes the
    /// builder after Invoke.
    /// </summary>
    public void ModeSuccessful()
    {
      using var _ = NWayland.Interop.WaylandCallBuilder.Create(this, 0u);
      _.Invoke();
    }

    public void ModeFailed()
    {
      using var _ = NWayland.Interop.WaylandCallBuilder.Create(this, 1u);
      _.Invoke();
    }

    public void PresentCancelled()
    {
      using var _ = NWayland.Interop.WaylandCallBuilder.Create(this, 2u);
      _.Invoke();
    }
  }

  /// <summary>
  /// The switch has no cases because the interface declares no requests, so any request opcode is
  /// ignored.
  /// </summary>
  public abstract class ServerListener : IWlEventsListener
  {
    void IWlEventsListener.DispatchEvent(WlEventArgs arguments) {
      switch ((Opcodes)arguments.Opcode)
      {
      }
    }
  }
}
