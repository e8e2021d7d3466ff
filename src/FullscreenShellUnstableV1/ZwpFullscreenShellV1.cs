using NWayland.Interop;
using NWayland.Protocols.Wayland;
using NWayland.Server;

namespace NWayland.Protocols.FullscreenShellUnstableV1;

/// <summary>
/// displays a single surface per output
///
/// Displays a single surface per output.
///
/// This interface provides a mechanism for a single client to display
/// simple full-screen surfaces.  While there technically may be multiple
/// clients bound to this interface, only one of those clients should be
/// shown at a time.
///
/// To present a surface, the client uses either the present_surface or
/// present_surface_for_mode requests.  Presenting a surface takes effect
/// on the next wl_surface.commit.  See the individual requests for
/// details about scaling and mode switches.
///
/// The client can have at most one surface per output at any time.
/// Requesting a surface to be presented on an output that already has a
/// surface replaces the previously presented surface.  Presenting a null
/// surface removes its content and effectively disables the output.
/// Exactly what happens when an output is "disabled" is
/// compositor-specific.  The same surface may be presented on multiple
/// outputs simultaneously.
///
/// Once a surface is presented on an output, it stays on that output
/// until either the client removes it or the compositor destroys the
/// output.  This way, the client can update the output's contents by
/// simply attaching a new buffer.
/// </summary>
public sealed class ZwpFullscreenShellV1 : WlProxy, IWlProxyTypeDescriptorProvider
{
  public static ZwpFullscreenShellV1 Bind(WlRegistry registry, uint name, uint version, ZwpFullscreenShellV1.Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null)
  {
    return registry.Bind<ZwpFullscreenShellV1>(name, version, eventsListener, dispatchOnQueue);
  }

  /// <summary>
  /// release the wl_fullscreen_shell interface
  ///
  /// Release the binding from the wl_fullscreen_shell interface.
  ///
  /// This destroys the server-side object and frees this binding.  If
  /// the client binds to wl_fullscreen_shell multiple times, it may wish
  /// to free some of those bindings.
  /// </summary>
  public void Release()
  {
    using var _ = WaylandCallBuilder.Create(this, 0u);
    _.Invoke();
  }

  /// <summary>
  /// present surface for display
  ///
  /// Present a surface on the given output.
  ///
  /// If the output is null, the compositor will present the surface on
  /// whatever display (or displays) it thinks best.  In particular, this
  /// may replace any or all surfaces currently presented so it should
  /// not be used in combination with placing surfaces on specific
  /// outputs.
  ///
  /// The method parameter is a hint to the compositor for how the surface
  /// is to be presented.  In particular, it tells the compositor how to
  /// handle a size mismatch between the presented surface and the
  /// output.  The compositor is free to ignore this parameter.
  ///
  /// The "zoom", "zoom_crop", and "stretch" methods imply a scaling
  /// operation on the surface.  This will override any kind of output
  /// scaling, so the buffer_scale property of the surface is effectively
  /// ignored.
  ///
  /// This request gives the surface the role of a fullscreen shell surface.
  /// If the surface already has another role, it raises a role protocol
  /// error.
  /// </summary>
  public void PresentSurface(WlSurface? surface, PresentMethodEnum method, WlOutput? output)
  {
    using var _ = WaylandCallBuilder.Create(this, 1u);
    _.Arg(surface);
    _.Arg((uint)method);
    _.Arg(output);
    _.Invoke();
  }

  /// <summary>
  /// present surface for display at a particular mode
  ///
  /// Presents a surface on the given output for a particular mode.
  ///
  /// If the current size of the output differs from that of the surface,
  /// the compositor will attempt to change the size of the output to
  /// match the surface.  The result of the mode-switch operation will be
  /// returned via the provided wl_fullscreen_shell_mode_feedback object.
  ///
  /// If the current output mode matches the one requested or if the
  /// compositor successfully switches the mode to match the surface,
  /// then the mode_successful event will be sent and the output will
  /// contain the contents of the given surface.  If the compositor
  /// cannot match the output size to the surface size, the mode_failed
  /// will be sent and the output will contain the contents of the
  /// previously presented surface (if any).  If another surface is
  /// presented on the given output before either of these has a chance
  /// to happen, the present_cancelled event will be sent.
  ///
  /// Due to race conditions and other issues unknown to the client, no
  /// mode-switch operation is guaranteed to succeed.  However, if the
  /// mode is one advertised by wl_output.mode or if the compositor
  /// advertises the ARBITRARY_MODES capability, then the client should
  /// expect that the mode-switch operation will usually succeed.
  ///
  /// If the size of the presented surface changes, the resulting output
  /// is undefined.  The compositor may attempt to change the output mode
  /// to compensate.  However, there is no guarantee that a suitable mode
  /// will be found and the client has no way to be notified of success
  /// or failure.
  ///
  /// The framerate parameter specifies the desired framerate for the
  /// output in mHz.  The compositor is free to ignore this parameter.  A
  /// value of 0 indicates that the client has no preference.
  ///
  /// If the value of wl_output.scale differs from wl_surface.buffer_scale,
  /// then the compositor may choose a mode that matches either the buffer
  /// size or the surface size.  In either case, the surface will fill the
  /// output.
  ///
  /// This request gives the surface the role of a fullscreen shell surface.
  /// If the surface already has another role, it raises a role protocol
  /// error.
  /// </summary>
  public ZwpFullscreenShellModeFeedbackV1 PresentSurfaceForMode(WlSurface surface, WlOutput output, int framerate, ZwpFullscreenShellModeFeedbackV1.Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null)
  {
    // The feedback new_id is the last argument of present_surface_for_mode.
    using var _ = WaylandCallBuilder.Create(this, 2u);
    _.Arg(surface);
    _.Arg(output);
    _.Arg(framerate);
    _.ArgNewId();
    return _.InvokeNewId<ZwpFullscreenShellModeFeedbackV1>(eventsListener, dispatchOnQueue);
  }

  /// <summary>
  /// capabilities advertised by the compositor
  /// </summary>
  public enum CapabilityEnum : int
  {
    /// <summary>
    /// compositor is capable of almost any output mode
    /// </summary>
    ArbitraryModes = 1,
    /// <summary>
    /// compositor has a separate cursor plane
    /// </summary>
    CursorPlane = 2,
  }

  /// <summary>
  /// different method to set the surface fullscreen
  /// </summary>
  public enum PresentMethodEnum : int
  {
    /// <summary>
    /// no preference, apply default policy
    /// </summary>
    Default = 0,
    /// <summary>
    /// center the surface on the output
    /// </summary>
    Center = 1,
    /// <summary>
    /// scale the surface, preserving aspect ratio, to the largest size that will fit on the output
    /// </summary>
    Zoom = 2,
    /// <summary>
    /// scale the surface, preserving aspect ratio, to fully fill the output cropping if needed
    /// </summary>
    ZoomCrop = 3,
    /// <summary>
    /// scale the surface to the size of the output ignoring aspect ratio
    /// </summary>
    Stretch = 4,
  }

  /// <summary>
  /// wl_fullscreen_shell error values
  /// </summary>
  public enum ErrorEnum : int
  {
    /// <summary>
    /// present_method is not known
    /// </summary>
    InvalidMethod = 0,
    /// <summary>
    /// given wl_surface has another role
    /// </summary>
    Role = 1,
  }

  private ZwpFullscreenShellV1(WlProxyCreationContext context)
    : base(context)
  {
  }

  public static ZwpFullscreenShellV1 Import(WlDisplay display, IWlTargetQueue queue, nint handle, bool ownsHandle, IWlEventsListener? listener)
  {
    return (ZwpFullscreenShellV1)WlProxy.Import(ProxyType, display, queue, handle, ownsHandle, listener);
  }

  public static WlProxyTypeDescriptor ProxyType { get; } = new(
    WlInterfaceDescription.Create("zwp_fullscreen_shell_v1", 1u)
      .AddMethod(WlMessageDescription.Create("release")
        .IsDestructor()
        .Build())
      .AddMethod(WlMessageDescription.Create("present_surface")
        .Add(WlMessageArgumentDescription.Object(WlSurface.ProxyType).AsNullable())
        .Add(WlMessageArgumentDescription.UInt32)
        .Add(WlMessageArgumentDescription.Object(WlOutput.ProxyType).AsNullable())
        .Build())
      .AddMethod(WlMessageDescription.Create("present_surface_for_mode")
        .Add(WlMessageArgumentDescription.Object(WlSurface.ProxyType))
        .Add(WlMessageArgumentDescription.Object(WlOutput.ProxyType))
        .Add(WlMessageArgumentDescription.Int32)
        .Add(WlMessageArgumentDescription.NewId(ZwpFullscreenShellModeFeedbackV1.ProxyType))
        .Build())
      .AddEvent(WlMessageDescription.Create("capability")
        .Add(WlMessageArgumentDescription.UInt32)
        .Build())
      .AddError((uint)ErrorEnum.InvalidMethod, "invalid_method", "present_method is not known")
      .AddError((uint)ErrorEnum.Role, "role", "given wl_surface has another role")
      .Build(),
    typeof(ZwpFullscreenShellV1), ctx => new ZwpFullscreenShellV1(ctx),
    false, typeof(Server), ctx => new Server(ctx));

  public abstract class Listener : IWlEventsListener
  {
    /// <summary>
    /// advertises a capability of the compositor
    ///
    /// Advertises a single capability of the compositor.
    ///
    /// When the wl_fullscreen_shell interface is bound, this event is emitted
    /// once for each capability advertised.  Valid capabilities are given by
    /// the wl_fullscreen_shell.capability enum.  If clients want to take
    /// advantage of any of these capabilities, they should use a
    /// wl_display.sync request immediately after binding to ensure that they
    /// receive all the capability events.
    /// </summary>
    protected virtual void Capability(ZwpFullscreenShellV1 eventSender, CapabilityEnum capability)
    {
    }

    void IWlEventsListener.DispatchEvent(WlEventArgs arguments) {
      switch (arguments.Opcode)
      {
        case 0u:
          Capability(
            (ZwpFullscreenShellV1)arguments.Sender,
            (CapabilityEnum)arguments.GetUInt32(0));
          break;
      }
    }

    public sealed class Relay : Listener
    {
      public delegate void CapabilityDelegate(ZwpFullscreenShellV1 eventSender, CapabilityEnum capability);
      public CapabilityDelegate? OnCapability { get; init; }

      protected override void Capability(ZwpFullscreenShellV1 eventSender, CapabilityEnum capability)
        => OnCapability?.Invoke(eventSender, capability);
    }
  }

  public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider
  {
    public static new WlProxyTypeDescriptor ProxyType => ZwpFullscreenShellV1.ProxyType;

    internal Server(WlResourceCreationContext context)
      : base(context)
    {
    }

    public void PostError(ErrorEnum code, string? message = null) => PostError((uint)code, message);

    public void Capability(CapabilityEnum capability)
    {
      using var _ = WaylandCallBuilder.Create(this, 0u);
      _.Arg((uint)capability);
      _.Invoke();
    }
  }

  public abstract class ServerListener : IWlEventsListener
  {
    protected abstract void Release(Server resource);

    protected abstract void PresentSurface(Server resource, WlSurface.Server? surface, PresentMethodEnum method, WlOutput.Server? output);

    protected abstract void PresentSurfaceForMode(Server resource, WlSurface.Server surface, WlOutput.Server output, int framerate, NewId<ZwpFullscreenShellModeFeedbackV1.Server, ZwpFullscreenShellModeFeedbackV1.ServerListener> feedback);

    void IWlEventsListener.DispatchEvent(WlEventArgs arguments) {
      switch (arguments.Opcode)
      {
        case 0u:
          Release((Server)arguments.Sender);
          break;
        case 1u:
          PresentSurface(
            (Server)arguments.Sender,
            arguments.GetServerResource<WlSurface.Server>(0),
            (PresentMethodEnum)arguments.GetUInt32(1),
            arguments.GetServerResource<WlOutput.Server>(2));
          break;
        case 2u:
          PresentSurfaceForMode(
            (Server)arguments.Sender,
            arguments.GetServerResource<WlSurface.Server>(0),
            arguments.GetServerResource<WlOutput.Server>(1),
            arguments.GetInt32(2),
            arguments.GetServerNewId<ZwpFullscreenShellModeFeedbackV1.Server, ZwpFullscreenShellModeFeedbackV1.ServerListener>(3));
          break;
      }
    }
  }
}
