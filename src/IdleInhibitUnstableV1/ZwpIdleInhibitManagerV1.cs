using NWayland.Interop;
using NWayland.Protocols.Wayland;
using NWayland.Server;

namespace NWayland.Protocols.IdleInhibitUnstableV1;

/// <summary>
/// control behavior when display idles
/// <para>
/// This interface permits inhibiting the idle behavior such as screen
/// blanking, locking, and screensaving.  The client binds the idle manager
/// globally, then creates idle-inhibitor objects for each surface.
/// </para>
/// </summary>
public sealed partial class ZwpIdleInhibitManagerV1 : WlProxy, IWlProxyTypeDescriptorProvider
{
  public static ZwpIdleInhibitManagerV1 Bind(WlRegistry registry, uint name, uint version, ZwpIdleInhibitManagerV1.Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null)
  {
    return registry.Bind<ZwpIdleInhibitManagerV1>(name, version, eventsListener, dispatchOnQueue);
  }

  /// <summary>
  /// destroy the idle inhibitor object
  /// 
  /// Destroy the inhibit manager.
  /// </summary>
  public void Destroy()
  {
    using var _ = NWayland.Interop.WaylandCallBuilder.Create(this, (uint)Opcodes.Destroy);
    _.Invoke();
  }

  /// <summary>
  /// create a new inhibitor object
  /// 
  /// Create a new inhibitor object associated with the given surface.
  /// </summary>
  /// <param name="surface">the surface that inhibits the idle behavior</param>
  public ZwpIdleInhibitorV1 CreateInhibitor(WlSurface surface, ZwpIdleInhibitorV1.Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null)
  {
    using var _ = NWayland.Interop.WaylandCallBuilder.Create(this, (uint)Opcodes.CreateInhibitor);
    _.ArgNewId();
    _.Arg(surface);
    return _.InvokeNewId<ZwpIdleInhibitorV1>(eventsListener, dispatchOnQueue);
  }

  private ZwpIdleInhibitManagerV1(WlProxyCreationContext context)
    : base(context)
  {
  }

  public static ZwpIdleInhibitManagerV1 Import(WlDisplay display, IWlTargetQueue queue, nint handle, bool ownsHandle, IWlEventsListener? listener)
  {
    return (ZwpIdleInhibitManagerV1)WlProxy.Import(ProxyType, display, queue, handle, ownsHandle, listener);
  }

  /// <summary>
  /// Request opcodes, in the AddMethod order of ProxyType.
  /// </summary>
  enum Opcodes : uint
  {
    Destroy = 0,
    CreateInhibitor = 1,
  }

  /// <summary>
  /// Requests in opcode order: destroy is 0, create_inhibitor is 1. The interface has no events.
  /// </summary>
  public static WlProxyTypeDescriptor ProxyType { get; } = new(
    WlInterfaceDescription.Create("zwp_idle_inhibit_manager_v1", 1u)
      .AddMethod(WlMessageDescription.Create("destroy")
        .IsDestructor()
        .Build())
      .AddMethod(WlMessageDescription.Create("create_inhibitor")
        .Add(WlMessageArgumentDescription.NewId(ZwpIdleInhibitorV1.ProxyType))
        .Add(WlMessageArgumentDescription.Object(WlSurface.ProxyType))
        .Build())
      .Build(),
    typeof(ZwpIdleInhibitManagerV1), ctx => new ZwpIdleInhibitManagerV1(ctx),
    false, typeof(Server), ctx => new Server(ctx));

  public abstract class Listener : IWlEventsListener
  {
    void IWlEventsListener.DispatchEvent(WlEventArgs arguments) {
      // No events exist on this interface, so dispatch does nothing.
    }

    public sealed class Relay : Listener
    {
    }
  }

  public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider
  {
    public static new WlProxyTypeDescriptor ProxyType => ZwpIdleInhibitManagerV1.ProxyType;

    internal Server(WlResourceCreationContext context)
      : base(context)
    {
    }
  }

  public abstract class ServerListener : IWlEventsListener
  {
    void IWlEventsListener.DispatchEvent(WlEventArgs arguments) {
      switch ((Opcodes)arguments.Opcode)
      {
        case Opcodes.Destroy:
          Destroy(
            (Server)arguments.Sender);
          break;
        case Opcodes.CreateInhibitor:
          CreateInhibitor(
            (Server)arguments.Sender,
            arguments.GetServerNewId<ZwpIdleInhibitorV1.Server, ZwpIdleInhibitorV1.ServerListener>(0),
            arguments.GetServerResource<WlSurface.Server>(1));
          break;
      }
    }

    /// <summary>
    /// Destroy the inhibit manager.
    /// </summary>
    protected abstract void Destroy(ZwpIdleInhibitManagerV1.Server resource);

    /// <summary>
    /// Create a new inhibitor object associated with the given surface.
    /// </summary>
    protected abstract void CreateInhibitor(ZwpIdleInhibitManagerV1.Server resource, NewId<ZwpIdleInhibitorV1.Server, ZwpIdleInhibitorV1.ServerListener> id, WlSurface.Server surface);
  }
}
