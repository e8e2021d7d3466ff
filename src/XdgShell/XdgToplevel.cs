#pragma warning disable CS0169 // Field is never used.
#pragma warning disable CS0067 // Event is never used.
#pragma warning disable CS0649 // Field is never assigned to.
#pragma warning disable CS0108 // Field hides a field from a base class.

namespace NWayland.Protocols.XdgShell;

using System;
using System.Runtime.InteropServices;
using NWayland.Interop;
using NWayland.Protocols.Wayland;
using NWayland.Server;

/// <summary>
/// toplevel surface
/// 
/// This interface defines an xdg_surface role which allows a surface to,
/// among other things, set window-like properties such as maximize,
/// fullscreen, and minimize, set application-specific metadata like title and
/// id, and well as trigger user interactive operations such as interactive
/// resize and move.
/// 
/// A xdg_toplevel by default is responsible for providing the full intended visual
/// representation of the toplevel, which depending on the window state, may mean things
/// like a title bar, window controls and drop shadow.
/// 
/// Unmapping an xdg_toplevel means that the surface cannot be shown
/// by the compositor until it is explicitly mapped again.
/// All active operations (e.g., move, resize) are canceled and all
/// attributes (e.g. title, state, stacking, ...) are discarded for
/// an xdg_toplevel surface when it is unmapped. The xdg_toplevel returns to
/// the state it had right after xdg_surface.get_toplevel. The client
/// can re-map the toplevel by perfoming a commit without any buffer
/// attached, waiting for a configure event and handling it as usual (see
/// xdg_surface description).
/// 
/// Attaching a null buffer to a toplevel unmaps the surface.
///
/// </summary>
public sealed class XdgToplevel : WlProxy, IWlProxyTypeDescriptorProvider
{
    /// <summary>
    /// Binds through the registry under the given global name and version; events go to the
    /// listener on the given queue, if one is passed.
    /// </summary>
    public static XdgToplevel Bind(WlRegistry registry, uint name, uint version, XdgToplevel.Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null) =>
        registry.Bind<XdgToplevel>(name, version, eventsListener, dispatchOnQueue);

    /// <summary>
    /// destroy the xdg_toplevel
    /// 
    /// This request destroys the role surface and unmaps the surface;
    /// see "Unmapping" behavior in interface section for details.
    ///
    /// </summary>
    public void Destroy()
    {
        // Opcode 0 is "destroy"; by the interface description this unmaps the surface and resets
        // its role state.
        using var _ = WaylandCallBuilder.Create(this, 0/* destroy */);
        _.Invoke();
    }

    /// <summary>
    /// set the parent of this surface
    /// 
    /// Set the "parent" of this surface. This surface should be stacked
    /// above the parent surface and all other ancestor surfaces.
    /// 
    /// Parent windows should be set on dialogs, toolboxes, or other
    /// "auxiliary" surfaces, so that the parent is raised when the dialog
    /// is raised.
    ///
    /// </summary>
    public void SetParent(XdgToplevel? parent)
    {
        // A null parent is allowed here; the descriptor marks the argument nullable, so it is sent
        // as a null object.
        using var _ = WaylandCallBuilder.Create(this, 1/* set_parent */);
        _.Arg(parent);
        _.Invoke();
    }

    /// <summary>
    /// set surface title
    /// 
    /// Set a short title for the surface.
    /// 
    /// This string may be used to identify the surface in a task bar,
    /// window list, or other user interface elements provided by the
    /// compositor.
    /// 
    /// The string must be encoded in UTF-8.
    ///
    /// </summary>
    public void SetTitle(string title)
    {
        // Opcode 2; the string goes out as a protocol string, which the interface requires to be
        // UTF-8.
        using var _ = WaylandCallBuilder.Create(this, 2/* set_title */);
        _.Arg(title);
        _.Invoke();
    }

    /// <summary>
    /// set application ID
    /// 
    /// Set an application identifier for the surface.
    /// 
    /// The app ID identifies the general class of applications to which
    /// the surface belongs. The compositor can use this to group multiple
    /// surfaces together, or to determine how to launch a new application.
    /// 
    /// The string must be encoded in UTF-8.
    ///
    /// </summary>
    public void SetAppId(string appId)
    {
        // Opcode 3 is "set_app_id"; like the title, it is sent as a protocol string.
        using var _ = WaylandCallBuilder.Create(this, 3/* set_app_id */);
        _.Arg(appId);
        _.Invoke();
    }

    /// <summary>
    /// show the window menu
    /// 
    /// Clients implementing client-side decorations might want to show
    /// a context menu when right-clicking on the decorations, giving the
    /// user a menu that they can use to maximize or minimize the window.
    /// 
    /// This request asks the compositor to pop up such a window menu at
    /// the given position, relative to the local surface coordinates of
    /// the parent surface. There are no guarantees as to what menu items
    /// the window menu contains, or even if a window menu will be drawn
    /// at all.
    /// 
    /// This request must be used in response to some sort of user action
    /// like a button press, key press, or touch down event.
    ///
    /// </summary>
    public void ShowWindowMenu(WlSeat seat, uint serial, int x, int y)
    {
        // Opcode 4; arguments are sent in seat, serial, x, y order, and that order must match the
        // descriptor.
        using var _ = WaylandCallBuilder.Create(this, 4/* show_window_menu */);
        _.Arg(seat);
        _.Arg(serial);
        _.Arg(x);
        _.Arg(y);
        _.Invoke();
    }

    /// <summary>
    /// start an interactive move
    /// 
    /// Start an interactive, user-driven move of the surface.
    /// 
    /// This request must be used in response to some sort of user action
    /// like a button press, key press, or touch down event. The passed
    /// serial is used to determine the type of interactive move (touch,
    /// pointer, etc).
    /// 
    /// The server may ignore move requests depending on the state of
    /// the surface (e.g. fullscreen or maximized), or if the passed serial
    /// is no longer valid.
    /// 
    /// If triggered, the surface will lose the focus of the device
    /// (wl_pointer, wl_touch, etc) used for the move. It is up to the
    /// compositor to visually indicate that the move is taking place, such as
    /// updating a pointer cursor, during the move. There is no guarantee
    /// that the device focus will return when the move is completed.
    ///
    /// </summary>
    public void Move(WlSeat seat, uint serial)
    {
        // Opcode 5; the serial should come from the user input event that triggers the move.
        using var _ = WaylandCallBuilder.Create(this, 5/* move */);
        _.Arg(seat);
        _.Arg(serial);
        _.Invoke();
    }
    
    /// <summary>
    /// Edges are bits, Top 1, Bottom 2, Left 4, Right 8, and corners are sums, e.g. TopLeft = 1 | 4
    /// = 5 and BottomRight = 2 | 8 = 10.
    /// </summary>
    public enum ResizeEdgeEnum : int
    {
        /// <summary>
        /// Value is the default value of all `ResizeEdgeEnum` instances, or in case of a bitfield the value where all flags are off.
        /// </summary>
        None = 0,
        /// <summary>
        /// Combinations outside the named members, e.g. Top | Bottom = 3, are not valid variants
        /// and lead to the invalid_resize_edge error.
        /// </summary>
        Top = 1,
        Bottom = 2,
        Left = 4,
        TopLeft = 5,
        BottomLeft = 6,
        Right = 8,
        TopRight = 9,
        BottomRight = 10,
    }

    /// <summary>
    /// start an interactive resize
    /// 
    /// Start a user-driven, interactive resize of the surface.
    /// 
    /// This request must be used in response to some sort of user action
    /// like a button press, key press, or touch down event. The passed
    /// serial is used to determine the type of interactive resize (touch,
    /// pointer, etc).
    /// 
    /// The server may ignore resize requests depending on the state of
    /// the surface (e.g. fullscreen or maximized).
    /// 
    /// If triggered, the client will receive configure events with the
    /// "resize" state enum value and the expected sizes. See the "resize"
    /// enum value for more details about what is required. The client
    /// must also acknowledge configure events using "ack_configure". After
    /// the resize is completed, the client will receive another "configure"
    /// event without the resize state.
    /// 
    /// If triggered, the surface also will lose the focus of the device
    /// (wl_pointer, wl_touch, etc) used for the resize. It is up to the
    /// compositor to visually indicate that the resize is taking place,
    /// such as updating a pointer cursor, during the resize. There is no
    /// guarantee that the device focus will return when the resize is
    /// completed.
    /// 
    /// The edges parameter specifies how the surface should be resized, and
    /// is one of the values of the resize_edge enum. Values not matching
    /// a variant of the enum will cause the invalid_resize_edge protocol error.
    /// The compositor may use this information to update the surface position
    /// for example when dragging the top left corner. The compositor may also
    /// use this information to adapt its behavior, e.g. choose an appropriate
    /// cursor image.
    ///
    /// </summary>
    public void Resize(WlSeat seat, uint serial, ResizeEdgeEnum edges)
    {
        // Opcode 6; the edge value goes on the wire as uint, and the server casts it back with no
        // range check.
        using var _ = WaylandCallBuilder.Create(this, 6/* resize */);
        _.Arg(seat);
        _.Arg(serial);
        // The cast keeps the bit pattern, so any enum value, valid or not, reaches the compositor
        // unchanged.
        _.Arg((uint)edges);
        _.Invoke();
    }

    /// <summary>
    /// set the maximum size
    /// 
    /// Set a maximum size for the window.
    /// 
    /// The client can specify a maximum size so that the compositor does
    /// not try to configure the window beyond this size.
    /// 
    /// The width and height arguments are in window geometry coordinates.
    /// See xdg_surface.set_window_geometry.
    /// 
    /// Values set in this way are double-buffered. They will get applied
    /// on the next commit.
    /// 
    /// The compositor can use this information to allow or disallow
    /// different states like maximize or fullscreen and draw accurate
    /// animations.
    /// 
    /// Similarly, a tiling window manager may use this information to
    /// place and resize client windows in a more effective way.
    /// 
    /// The client should not rely on the compositor to obey the maximum
    /// size. The compositor may decide to ignore the values set by the
    /// client and request a larger size.
    /// 
    /// If never set, or a value of zero in the request, means that the
    /// client has no expected maximum size in the given dimension.
    /// As a result, a client wishing to reset the maximum size
    /// to an unspecified state can use zero for width and height in the
    /// request.
    /// 
    /// Requesting a maximum size to be smaller than the minimum size of
    /// a surface is illegal and will result in a protocol error.
    /// 
    /// The width and height must be greater than or equal to zero. Using
    /// strictly negative values for width and height will result in a
    /// protocol error.
    ///
    /// </summary>
    public void SetMaxSize(int width, int height)
    {
        // Opcode 7; zero in a dimension means no limit, and negative values lead to a protocol
        // error.
        using var _ = WaylandCallBuilder.Create(this, 7/* set_max_size */);
        _.Arg(width);
        _.Arg(height);
        _.Invoke();
    }

    /// <summary>
    /// set the minimum size
    /// 
    /// Set a minimum size for the window.
    /// 
    /// The client can specify a minimum size so that the compositor does
    /// not try to configure the window below this size.
    /// 
    /// The width and height arguments are in window geometry coordinates.
    /// See xdg_surface.set_window_geometry.
    /// 
    /// Values set in this way are double-buffered. They will get applied
    /// on the next commit.
    /// 
    /// The compositor can use this information to allow or disallow
    /// different states like maximize or fullscreen and draw accurate
    /// animations.
    /// 
    /// Similarly, a tiling window manager may use this information to
    /// place and resize client windows in a more effective way.
    /// 
    /// The client should not rely on the compositor to obey the minimum
    /// size. The compositor may decide to ignore the values set by the
    /// client and request a smaller size.
    /// 
    /// If never set, or a value of zero in the request, means that the
    /// client has no expected minimum size in the given dimension.
    /// As a result, a client wishing to reset the minimum size
    /// to an unspecified state can use zero for width and height in the
    /// request.
    /// 
    /// Requesting a minimum size to be larger than the maximum size of
    /// a surface is illegal and will result in a protocol error.
    /// 
    /// The width and height must be greater than or equal to zero. Using
    /// strictly negative values for width and height will result in a
    /// protocol error.
    ///
    /// </summary>
    public void SetMinSize(int width, int height)
    {
        // Opcode 8; the minimum must not exceed the current maximum, or the compositor raises
        // invalid_size.
        using var _ = WaylandCallBuilder.Create(this, 8/* set_min_size */);
        _.Arg(width);
        _.Arg(height);
        _.Invoke();
    }

    /// <summary>
    /// maximize the window
    /// 
    /// Maximize the surface.
    /// 
    /// After requesting that the surface should be maximized, the compositor
    /// will respond by emitting a configure event with the "maximized" state
    /// and the required window geometry. The client should then update its
    /// content, drawing it in a maximized state, i.e. without shadow or other
    /// decoration outside of the window geometry. The client must also
    /// acknowledge the configure when committing the new content (see
    /// ack_configure).
    /// 
    /// It is up to the compositor to decide how and where to maximize the
    /// surface, for example which output and what region of the screen should
    /// be used.
    /// 
    /// If the surface was already maximized, the compositor will still emit
    /// a configure event with the "maximized" state.
    /// 
    /// If the surface is in a fullscreen state, this request has no direct
    /// effect. It may alter the state the surface is returned to when
    /// unmaximized unless overridden by the compositor.
    ///
    /// </summary>
    public void SetMaximized()
    {
        // Opcode 9 takes no arguments; the compositor answers with a configure event even when the
        // surface is already maximized.
        using var _ = WaylandCallBuilder.Create(this, 9/* set_maximized */);
        _.Invoke();
    }

    /// <summary>
    /// unmaximize the window
    /// 
    /// Unmaximize the surface.
    /// 
    /// After requesting that the surface should be unmaximized, the compositor
    /// will respond by emitting a configure event without the "maximized"
    /// state. If available, the compositor will include the window geometry
    /// dimensions the window had prior to being maximized in the configure
    /// event. The client must then update its content, drawing it in a
    /// regular state, i.e. potentially with shadow, etc. The client must also
    /// acknowledge the configure when committing the new content (see
    /// ack_configure).
    /// 
    /// It is up to the compositor to position the surface after it was
    /// unmaximized; usually the position the surface had before maximizing, if
    /// applicable.
    /// 
    /// If the surface was already not maximized, the compositor will still
    /// emit a configure event without the "maximized" state.
    /// 
    /// If the surface is in a fullscreen state, this request has no direct
    /// effect. It may alter the state the surface is returned to when
    /// unmaximized unless overridden by the compositor.
    ///
    /// </summary>
    public void UnsetMaximized()
    {
        // Opcode 10 takes no arguments; a configure without the maximized state comes back either
        // way.
        using var _ = WaylandCallBuilder.Create(this, 10/* unset_maximized */);
        _.Invoke();
    }

    /// <summary>
    /// set the window as fullscreen on an output
    /// 
    /// Make the surface fullscreen.
    /// 
    /// After requesting that the surface should be fullscreened, the
    /// compositor will respond by emitting a configure event with the
    /// "fullscreen" state and the fullscreen window geometry. The client must
    /// also acknowledge the configure when committing the new content (see
    /// ack_configure).
    /// 
    /// You can specify an output that you would prefer to be fullscreened.
    /// If this value is NULL, the compositor may decide to fullscreen the
    /// surface on whatever output it'd prefer.
    /// 
    /// If the surface was already fullscreened, the compositor will still
    /// emit a configure event with the "fullscreen" state.
    ///
    /// </summary>
    public void SetFullscreen(WlOutput? output)
    {
        // Null output lets the compositor choose the output; the descriptor marks the argument
        // nullable.
        using var _ = WaylandCallBuilder.Create(this, 11/* set_fullscreen */);
        _.Arg(output);
        _.Invoke();
    }

    /// <summary>
    /// unset the window as fullscreen
    /// 
    /// Make the surface no longer fullscreen.
    /// 
    /// After requesting that the surface should be unfullscreened, the
    /// compositor will respond by emitting a configure event without the
    /// "fullscreen" state.
    /// 
    /// If the fullscreen surface is not opaque, the compositor must make
    /// sure that other screen content not part of the same surface tree (made
    /// up of subsurfaces, popups or similarly coupled surfaces) are not
    /// visible below the fullscreened surface.
    ///
    /// </summary>
    public void UnsetFullscreen()
    {
        // Opcode 12 takes no arguments.
        using var _ = WaylandCallBuilder.Create(this, 12/* unset_fullscreen */);
        _.Invoke();
    }

    /// <summary>
    /// set the window as minimized
    /// 
    /// Request that the compositor minimize your surface. There is no
    /// way to know if the surface is currently minimized, nor is there
    /// any way to unset minimization on this surface.
    /// 
    /// If you are looking to throttle redrawing when minimized, please
    /// instead use the wl_surface.frame event for this, as this will
    /// also work with live previews on windows in Alt-Tab, Expose or
    /// similar compositor features.
    ///
    /// </summary>
    public void SetMinimized()
    {
        // Opcode 13; there is no matching unset request and no event reporting the minimized
        // state.
        using var _ = WaylandCallBuilder.Create(this, 13/* set_minimized */);
        _.Invoke();
    }

    /// <summary>
    /// configure_bounds is registered SinceVersion(4), so it only arrives when the bound version is
    /// at least 4.
    /// </summary>
    public bool IsConfigureBoundsEventAvailable => this.Version >= 4;

    /// <summary>
    /// wm_capabilities is registered SinceVersion(5), so it only arrives when the bound version is
    /// at least 5.
    /// </summary>
    public bool IsWmCapabilitiesEventAvailable => this.Version >= 5;
    
    /// <summary>
    /// Starts at 0, unlike XdgSurface.ErrorEnum; the values are the wire codes registered in
    /// ProxyType.
    /// </summary>
    public enum ErrorEnum : int
    {
        /// <summary>
        /// provided value is       not a valid variant of the resize_edge enum
        /// </summary>
        InvalidResizeEdge = 0,
        /// <summary>
        /// invalid parent toplevel
        /// </summary>
        InvalidParent = 1,
        /// <summary>
        /// client provided an invalid min or max size
        /// </summary>
        InvalidSize = 2,
    }
    
    /// <summary>
    /// States arrive in configure as a byte array; each entry is a 32-bit value in native byte
    /// order matching these members.
    /// </summary>
    public enum StateEnum : int
    {
        /// <summary>
        /// the surface is maximized
        /// </summary>
        Maximized = 1,
        /// <summary>
        /// the surface is fullscreen
        /// </summary>
        Fullscreen = 2,
        /// <summary>
        /// the surface is being resized
        /// </summary>
        Resizing = 3,
        /// <summary>
        /// the surface is now activated
        /// </summary>
        Activated = 4,
        /// <summary>
        /// the surface’s left edge is tiled
        /// </summary>
        TiledLeft = 5,
        /// <summary>
        /// the surface’s right edge is tiled
        /// </summary>
        TiledRight = 6,
        /// <summary>
        /// the surface’s top edge is tiled
        /// </summary>
        TiledTop = 7,
        /// <summary>
        /// the surface’s bottom edge is tiled
        /// </summary>
        TiledBottom = 8,
        /// <summary>
        /// surface repaint is suspended
        /// </summary>
        Suspended = 9,
        /// <summary>
        /// the surface’s left edge is constrained
        /// </summary>
        ConstrainedLeft = 10,
        /// <summary>
        /// the surface’s right edge is constrained
        /// </summary>
        ConstrainedRight = 11,
        /// <summary>
        /// the surface’s top edge is constrained
        /// </summary>
        ConstrainedTop = 12,
        /// <summary>
        /// the surface’s bottom edge is constrained
        /// </summary>
        ConstrainedBottom = 13,
    }
    
    /// <summary>
    /// Capabilities arrive as a byte array of 32-bit values; a capability missing from it means the
    /// compositor ignores the matching requests.
    /// </summary>
    public enum WmCapabilitiesEnum : int
    {
        /// <summary>
        /// show_window_menu is available
        /// </summary>
        WindowMenu = 1,
        /// <summary>
        /// set_maximized and unset_maximized are available
        /// </summary>
        Maximize = 2,
        /// <summary>
        /// set_fullscreen and unset_fullscreen are available
        /// </summary>
        Fullscreen = 3,
        /// <summary>
        /// set_minimized is available
        /// </summary>
        Minimize = 4,
    }

    /// <summary>
    /// Private so instances come only from proxyFactory in ProxyType.
    /// </summary>
    private XdgToplevel(WlProxyCreationContext context) : base(context)
    {
    }

    /// <summary>
    /// Wraps an existing native handle; ownsHandle decides whether this proxy takes over that
    /// handle's lifetime.
    /// </summary>
    public static new XdgToplevel Import(WlDisplay display, IWlTargetQueue queue, nint handle, bool ownsHandle, IWlEventsListener listener) =>
        (XdgToplevel)WlProxy.Import(ProxyType, display, queue, handle, ownsHandle, listener);
    
    /// <summary>
    /// The order of AddMethod and AddEvent calls fixes every opcode used below; the events
    /// configure_bounds and wm_capabilities carry version gates.
    /// </summary>
    public static WlProxyTypeDescriptor ProxyType { get; } = new WlProxyTypeDescriptor(
        WlInterfaceDescription.Create("xdg_toplevel", 7)
            .AddMethod(WlMessageDescription.Create("destroy").IsDestructor().Build())
            .AddMethod(WlMessageDescription.Create("set_parent").Add(WlMessageArgumentDescription.Object(XdgToplevel.ProxyType).AsNullable()).Build())
            .AddMethod(WlMessageDescription.Create("set_title").Add(WlMessageArgumentDescription.String).Build())
            .AddMethod(WlMessageDescription.Create("set_app_id").Add(WlMessageArgumentDescription.String).Build())
            .AddMethod(WlMessageDescription.Create("show_window_menu").Add(WlMessageArgumentDescription.Object(WlSeat.ProxyType)).Add(WlMessageArgumentDescription.UInt32).Add(WlMessageArgumentDescription.Int32).Add(WlMessageArgumentDescription.Int32).Build())
            .AddMethod(WlMessageDescription.Create("move").Add(WlMessageArgumentDescription.Object(WlSeat.ProxyType)).Add(WlMessageArgumentDescription.UInt32).Build())
            .AddMethod(WlMessageDescription.Create("resize").Add(WlMessageArgumentDescription.Object(WlSeat.ProxyType)).Add(WlMessageArgumentDescription.UInt32).Add(WlMessageArgumentDescription.UInt32).Build())
            .AddMethod(WlMessageDescription.Create("set_max_size").Add(WlMessageArgumentDescription.Int32).Add(WlMessageArgumentDescription.Int32).Build())
            .AddMethod(WlMessageDescription.Create("set_min_size").Add(WlMessageArgumentDescription.Int32).Add(WlMessageArgumentDescription.Int32).Build())
            .AddMethod(WlMessageDescription.Create("set_maximized").Build())
            .AddMethod(WlMessageDescription.Create("unset_maximized").Build())
            .AddMethod(WlMessageDescription.Create("set_fullscreen").Add(WlMessageArgumentDescription.Object(WlOutput.ProxyType).AsNullable()).Build())
            .AddMethod(WlMessageDescription.Create("unset_fullscreen").Build())
            .AddMethod(WlMessageDescription.Create("set_minimized").Build())
            .AddEvent(WlMessageDescription.Create("configure").Add(WlMessageArgumentDescription.Int32).Add(WlMessageArgumentDescription.Int32).Add(WlMessageArgumentDescription.Array).Build())
            .AddEvent(WlMessageDescription.Create("close").Build())
            .AddEvent(WlMessageDescription.Create("configure_bounds").SinceVersion(4).Add(WlMessageArgumentDescription.Int32).Add(WlMessageArgumentDescription.Int32).Build())
            .AddEvent(WlMessageDescription.Create("wm_capabilities").SinceVersion(5).Add(WlMessageArgumentDescription.Array).Build())
            .AddError((uint)XdgToplevel.ErrorEnum.InvalidResizeEdge, "invalid_resize_edge", "provided value is         not a valid variant of the resize_edge enum")
            .AddError((uint)XdgToplevel.ErrorEnum.InvalidParent, "invalid_parent", "invalid parent toplevel")
            .AddError((uint)XdgToplevel.ErrorEnum.InvalidSize, "invalid_size", "client provided an invalid min or max size")
            .Build(),
        typeof(XdgToplevel),
        ctx => new XdgToplevel(ctx),
        false,
        typeof(XdgToplevel.Server),
        ctx => new XdgToplevel.Server(ctx)
    );

    /// <summary>
    /// Base for client event handlers; every event hook does nothing unless overridden.
    /// </summary>
    public abstract class Listener : IWlEventsListener
    {
        /// <summary>
        /// suggest a surface change
        /// 
        /// This configure event asks the client to resize its toplevel surface or
        /// to change its state. The configured state should not be applied
        /// immediately. See xdg_surface.configure for details.
        /// 
        /// The width and height arguments specify a hint to the window
        /// about how its surface should be resized in window geometry
        /// coordinates. See set_window_geometry.
        /// 
        /// If the width or height arguments are zero, it means the client
        /// should decide its own window dimension. This may happen when the
        /// compositor needs to configure the state of the surface but doesn't
        /// have any information about any previous or expected dimension.
        /// 
        /// The states listed in the event specify how the width/height
        /// arguments should be interpreted, and possibly how it should be
        /// drawn.
        /// 
        /// Clients must send an ack_configure in response to this event. See
        /// xdg_surface.configure and xdg_surface.ack_configure for details.
        ///
        /// </summary>
        protected virtual void Configure(XdgToplevel eventSender, int width, int height, ReadOnlySpan<byte> states)
        {
        }
        
        /// <summary>
        /// surface wants to be closed
        /// 
        /// The close event is sent by the compositor when the user
        /// wants the surface to be closed. This should be equivalent to
        /// the user clicking the close button in client-side decorations,
        /// if your application has any of those.
        ///
        /// </summary>
        protected virtual void Close(XdgToplevel eventSender)
        {
        }
        
        /// <summary>
        /// recommended window geometry bounds
        /// 
        /// The configure_bounds event may be sent prior to a xdg_toplevel.configure
        /// event to communicate the bounds a window geometry size is recommended
        /// to constrain to.
        /// 
        /// The passed width and height are in surface coordinate space. If width
        /// and height are 0, it means bounds is unknown and equivalent to as if no
        /// configure_bounds event was ever sent for this surface.
        /// 
        /// The bounds can for example correspond to the size of a monitor excluding
        /// any panels or other shell components, so that a surface isn't created in
        /// a way that it cannot fit.
        /// 
        /// The bounds may change at any point, and in such a case, a new
        /// xdg_toplevel.configure_bounds will be sent, followed by
        /// xdg_toplevel.configure and xdg_surface.configure.
        ///
        /// </summary>
        protected virtual void ConfigureBounds(XdgToplevel eventSender, int width, int height)
        {
        }
        
        /// <summary>
        /// compositor capabilities
        /// 
        /// This event advertises the capabilities supported by the compositor. If
        /// a capability isn't supported, clients should hide or disable the UI
        /// elements that expose this functionality. For instance, if the
        /// compositor doesn't advertise support for minimized toplevels, a button
        /// triggering the set_minimized request should not be displayed.
        /// 
        /// The compositor will ignore requests it doesn't support. For instance,
        /// a compositor which doesn't advertise support for minimized will ignore
        /// set_minimized requests.
        /// 
        /// Compositors must send this event before or with the first
        /// xdg_surface.configure event. When the capabilities change, compositors
        /// must send this event again and then send an xdg_surface.configure
        /// event.
        /// 
        /// The configured state should not be applied immediately. See
        /// xdg_surface.configure for details.
        /// 
        /// The capabilities are sent as an array of 32-bit unsigned integers in
        /// native endianness.
        ///
        /// </summary>
        protected virtual void WmCapabilities(XdgToplevel eventSender, ReadOnlySpan<byte> capabilities)
        {
        }

        /// <summary>
        /// Event opcodes follow the AddEvent order: configure 0, close 1, configure_bounds 2,
        /// wm_capabilities 3.
        /// </summary>
        void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
        {
            switch(arguments.Opcode)
            {
                case 0/* configure */:
                {
                    // The states array is handed over as raw bytes, so an 8-byte span holds two
                    // 32-bit state values.
                    this.Configure((XdgToplevel)arguments.Sender, arguments.GetInt32(0), arguments.GetInt32(1), arguments.GetArray<byte>(2));
                    break;
                }
                case 1/* close */:
                {
                    this.Close((XdgToplevel)arguments.Sender);
                    break;
                }
                case 2/* configure_bounds */:
                {
                    this.ConfigureBounds((XdgToplevel)arguments.Sender, arguments.GetInt32(0), arguments.GetInt32(1));
                    break;
                }
                case 3/* wm_capabilities */:
                {
                    // Capabilities are passed as raw bytes in the same 32-bit native layout as the
                    // states.
                    this.WmCapabilities((XdgToplevel)arguments.Sender, arguments.GetArray<byte>(0));
                    break;
                }
                // Opcodes without a handler are ignored.
                default:
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Lets handlers be given as delegates at construction; a delegate left unset makes its
        /// event a no-op.
        /// </summary>
        public sealed class Relay : Listener
        {
            public delegate void CloseDelegate(XdgToplevel eventSender);

            public delegate void ConfigureDelegate(XdgToplevel eventSender, int width, int height, ReadOnlySpan<byte> states);

            public delegate void ConfigureBoundsDelegate(XdgToplevel eventSender, int width, int height);

            public delegate void WmCapabilitiesDelegate(XdgToplevel eventSender, ReadOnlySpan<byte> capabilities);

            public ConfigureDelegate? OnConfigure { get; init; }

            protected override void Configure(XdgToplevel eventSender, int width, int height, ReadOnlySpan<byte> states)
            {
                this.OnConfigure?.Invoke(eventSender, width, height, states);
            }

            public CloseDelegate? OnClose { get; init; }

            protected override void Close(XdgToplevel eventSender)
            {
                this.OnClose?.Invoke(eventSender);
            }

            public ConfigureBoundsDelegate? OnConfigureBounds { get; init; }

            protected override void ConfigureBounds(XdgToplevel eventSender, int width, int height)
            {
                this.OnConfigureBounds?.Invoke(eventSender, width, height);
            }

            public WmCapabilitiesDelegate? OnWmCapabilities { get; init; }

            protected override void WmCapabilities(XdgToplevel eventSender, ReadOnlySpan<byte> capabilities)
            {
                this.OnWmCapabilities?.Invoke(eventSender, capabilities);
            }
        }
    }

    /// <summary>
    /// Server-side resource for xdg_toplevel; it shares the client descriptor so opcodes agree on
    /// both ends.
    /// </summary>
    public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider
    {
        public new static WlProxyTypeDescriptor ProxyType { get => XdgToplevel.ProxyType; }

        internal Server(WlResourceCreationContext context) : base(context)
        {
        }

        /// <summary>
        /// Maps the typed error to its uint wire code before posting.
        /// </summary>
        public void PostError(XdgToplevel.ErrorEnum code, string? message = null) =>
            this.PostError((uint)code, message);
        
        /// <summary>
        /// The states bytes are sent as given; the caller must lay them out as 32-bit native-endian
        /// values.
        /// </summary>
        public void Configure(int width, int height, ReadOnlySpan<byte> states)
        {
            using var _ = WaylandCallBuilder.Create(this, 0/* configure */);
            _.Arg(width);
            _.Arg(height);
            _.Arg<byte>(states);
            _.Invoke();
        }

        public void Close()
        {
            using var _ = WaylandCallBuilder.Create(this, 1/* close */);
            _.Invoke();
        }

        /// <summary>
        /// Zero width and height mean the bounds are unknown.
        /// </summary>
        public void ConfigureBounds(int width, int height)
        {
            using var _ = WaylandCallBuilder.Create(this, 2/* configure_bounds */);
            _.Arg(width);
            _.Arg(height);
            _.Invoke();
        }

        /// <summary>
        /// The bytes are sent as given and must be 32-bit native-endian WmCapabilitiesEnum values.
        /// </summary>
        public void WmCapabilities(ReadOnlySpan<byte> capabilities)
        {
            using var _ = WaylandCallBuilder.Create(this, 3/* wm_capabilities */);
            _.Arg<byte>(capabilities);
            _.Invoke();
        }
    }

    /// <summary>
    /// Server-side request handler; every request must be implemented, and opcodes follow the
    /// AddMethod order in ProxyType.
    /// </summary>
    public abstract class ServerListener : IWlEventsListener
    {
        protected abstract void Destroy(Server resource);

        protected abstract void SetParent(Server resource, XdgToplevel.Server? parent);

        protected abstract void SetTitle(Server resource, string title);

        protected abstract void SetAppId(Server resource, string appId);

        protected abstract void ShowWindowMenu(Server resource, WlSeat.Server seat, uint serial, int x, int y);

        protected abstract void Move(Server resource, WlSeat.Server seat, uint serial);

        protected abstract void Resize(Server resource, WlSeat.Server seat, uint serial, XdgToplevel.ResizeEdgeEnum edges);

        protected abstract void SetMaxSize(Server resource, int width, int height);

        protected abstract void SetMinSize(Server resource, int width, int height);

        protected abstract void SetMaximized(Server resource);

        protected abstract void UnsetMaximized(Server resource);

        protected abstract void SetFullscreen(Server resource, WlOutput.Server? output);

        protected abstract void UnsetFullscreen(Server resource);

        protected abstract void SetMinimized(Server resource);

        void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
        {
            switch(arguments.Opcode)
            {
                case 0/* destroy */:
                {
                    this.Destroy((Server)arguments.Sender);
                    break;
                }
                case 1/* set_parent */:
                {
                    // Parent may be null, matching the nullable argument in the descriptor; null
                    // clears the parent.
                    this.SetParent((Server)arguments.Sender, arguments.GetServerResource<XdgToplevel.Server>(0));
                    break;
                }
                case 2/* set_title */:
                {
                    this.SetTitle((Server)arguments.Sender, arguments.GetString(0));
                    break;
                }
                case 3/* set_app_id */:
                {
                    this.SetAppId((Server)arguments.Sender, arguments.GetString(0));
                    break;
                }
                case 4/* show_window_menu */:
                {
                    this.ShowWindowMenu((Server)arguments.Sender, arguments.GetServerResource<WlSeat.Server>(0), arguments.GetUInt32(1), arguments.GetInt32(2), arguments.GetInt32(3));
                    break;
                }
                case 5/* move */:
                {
                    this.Move((Server)arguments.Sender, arguments.GetServerResource<WlSeat.Server>(0), arguments.GetUInt32(1));
                    break;
                }
                case 6/* resize */:
                {
                    // The raw uint is cast to the enum without validation, so handlers must check
                    // it themselves and may post invalid_resize_edge.
                    this.Resize((Server)arguments.Sender, arguments.GetServerResource<WlSeat.Server>(0), arguments.GetUInt32(1), (XdgToplevel.ResizeEdgeEnum)arguments.GetUInt32(2));
                    break;
                }
                case 7/* set_max_size */:
                {
                    this.SetMaxSize((Server)arguments.Sender, arguments.GetInt32(0), arguments.GetInt32(1));
                    break;
                }
                case 8/* set_min_size */:
                {
                    this.SetMinSize((Server)arguments.Sender, arguments.GetInt32(0), arguments.GetInt32(1));
                    break;
                }
                case 9/* set_maximized */:
                {
                    this.SetMaximized((Server)arguments.Sender);
                    break;
                }
                case 10/* unset_maximized */:
                {
                    this.UnsetMaximized((Server)arguments.Sender);
                    break;
                }
                case 11/* set_fullscreen */:
                {
                    // Output may be null, meaning the compositor chooses where to fullscreen.
                    this.SetFullscreen((Server)arguments.Sender, arguments.GetServerResource<WlOutput.Server>(0));
                    break;
                }
                case 12/* unset_fullscreen */:
                {
                    this.UnsetFullscreen((Server)arguments.Sender);
                    break;
                }
                case 13/* set_minimized */:
                {
                    this.SetMinimized((Server)arguments.Sender);
                    break;
                }
                // Unknown opcodes are dropped without reporting.
                default:
                {
                    break;
                }
            }
        }
    }
}
