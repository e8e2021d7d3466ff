using NWayland.Interop;
using NWayland.Protocols.Wayland;
using NWayland.Server;

namespace NWayland.Protocols.XdgShellUnstableV6 {
    // The 'zxdg_shell_v6' Wayland interface.
    // create desktop-style surfaces
    // 
    // xdg_shell allows clients to turn a wl_surface into a "real window"
    // which can be dragged, resized, stacked, and moved around by the
    // user.  Everything about this interface is suited towards general
    // desktop windows, including maximization, fullscreen, and transient
    // child windows.
    public sealed class ZxdgShellV6 : WlProxy, IWlProxyTypeDescriptorProvider {
        /// <summary>
        /// Binds the registry global with the given name; the version goes through unchanged, and
        /// the description below declares version 1.
        /// </summary>
        public static ZxdgShellV6 Bind(WlRegistry registry, uint name, uint version, Listener eventsListener = null, IWlTargetQueue dispatchOnQueue = null)
            => registry.Bind<ZxdgShellV6>(name, version, eventsListener, dispatchOnQueue);

        // Destroy this xdg_shell object.
        // 
        // Destroying a bound xdg_shell object while there are surfaces
        // still alive created by this xdg_shell object instance is illegal
        // and will result in a protocol error.
        // 
        // This request destroys the server-side object.
        public void Destroy() {
            // Opcode 0 must stay equal to the position of "destroy" in the ProxyType method list.
            // The builder is disposed when the method exits, even if Invoke throws.
            using var _msg = WaylandCallBuilder.Create(this, 0u);
            _msg.Invoke();
        }

        // Create a positioner object. A positioner object is used to position
        // surfaces relative to some parent surface. See the interface description
        // and xdg_surface.get_popup for details.
        public ZxdgPositionerV6 CreatePositioner(ZxdgPositionerV6.Listener eventsListener = null, IWlTargetQueue dispatchOnQueue = null) {
            // Opcode 1 is create_positioner. The new-id slot is added first because the
            // description lists the new_id as argument 0. InvokeNewId then returns the new
            // positioner proxy with the given listener and queue, and both may be left null.
            using var _msg = WaylandCallBuilder.Create(this, 1u);
            _msg.ArgNewId();
            return _msg.InvokeNewId<ZxdgPositionerV6>(eventsListener, dispatchOnQueue);
        }

        // This creates an xdg_surface for the given surface. While xdg_surface
        // itself is not a role, the corresponding surface may only be assigned
        // a role extending xdg_surface, such as xdg_toplevel or xdg_popup.
        // 
        // This creates an xdg_surface for the given surface. An xdg_surface is
        // used as basis to define a role to a given surface, such as xdg_toplevel
        // or xdg_popup. It also manages functionality shared between xdg_surface
        // based surface roles.
        // 
        // See the documentation of xdg_surface for more details about what an
        // xdg_surface is and how it is used.
        public ZxdgSurfaceV6 GetXdgSurface(WlSurface surface, ZxdgSurfaceV6.Listener eventsListener = null, IWlTargetQueue dispatchOnQueue = null) {
            // Arguments must be added in the order the description gives: the new-id slot first,
            // then the surface. Swapping them would send the surface where the server reads the
            // new id.
            using var _msg = WaylandCallBuilder.Create(this, 2u);
            _msg.ArgNewId();
            _msg.Arg(surface);
            return _msg.InvokeNewId<ZxdgSurfaceV6>(eventsListener, dispatchOnQueue);
        }

        // A client must respond to a ping event with a pong request or
        // the client may be deemed unresponsive. See xdg_shell.ping.
        // 
        // A client must respond to a ping event with a pong request or
        // the client may be deemed unresponsive. See ping.
        public void Pong(uint serial) {
            // Opcode 3 is pong. Pass back the exact serial from Listener.Ping; any value,
            // including 0, is sent as is, with no check here.
            using var _msg = WaylandCallBuilder.Create(this, 3u);
            _msg.Arg(serial);
            _msg.Invoke();
        }

        /// <summary>
        /// Instances are made only by the factory lambda registered in ProxyType, which Bind and
        /// Import reach.
        /// </summary>
        private ZxdgShellV6(WlProxyCreationContext context)
            : base(context) { }
        public static ZxdgShellV6 Import(WlDisplay display, IWlTargetQueue queue, nint handle, bool ownsHandle, IWlEventsListener listener) => (ZxdgShellV6)WlProxy.Import(ProxyType, display, queue, handle, ownsHandle, listener);

        /// <summary>
        /// The order of the AddMethod calls fixes request opcodes 0 to 3, used by the calls above
        /// and by ServerListener. The single AddEvent gives ping opcode 0. Error codes here must
        /// equal the ErrorEnum values, since PostError casts the enum straight to uint.
        /// </summary>
        public static WlProxyTypeDescriptor ProxyType { get; } = new WlProxyTypeDescriptor(
            WlInterfaceDescription.Create("zxdg_shell_v6", 1)
                .AddMethod(
                    WlMessageDescription.Create("destroy")
                        .IsDestructor()
                        .Build()
                )
                .AddMethod(
                    WlMessageDescription.Create("create_positioner")
                        .Add(WlMessageArgumentDescription.NewId(ZxdgPositionerV6.ProxyType))
                        .Build()
                )
                .AddMethod(
                    WlMessageDescription.Create("get_xdg_surface")
                        .Add(WlMessageArgumentDescription.NewId(ZxdgSurfaceV6.ProxyType))
                        .Add(WlMessageArgumentDescription.Object(WlSurface.ProxyType))
                        .Build()
                )
                .AddMethod(
                    WlMessageDescription.Create("pong")
                        .Add(WlMessageArgumentDescription.UInt32)
                        .Build()
                )
                .AddEvent(
                    WlMessageDescription.Create("ping")
                        .Add(WlMessageArgumentDescription.UInt32)
                        .Build()
                )
                .AddError(0u, "role", "given wl_surface has another role")
                .AddError(1u, "defunct_surfaces", "xdg_shell was destroyed before children")
                .AddError(2u, "not_the_topmost_popup", "the client tried to map or destroy a non-topmost popup")
                .AddError(3u, "invalid_popup_parent", "the client specified an invalid popup parent surface")
                .AddError(4u, "invalid_surface_state", "the client provided an invalid surface state")
                .AddError(5u, "invalid_positioner", "the client provided an invalid positioner")
                .Build(),
            typeof(ZxdgShellV6),
            ctx => new ZxdgShellV6(ctx),
            false,
            typeof(Server), ctx => new Server(ctx));

        /// <summary>
        /// Values mirror the codes registered with AddError; for example, InvalidPositioner is
        /// posted as 5.
        /// </summary>
        public enum ErrorEnum : int {
            Role = 0,
            DefunctSurfaces = 1,
            NotTheTopmostPopup = 2,
            InvalidPopupParent = 3,
            InvalidSurfaceState = 4,
            InvalidPositioner = 5,
        }
        // Events of the 'zxdg_shell_v6' Wayland interface.
        public abstract class Listener : IWlEventsListener {
            // Check if the client is alive.
            // 
            // The ping event asks the client if it's still alive. Pass the
            // serial specified in the event back to the compositor by sending
            // a "pong" request back with the specified serial. See xdg_shell.pong.
            // 
            // Compositors can use this to determine if the client is still
            // alive. It's unspecified what will happen if the client doesn't
            // respond to the ping request, or in what timeframe. Clients should
            // try to respond in a reasonable amount of time.
            // 
            // A compositor is free to ping in any way it wants, but a client must
            // always respond to any xdg_shell object it created.
            protected virtual void Ping(ZxdgShellV6 eventSender, uint serial) { }

            void IWlEventsListener.DispatchEvent(WlEventArgs arguments) {
                // Only opcode 0 (ping) exists, and its argument 0 is the serial; any other opcode
                // is ignored.
                switch(arguments.Opcode) {
                    case 0: Ping((ZxdgShellV6)arguments.Sender, arguments.GetUInt32(0)); break;
                }
            }

            protected Listener() { }

            // A sample client listener that relays received events to continuations.
            public sealed class Relay : Listener {
                // Check if the client is alive.
                // 
                // The ping event asks the client if it's still alive. Pass the
                // serial specified in the event back to the compositor by sending
                // a "pong" request back with the specified serial. See xdg_shell.pong.
                // 
                // Compositors can use this to determine if the client is still
                // alive. It's unspecified what will happen if the client doesn't
                // respond to the ping request, or in what timeframe. Clients should
                // try to respond in a reasonable amount of time.
                // 
                // A compositor is free to ping in any way it wants, but a client must
                // always respond to any xdg_shell object it created.
                public PingDelegate OnPing { get; init; }
                public delegate void PingDelegate(ZxdgShellV6 eventSender, uint serial);
                /// <summary>
                /// With OnPing unset, the ping is dropped and no pong is sent, so a Relay used
                /// without a handler never answers the compositor.
                /// </summary>
                protected override void Ping(ZxdgShellV6 eventSender, uint serial) => OnPing?.Invoke(eventSender, serial);
            }
        }

        // The server resource for the 'zxdg_shell_v6' interface.
        public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider {
            public static new WlProxyTypeDescriptor ProxyType => ZxdgShellV6.ProxyType;
            internal Server(WlResourceCreationContext context) : base(context) { }
            /// <summary>
            /// Casts the enum to its wire code, so ErrorEnum.Role goes out as 0. The signature
            /// accepts a null message.
            /// </summary>
            public void PostError(ZxdgShellV6.ErrorEnum code, string message = null) => base.PostError((uint)code, message);
            // Events that are available for servers to implement.

            // Check if the client is alive.
            // 
            // The ping event asks the client if it's still alive. Pass the
            // serial specified in the event back to the compositor by sending
            // a "pong" request back with the specified serial. See xdg_shell.pong.
            // 
            // Compositors can use this to determine if the client is still
            // alive. It's unspecified what will happen if the client doesn't
            // respond to the ping request, or in what timeframe. Clients should
            // try to respond in a reasonable amount of time.
            // 
            // A compositor is free to ping in any way it wants, but a client must
            // always respond to any xdg_shell object it created.
            public void Ping(uint serial) {
                // Event opcode 0 is ping, the only event in the description.
                using var _msg = WaylandCallBuilder.Create(this, 0u);
                _msg.Arg(serial);
                _msg.Invoke();
            }
        }

        // A skeleton 'server-side' listener for the 'zxdg_shell_v6' interface.
        // Note that when instances of this listener are active they don't hold on to
        // a strong reference to the `WlDisplay` instance that could keep it alive.
        // They will only work hold on to it when the corresponding server
        // proxy is constructed.
        public abstract class ServerListener : IWlEventsListener {
            protected abstract void Destroy(Server resource);
            protected abstract void CreatePositioner(Server resource, NewId<ZxdgPositionerV6.Server, ZxdgPositionerV6.ServerListener> id);
            protected abstract void GetXdgSurface(Server resource, NewId<ZxdgSurfaceV6.Server, ZxdgSurfaceV6.ServerListener> id, WlSurface.Server surface);
            protected abstract void Pong(Server resource, uint serial);

            /// <summary>
            /// Opcodes follow the AddMethod order in ProxyType; an opcode with no case is ignored,
            /// and no handler is called.
            /// </summary>
            void IWlEventsListener.DispatchEvent(WlEventArgs arguments) {
                switch(arguments.Opcode) {
                    case 0: Destroy((Server)arguments.Sender); break;
                    case 1: CreatePositioner((Server)arguments.Sender, arguments.GetServerNewId<ZxdgPositionerV6.Server, ZxdgPositionerV6.ServerListener>(0)); break;
                    // Argument 0 is the new id and argument 1 the surface, the same order the
                    // client writes them.
                    case 2: GetXdgSurface((Server)arguments.Sender, arguments.GetServerNewId<ZxdgSurfaceV6.Server, ZxdgSurfaceV6.ServerListener>(0), arguments.GetServerResource<WlSurface.Server>(1)); break;
                    case 3: Pong((Server)arguments.Sender, arguments.GetUInt32(0)); break;
                }
            }

            protected ServerListener() { }
        }
    }

    // The 'zxdg_positioner_v6' Wayland interface.
    // child surface positioner
    // 
    // The xdg_positioner provides a collection of rules for the placement of a
    // child surface relative to a parent surface. Rules can be defined to ensure
    // the child surface remains within the visible area's borders, and to
    // specify how the child surface changes its position, such as sliding along
    // an axis, or flipping around a rectangle. These positioner-created rules are
    // constrained by the requirement that a child surface must intersect with or
    // be at least partially adjacent to its parent surface.
    // 
    // See the various requests for details about possible rules.
    // 
    // At the time of the request, the compositor makes a copy of the rules
    // specified by the xdg_positioner. Thus, after the request is complete the
    // xdg_positioner object can be destroyed or reused; further changes to the
    // object will have no effect on previous usages.
    // 
    // For an xdg_positioner object to be considered complete, it must have a
    // non-zero size set by set_size, and a non-zero anchor rectangle set by
    // set_anchor_rect. Passing an incomplete xdg_positioner object when
    // positioning a surface raises an error.
    public sealed class ZxdgPositionerV6 : WlProxy, IWlProxyTypeDescriptorProvider {
        public static ZxdgPositionerV6 Bind(WlRegistry registry, uint name, uint version, Listener eventsListener = null, IWlTargetQueue dispatchOnQueue = null)
            => registry.Bind<ZxdgPositionerV6>(name, version, eventsListener, dispatchOnQueue);

        // Notify the compositor that the xdg_positioner will no longer be used.
        // 
        // This request destroys the server-side object.
        public void Destroy() {
            using var _msg = WaylandCallBuilder.Create(this, 0u);
            _msg.Invoke();
        }

        // Set the size of the surface that is to be positioned with the positioner
        // object. The size is in surface-local coordinates and corresponds to the
        // window geometry. See xdg_surface.set_window_geometry.
        // 
        // If a zero or negative size is set the invalid_input error is raised.
        public void SetSize(int width, int height) {
            // Opcode 1 is set_size. Both values go out as signed 32-bit integers, and this call
            // does not check them, so zero or negative sizes reach the server unchanged.
            using var _msg = WaylandCallBuilder.Create(this, 1u);
            _msg.Arg(width);
            _msg.Arg(height);
            _msg.Invoke();
        }

        // Specify the anchor rectangle within the parent surface that the child
        // surface will be placed relative to. The rectangle is relative to the
        // window geometry as defined by xdg_surface.set_window_geometry of the
        // parent surface. The rectangle must be at least 1x1 large.
        // 
        // If a zero or negative size is set the invalid_input error is raised.
        public void SetAnchorRect(int x, int y, int width, int height) {
            // Arguments go out as x, y, width, height, matching the four Int32 values
            // set_anchor_rect declares; reordering them would swap position and size on the
            // server.
            using var _msg = WaylandCallBuilder.Create(this, 2u);
            _msg.Arg(x);
            _msg.Arg(y);
            _msg.Arg(width);
            _msg.Arg(height);
            _msg.Invoke();
        }

        // Defines the anchor point for the anchor rectangle. The specified anchor
        // is used derive an anchor point that the child surface will be
        // positioned relative to. If a corner anchor is set (e.g. 'top_left' or
        // 'bottom_right'), the anchor point will be at the specified corner;
        // otherwise, the derived anchor point will be centered on the specified
        // edge, or in the center of the anchor rectangle if no edge is specified.
        public void SetAnchor(ZxdgPositionerV6.AnchorEnum anchor) {
            using var _msg = WaylandCallBuilder.Create(this, 3u);
            // The flags value is sent as a raw uint. A corner combines two edges: Top|Left is 1|4
            // = 5, and Bottom|Right is 2|8 = 10.
            _msg.Arg((uint)anchor);
            _msg.Invoke();
        }

        // Defines in what direction a surface should be positioned, relative to
        // the anchor point of the parent surface. If a corner gravity is
        // specified (e.g. 'bottom_right' or 'top_left'), then the child surface
        // will be placed towards the specified gravity; otherwise, the child
        // surface will be centered over the anchor point on any axis that had no
        // gravity specified.
        public void SetGravity(ZxdgPositionerV6.GravityEnum gravity) {
            using var _msg = WaylandCallBuilder.Create(this, 4u);
            // Sent as a raw uint with the same bit layout as AnchorEnum, so Bottom|Right is 2|8 =
            // 10.
            _msg.Arg((uint)gravity);
            _msg.Invoke();
        }

        // Specify how the window should be positioned if the originally intended
        // position caused the surface to be constrained, meaning at least
        // partially outside positioning boundaries set by the compositor. The
        // adjustment is set by constructing a bitmask describing the adjustment to
        // be made when the surface is constrained on that axis.
        // 
        // If no bit for one axis is set, the compositor will assume that the child
        // surface should not change its position on that axis when constrained.
        // 
        // If more than one bit for one axis is set, the order of how adjustments
        // are applied is specified in the corresponding adjustment descriptions.
        // 
        // The default adjustment is none.
        public void SetConstraintAdjustment(uint constraintAdjustment) {
            // Takes a plain uint rather than ConstraintAdjustmentEnum, so callers cast a
            // combination: (uint)(SlideX | FlipY) is 1|8 = 9. Bits outside the enum go through
            // unchanged.
            using var _msg = WaylandCallBuilder.Create(this, 5u);
            _msg.Arg(constraintAdjustment);
            _msg.Invoke();
        }

        // Specify the surface position offset relative to the position of the
        // anchor on the anchor rectangle and the anchor on the surface. For
        // example if the anchor of the anchor rectangle is at (x, y), the surface
        // has the gravity bottom|right, and the offset is (ox, oy), the calculated
        // surface position will be (x + ox, y + oy). The offset position of the
        // surface is the one used for constraint testing. See
        // set_constraint_adjustment.
        // 
        // An example use case is placing a popup menu on top of a user interface
        // element, while aligning the user interface element of the parent surface
        // with some user interface element placed somewhere in the popup surface.
        public void SetOffset(int x, int y) {
            // Opcode 6. Both values are signed; by the rule above, an anchor point of (100, 40)
            // with offset (-10, 5) gives a surface position of (90, 45).
            using var _msg = WaylandCallBuilder.Create(this, 6u);
            _msg.Arg(x);
            _msg.Arg(y);
            _msg.Invoke();
        }

        private ZxdgPositionerV6(WlProxyCreationContext context)
            : base(context) { }
        public static ZxdgPositionerV6 Import(WlDisplay display, IWlTargetQueue queue, nint handle, bool ownsHandle, IWlEventsListener listener) => (ZxdgPositionerV6)WlProxy.Import(ProxyType, display, queue, handle, ownsHandle, listener);

        /// <summary>
        /// The order of the AddMethod calls fixes request opcodes 0 to 6, shared by the calls above
        /// and ServerListener.DispatchEvent. Inserting a method shifts every later opcode.
        /// </summary>
        public static WlProxyTypeDescriptor ProxyType { get; } = new WlProxyTypeDescriptor(
            WlInterfaceDescription.Create("zxdg_positioner_v6", 1)
                .AddMethod(
                    WlMessageDescription.Create("destroy")
                        .IsDestructor()
                        .Build()
                )
                .AddMethod(
                    WlMessageDescription.Create("set_size")
                        .Add(WlMessageArgumentDescription.Int32)
                        .Add(WlMessageArgumentDescription.Int32)
                        .Build()
                )
                .AddMethod(
                    WlMessageDescription.Create("set_anchor_rect")
                        .Add(WlMessageArgumentDescription.Int32)
                        .Add(WlMessageArgumentDescription.Int32)
                        .Add(WlMessageArgumentDescription.Int32)
                        .Add(WlMessageArgumentDescription.Int32)
                        .Build()
                )
                .AddMethod(
                    WlMessageDescription.Create("set_anchor")
                        .Add(WlMessageArgumentDescription.UInt32)
                        .Build()
                )
                .AddMethod(
                    WlMessageDescription.Create("set_gravity")
                        .Add(WlMessageArgumentDescription.UInt32)
                        .Build()
                )
                .AddMethod(
                    WlMessageDescription.Create("set_constraint_adjustment")
                        .Add(WlMessageArgumentDescription.UInt32)
                        .Build()
                )
                .AddMethod(
                    WlMessageDescription.Create("set_offset")
                        .Add(WlMessageArgumentDescription.Int32)
                        .Add(WlMessageArgumentDescription.Int32)
                        .Build()
                )
                .AddError(0u, "invalid_input", "invalid input provided")
                .Build(),
            typeof(ZxdgPositionerV6),
            ctx => new ZxdgPositionerV6(ctx),
            false,
            typeof(Server), ctx => new Server(ctx));

        /// <summary>
        /// Top and Bottom take bits 0 and 1, Left and Right bits 2 and 3, so a corner is one
        /// vertical bit ORed with one horizontal bit.
        /// </summary>
        [System.Flags]
        public enum AnchorEnum : int {
            None = 0,
            Top = 1,
            Bottom = 2,
            Left = 4,
            Right = 8,
        }

        /// <summary>
        /// X-axis bits are SlideX 1, FlipX 4 and ResizeX 16; Y-axis bits are SlideY 2, FlipY 8 and
        /// ResizeY 32.
        /// </summary>
        [System.Flags]
        public enum ConstraintAdjustmentEnum : int {
            None = 0,
            SlideX = 1,
            SlideY = 2,
            FlipX = 4,
            FlipY = 8,
            ResizeX = 16,
            ResizeY = 32,
        }

        /// <summary>
        /// The value matches the code registered with AddError(0u, "invalid_input").
        /// </summary>
        public enum ErrorEnum : int {
            InvalidInput = 0,
        }

        /// <summary>
        /// Same bit layout as AnchorEnum, so the two can be compared bit by bit.
        /// </summary>
        [System.Flags]
        public enum GravityEnum : int {
            None = 0,
            Top = 1,
            Bottom = 2,
            Left = 4,
            Right = 8,
        }
        // Events of the 'zxdg_positioner_v6' Wayland interface.
        public abstract class Listener : IWlEventsListener {
            /// <summary>
            /// The interface declares no events, so incoming events are dropped.
            /// </summary>
            void IWlEventsListener.DispatchEvent(WlEventArgs arguments) { }
            protected Listener() { }

            // A sample client listener that relays received events to continuations.
            public sealed class Relay : Listener {

            }
        }

        // The server resource for the 'zxdg_positioner_v6' interface.
        public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider {
            public static new WlProxyTypeDescriptor ProxyType => ZxdgPositionerV6.ProxyType;
            internal Server(WlResourceCreationContext context) : base(context) { }
            /// <summary>
            /// InvalidInput is posted as code 0.
            /// </summary>
            public void PostError(ZxdgPositionerV6.ErrorEnum code, string message = null) => base.PostError((uint)code, message);
            // Events that are available for servers to implement.

        }

        // A skeleton 'server-side' listener for the 'zxdg_positioner_v6' interface.
        // Note that when instances of this listener are active they don't hold on to
        // a strong reference to the `WlDisplay` instance that could keep it alive.
        // They will only work hold on to it when the corresponding server
        // proxy is constructed.
        public abstract class ServerListener : IWlEventsListener {
            protected abstract void Destroy(Server resource);
            protected abstract void SetSize(Server resource, int width, int height);
            protected abstract void SetAnchorRect(Server resource, int x, int y, int width, int height);
            protected abstract void SetAnchor(Server resource, ZxdgPositionerV6.AnchorEnum anchor);
            protected abstract void SetGravity(Server resource, ZxdgPositionerV6.GravityEnum gravity);
            /// <summary>
            /// Receives the raw uint, not ConstraintAdjustmentEnum, so the handler must mask the
            /// bits itself.
            /// </summary>
            protected abstract void SetConstraintAdjustment(Server resource, uint constraintAdjustment);
            protected abstract void SetOffset(Server resource, int x, int y);

            void IWlEventsListener.DispatchEvent(WlEventArgs arguments) {
                switch(arguments.Opcode) {
                    case 0: Destroy((Server)arguments.Sender); break;
                    case 1: SetSize((Server)arguments.Sender, arguments.GetInt32(0), arguments.GetInt32(1)); break;
                    case 2: SetAnchorRect((Server)arguments.Sender, arguments.GetInt32(0), arguments.GetInt32(1), arguments.GetInt32(2), arguments.GetInt32(3)); break;
                    // The wire value is cast without a range check, so a handler may receive
                    // combinations such as Top|Bottom (3) or undefined bits, and must validate
                    // them.
                    case 3: SetAnchor((Server)arguments.Sender, (ZxdgPositionerV6.AnchorEnum)arguments.GetUInt32(0)); break;
                    // Same unchecked cast as set_anchor.
                    case 4: SetGravity((Server)arguments.Sender, (ZxdgPositionerV6.GravityEnum)arguments.GetUInt32(0)); break;
                    case 5: SetConstraintAdjustment((Server)arguments.Sender, arguments.GetUInt32(0)); break;
                    case 6: SetOffset((Server)arguments.Sender, arguments.GetInt32(0), arguments.GetInt32(1)); break;
                }
            }

            protected ServerListener() { }
        }
    }
}
