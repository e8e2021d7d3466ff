using NWayland.Interop;
using NWayland.Protocols.Wayland;
using NWayland.Server;

namespace NWayland.Protocols.InputMethodUnstableV1;

/// <summary>
/// input panel surface object
/// 
/// An additional interface to a wl_surface object which allows
/// the compositor to turn it into a input panel.  A client uses
/// the input panel interface to designate "this is a input panel", which
/// sets the surface role to input_panel. See zwp_input_panel_v1 for
/// more information on what input panels are.
/// </summary>
public sealed partial class ZwpInputPanelSurfaceV1 : WlProxy, IWlProxyTypeDescriptorProvider
{
  public static ZwpInputPanelSurfaceV1 Bind(WlRegistry registry, uint name, uint version, ZwpInputPanelSurfaceV1.Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null)
  {
    return registry.Bind<ZwpInputPanelSurfaceV1>(name, version, eventsListener, dispatchOnQueue);
  }

  /// <summary>
  /// set the surface type as an input panel
  /// 
  /// Set the input_panel surface type to this (input panel) surface
  /// and configures it.
  /// </summary>
  public void SetToplevel(WlOutput output, uint position)
  {
    // Opcode 0 must match the position of set_toplevel in ProxyType's method list. The arguments
    // must also stay in the described order: output, then position.
    using var builder = NWayland.Interop.WaylandCallBuilder.Create(this, 0u);
    builder.Arg((WlProxy)output);
    builder.Arg(position);
    builder.Invoke();
  }

  public void SetOverlayPanel()
  {
    // Opcode 1 is set_overlay_panel, the second method added in ProxyType.
    using var builder = NWayland.Interop.WaylandCallBuilder.Create(this, 1u);
    builder.Invoke();
  }

  private ZwpInputPanelSurfaceV1(WlProxyCreationContext context)
    : base(context)
  {
  }

  public static ZwpInputPanelSurfaceV1 Import(WlDisplay display, IWlTargetQueue queue, nint handle, bool ownsHandle, IWlEventsListener? listener)
  {
    return (ZwpInputPanelSurfaceV1)WlProxy.Import(ProxyType, display, queue, handle, ownsHandle, listener);
  }

  /// <summary>
  /// The order of the AddMethod calls fixes the wire opcodes used by the request methods and by
  /// ServerListener. Reordering them breaks both sides.
  /// </summary>
  public static WlProxyTypeDescriptor ProxyType { get; } = new(
    WlInterfaceDescription.Create("zwp_input_panel_surface_v1", 1u)
      .AddMethod(WlMessageDescription.Create("set_toplevel")
        .Add(WlMessageArgumentDescription.Object(WlOutput.ProxyType))
        .Add(WlMessageArgumentDescription.UInt32)
        .Build())
      .AddMethod(WlMessageDescription.Create("set_overlay_panel")
        .Build())
      .Build(),
    typeof(ZwpInputPanelSurfaceV1), ctx => new ZwpInputPanelSurfaceV1(ctx),
    false, typeof(Server), ctx => new Server(ctx));

  public abstract class Listener : IWlEventsListener
  {
    void IWlEventsListener.DispatchEvent(WlEventArgs arguments) {
      // The interface declares no events, so every client-side event is ignored.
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
    /// <summary>
    /// Returns the enclosing type's descriptor, so client proxies and server resources share one
    /// interface description.
    /// </summary>
    public static new WlProxyTypeDescriptor ProxyType => ZwpInputPanelSurfaceV1.ProxyType;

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
        case Opcodes.SetToplevel:
          // Position arrives as a raw uint and is passed on unchecked. PositionEnum only names 0
          // (CenterBottom).
          SetToplevel(
            (Server)arguments.Sender,
            arguments.GetServerResource<WlOutput.Server>(0),
            arguments.GetUInt32(1));
          break;
        case Opcodes.SetOverlayPanel:
          SetOverlayPanel(
            (Server)arguments.Sender);
          break;
      }
    }

    protected abstract void SetToplevel(ZwpInputPanelSurfaceV1.Server resource, WlOutput.Server output, uint position);

    protected abstract void SetOverlayPanel(ZwpInputPanelSurfaceV1.Server resource);
  }

  public enum PositionEnum
  {
    /// <summary>
    /// center bottom, over the bottom output edge
    /// </summary>
    CenterBottom = 0,
  }
}
