/*
 * Wraps the Wayland idle-inhibitor object, whose only message is a destroy request and which has
 * no events. A client gets the proxy from Bind or Import and calls Destroy to send opcode 0. On
 * the server, ServerListener routes that request to an abstract Destroy handler and passes it the
 * matching Server resource.
 */
using NWayland.Interop;
using NWayland.Protocols.Wayland;
using NWayland.Server;

namespace NWayland.Protocols.IdleInhibitUnstableV1;

/// <summary>
/// idle inhibitor object
/// </summary>
public sealed partial class ZwpIdleInhibitorV1 : WlProxy, IWlProxyTypeDescriptorProvider
{
  public static ZwpIdleInhibitorV1 Bind(WlRegistry registry, uint name, uint version, ZwpIdleInhibitorV1.Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null)
  {
    return registry.Bind<ZwpIdleInhibitorV1>(name, version, eventsListener, dispatchOnQueue);
  }

  /// <summary>
  /// destroy the inhibitor
  /// 
  /// Remove this inhibitor from the compositor. The inhibitor will
  /// no longer prevent the idle behaviour configured for the inhibited surface.
  /// </summary>
  public void Destroy()
  {
    // Opcode 0 is destroy, the first and only method added in ProxyType, where it is marked as a
    // destructor.
    using var _ = NWayland.Interop.WaylandCallBuilder.Create(this, 0u);
    _.Invoke();
  }

  private ZwpIdleInhibitorV1(WlProxyCreationContext context)
    : base(context)
  {
  }

  public static ZwpIdleInhibitorV1 Import(WlDisplay display, IWlTargetQueue queue, nint handle, bool ownsHandle, IWlEventsListener? listener)
  {
    return (ZwpIdleInhibitorV1)WlProxy.Import(ProxyType, display, queue, handle, ownsHandle, listener);
  }

  public static WlProxyTypeDescriptor ProxyType { get; } = new(
    WlInterfaceDescription.Create("zwp_idle_inhibitor_v1", 1u)
      .AddMethod(WlMessageDescription.Create("destroy")
        .IsDestructor()
        .Build())
      .Build(),
    typeof(ZwpIdleInhibitorV1), ctx => new ZwpIdleInhibitorV1(ctx),
    false, typeof(Server), ctx => new Server(ctx));

  public abstract class Listener : IWlEventsListener
  {
    /// <summary>
    /// The switch is empty because the interface declares no events.
    /// </summary>
    void IWlEventsListener.DispatchEvent(WlEventArgs arguments) {
      switch ((Opcodes)arguments.Opcode)
      {
      }
    }

    public sealed class Relay : Listener
    {
    }
  }

  public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider
  {
    public static new WlProxyTypeDescriptor ProxyType => ZwpIdleInhibitorV1.ProxyType;

    internal Server(WlResourceCreationContext context)
      : base(context)
    {
    }
  }

  public abstract class ServerListener : IWlEventsListener
  {
    /// <summary>
    /// Only the destroy opcode is routed, and anything else is ignored. The sender is cast to
    /// Server, the resource type that ProxyType registers.
    /// </summary>
    void IWlEventsListener.DispatchEvent(WlEventArgs arguments) {
      switch ((Opcodes)arguments.Opcode)
      {
        case Opcodes.Destroy:
          Destroy(
            (Server)arguments.Sender);
          break;
      }
    }

    /// <summary>
    /// Every concrete ServerListener must implement this. It receives the resource that sent the
    /// destroy request.
    /// </summary>
    protected abstract void Destroy(ZwpIdleInhibitorV1.Server resource);
  }
}
