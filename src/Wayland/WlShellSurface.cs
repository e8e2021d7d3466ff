/*
 * Drives one shell surface on both sides of a Wayland connection. Client code calls the
 * WlShellSurface request methods, such as pong, move, resize and setting a toplevel, transient,
 * fullscreen, popup or maximized role. Each method packs its arguments with a WaylandCallBuilder
 * under a fixed opcode. Events arriving at the client (ping, configure, popup_done) reach a
 * Listener through DispatchEvent, which decodes them by opcode. On the server the flow is
 * reversed: Server sends those three events, and a ServerListener decodes the ten requests into
 * abstract handlers. Every opcode and argument position used here matches the message order in
 * ProxyType, which both sides share.
 */
using JetBrains.Annotations;
using System;
using NWayland.Interop;
using NWayland.Server;

// NOLINTBEGIN
namespace NWayland.Protocols.Wayland
{
[UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
[NWayland.Interop.ProtocolName("wl_shell_surface")]
public sealed class WlShellSurface : WlProxy, IWlProxyTypeDescriptorProvider
{
    [NotNull]
    public static WlShellSurface Bind(WlRegistry registry, uint name, uint version, Listener eventsListener = null, IWlTargetQueue dispatchOnQueue = null)
    {
        return registry.Bind<WlShellSurface>(name, version, eventsListener, dispatchOnQueue);
    }

    public void Pong(uint serial)
    {
        // Each request method passes its position in ProxyType's method list as the opcode: pong
        // is 0 and set_class is 9. Its Arg calls must follow the argument order declared there.
        using var __wlBuilder = NWayland.Interop.WaylandCallBuilder.Create(this, 0);
        __wlBuilder.Arg(serial);
        __wlBuilder.Invoke();
    }

    public void Move(WlSeat seat, uint serial)
    {
        using var __wlBuilder = NWayland.Interop.WaylandCallBuilder.Create(this, 1);
        __wlBuilder.Arg(seat);
        __wlBuilder.Arg(serial);
        __wlBuilder.Invoke();
    }

    public void Resize(WlSeat seat, uint serial, ResizeEnum edges)
    {
        using var __wlBuilder = NWayland.Interop.WaylandCallBuilder.Create(this, 2);
        __wlBuilder.Arg(seat);
        __wlBuilder.Arg(serial);
        // The flags are sent as their raw bits. For example, TopLeft goes on the wire as 5.
        __wlBuilder.Arg((uint)edges);
        __wlBuilder.Invoke();
    }

    public void SetToplevel()
    {
        using var __wlBuilder = NWayland.Interop.WaylandCallBuilder.Create(this, 3);
        __wlBuilder.Invoke();
    }

    public void SetTransient(WlSurface parent, int x, int y, TransientEnum flags)
    {
        using var __wlBuilder = NWayland.Interop.WaylandCallBuilder.Create(this, 4);
        __wlBuilder.Arg(parent);
        __wlBuilder.Arg(x);
        __wlBuilder.Arg(y);
        // The flags travel as a uint. Inactive is the only named bit.
        __wlBuilder.Arg((uint)flags);
        __wlBuilder.Invoke();
    }

    public void SetFullscreen(FullscreenMethodEnum method, uint framerate, WlOutput output)
    {
        using var __wlBuilder = NWayland.Interop.WaylandCallBuilder.Create(this, 5);
        __wlBuilder.Arg((uint)method);
        __wlBuilder.Arg(framerate);
        // output is declared nullable in ProxyType. A null WlOutput is therefore a valid argument
        // here and in SetMaximized, unlike the seat and surface objects in the other requests.
        __wlBuilder.Arg(output);
        __wlBuilder.Invoke();
    }

    public void SetPopup(WlSeat seat, uint serial, WlSurface parent, int x, int y, TransientEnum flags)
    {
        using var __wlBuilder = NWayland.Interop.WaylandCallBuilder.Create(this, 6);
        __wlBuilder.Arg(seat);
        __wlBuilder.Arg(serial);
        __wlBuilder.Arg(parent);
        __wlBuilder.Arg(x);
        __wlBuilder.Arg(y);
        __wlBuilder.Arg((uint)flags);
        __wlBuilder.Invoke();
    }

    public void SetMaximized(WlOutput output)
    {
        using var __wlBuilder = NWayland.Interop.WaylandCallBuilder.Create(this, 7);
        __wlBuilder.Arg(output);
        __wlBuilder.Invoke();
    }

    public void SetTitle(string title)
    {
        using var __wlBuilder = NWayland.Interop.WaylandCallBuilder.Create(this, 8);
        __wlBuilder.Arg(title);
        __wlBuilder.Invoke();
    }

    public void SetClass(string @class)
    {
        using var __wlBuilder = NWayland.Interop.WaylandCallBuilder.Create(this, 9);
        __wlBuilder.Arg(@class);
        __wlBuilder.Invoke();
    }


    private WlShellSurface([NotNull] WlProxyCreationContext context)
        : base(context)
    {
        // Empty
    }

    [NotNull]
    public static new WlShellSurface Import(
        [NotNull] WlDisplay display,
        IWlTargetQueue queue,
        nint handle,
        bool ownsHandle,
        IWlEventsListener listener)
    {
        return (WlShellSurface)Import(ProxyType, display, queue, handle, ownsHandle, listener);
    }

    /// <summary>
    /// Requests and events are numbered separately, each starting at 0 in the order listed. That
    /// gives pong through set_class as 0 to 9, and ping, configure and popup_done as 0 to 2.
    /// Reordering any entry changes the opcodes that the request methods, Server and both
    /// DispatchEvent switches depend on.
    /// </summary>
    [NotNull]
    public static WlProxyTypeDescriptor ProxyType { get; } = new WlProxyTypeDescriptor(
        WlInterfaceDescription
            .Create("wl_shell_surface", 1)
            .AddMethod(WlMessageDescription
                .Create("pong")
                .Add(WlMessageArgumentDescription.UInt32)
                .Build()
            )
            .AddMethod(WlMessageDescription
                .Create("move")
                .Add(WlMessageArgumentDescription.Object(WlSeat.ProxyType))
                .Add(WlMessageArgumentDescription.UInt32)
                .Build()
            )
            .AddMethod(WlMessageDescription
                .Create("resize")
                .Add(WlMessageArgumentDescription.Object(WlSeat.ProxyType))
                .Add(WlMessageArgumentDescription.UInt32)
                .Add(WlMessageArgumentDescription.UInt32)
                .Build()
            )
            .AddMethod(WlMessageDescription
                .Create("set_toplevel")
                .Build()
            )
            .AddMethod(WlMessageDescription
                .Create("set_transient")
                .Add(WlMessageArgumentDescription.Object(WlSurface.ProxyType))
                .Add(WlMessageArgumentDescription.Int32)
                .Add(WlMessageArgumentDescription.Int32)
                .Add(WlMessageArgumentDescription.UInt32)
                .Build()
            )
            .AddMethod(WlMessageDescription
                .Create("set_fullscreen")
                .Add(WlMessageArgumentDescription.UInt32)
                .Add(WlMessageArgumentDescription.UInt32)
                .Add(WlMessageArgumentDescription.Object(WlOutput.ProxyType).AsNullable())
                .Build()
            )
            .AddMethod(WlMessageDescription
                .Create("set_popup")
                .Add(WlMessageArgumentDescription.Object(WlSeat.ProxyType))
                .Add(WlMessageArgumentDescription.UInt32)
                .Add(WlMessageArgumentDescription.Object(WlSurface.ProxyType))
                .Add(WlMessageArgumentDescription.Int32)
                .Add(WlMessageArgumentDescription.Int32)
                .Add(WlMessageArgumentDescription.UInt32)
                .Build()
            )
            .AddMethod(WlMessageDescription
                .Create("set_maximized")
                .Add(WlMessageArgumentDescription.Object(WlOutput.ProxyType).AsNullable())
                .Build()
            )
            .AddMethod(WlMessageDescription
                .Create("set_title")
                .Add(WlMessageArgumentDescription.String)
                .Build()
            )
            .AddMethod(WlMessageDescription
                .Create("set_class")
                .Add(WlMessageArgumentDescription.String)
                .Build()
            )
            .AddEvent(WlMessageDescription
                .Create("ping")
                .Add(WlMessageArgumentDescription.UInt32)
                .Build()
            )
            .AddEvent(WlMessageDescription
                .Create("configure")
                .Add(WlMessageArgumentDescription.UInt32)
                .Add(WlMessageArgumentDescription.Int32)
                .Add(WlMessageArgumentDescription.Int32)
                .Build()
            )
            .AddEvent(WlMessageDescription
                .Create("popup_done")
                .Build()
            )
            .Build(),
        type: typeof(WlShellSurface),
        factory: ctx => new WlShellSurface(ctx),
        false,
        typeof(Server),
        ctx => new Server(ctx)
    );

    /// <summary>
    /// The corner values are unions of edge bits: TopLeft 5 is Top 1 | Left 4, and BottomRight 10
    /// is Bottom 2 | Right 8. Because of that, HasFlag(Top) is true for TopLeft and TopRight.
    /// </summary>
    [Flags]
    public enum ResizeEnum
    {
        None = 0,
        Top = 1,
        Bottom = 2,
        Left = 4,
        TopLeft = 5,
        BottomLeft = 6,
        Right = 8,
        TopRight = 9,
        BottomRight = 10
    }

    public enum FullscreenMethodEnum
    {
        Default = 0,
        Scale = 1,
        Driver = 2,
        Fill = 3
    }

    /// <summary>
    /// The only named bit is Inactive (1). A value of 0 means none of the named bits is set.
    /// </summary>
    [Flags]
    public enum TransientEnum
    {
        Inactive = 1
    }

    /// <summary>
    /// Every event handler is a virtual no-op, so a subclass overrides only the events it cares
    /// about and the rest are silently dropped.
    /// </summary>
    public abstract class Listener : IWlEventsListener
    {
        protected virtual void Ping(WlShellSurface eventSender, uint serial)
        {
            // Empty
        }

        protected virtual void Configure(WlShellSurface eventSender, ResizeEnum edges, int width, int height)
        {
            // Empty
        }

        protected virtual void PopupDone(WlShellSurface eventSender)
        {
            // Empty
        }

        void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
        {
            // Event opcodes follow ProxyType's event list. An opcode outside 0 to 2 matches no
            // case and is ignored without error.
            switch (arguments.Opcode)
            {
            case 0:
                Ping(
                    (WlShellSurface)arguments.Sender,
                    arguments.GetUInt32(0));
                break;
            case 1:
                // The edges uint is cast straight to ResizeEnum without a range check, so bits
                // outside the named values reach Configure unchanged.
                Configure(
                    (WlShellSurface)arguments.Sender,
                    (ResizeEnum)arguments.GetUInt32(0),
                    arguments.GetInt32(1),
                    arguments.GetInt32(2));
                break;
            case 2:
                PopupDone(
                    (WlShellSurface)arguments.Sender);
                break;
            }
        }

        /// <summary>
        /// Lets callers handle events with init-only delegates instead of a subclass. Set them in
        /// an object initializer, for example new Relay { OnPing = ... }. They cannot be reassigned
        /// afterwards.
        /// </summary>
        public sealed class Relay :
            Listener
        {
            public delegate void PingDelegate(
                WlShellSurface eventSender,
                uint serial);

            /// <param name="edges">
            /// how the surface was resized
            /// </param>
            /// <param name="width">
            /// new width of the surface
            /// </param>
            /// <param name="height">
            /// new height of the surface
            /// </param>
            public delegate void ConfigureDelegate(
                WlShellSurface eventSender,
                ResizeEnum edges,
                int width,
                int height);
            public delegate void PopupDoneDelegate(
                WlShellSurface eventSender);

            public PingDelegate OnPing { get; init; }

            public ConfigureDelegate OnConfigure { get; init; }

            protected override void Ping(WlShellSurface eventSender, uint serial)
            {
                // An unset delegate makes the event a no-op, the same as the base Listener.
                OnPing?.Invoke(eventSender, serial);
            }

            protected override void Configure(WlShellSurface eventSender, ResizeEnum edges, int width, int height)
            {
                OnConfigure?.Invoke(eventSender, edges, width, height);
            }

            protected override void PopupDone(WlShellSurface eventSender)
            {
                OnPopupDone?.Invoke(eventSender);
            }

            public PopupDoneDelegate OnPopupDone { get; init; }
        }
    }

    /// <summary>
    /// Server-side resource for one shell surface. It sends the three events using the same opcodes
    /// that the client Listener decodes: ping 0, configure 1 and popup_done 2.
    /// </summary>
    [UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
    [NWayland.Interop.ProtocolName("wl_shell_surface")]
    public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider
    {
        [NotNull]
        public new static WlProxyTypeDescriptor ProxyType => WlShellSurface.ProxyType;

        internal Server([NotNull] WlResourceCreationContext context)
            : base(context)
        {
        }

        public void Ping(uint serial)
        {
            using var __wlBuilder = NWayland.Interop.WaylandCallBuilder.Create(this, 0);
            __wlBuilder.Arg(serial);
            __wlBuilder.Invoke();
        }

        public void Configure(ResizeEnum edges, int width, int height)
        {
            using var __wlBuilder = NWayland.Interop.WaylandCallBuilder.Create(this, 1);
            // edges is sent as its raw bits, for example 10 for BottomRight, and the client's
            // Configure casts it back.
            __wlBuilder.Arg((uint)edges);
            __wlBuilder.Arg(width);
            __wlBuilder.Arg(height);
            __wlBuilder.Invoke();
        }

        public void PopupDone()
        {
            using var __wlBuilder = NWayland.Interop.WaylandCallBuilder.Create(this, 2);
            __wlBuilder.Invoke();
        }
    }

    /// <summary>
    /// A server implementation subclasses this and must implement all ten request handlers, since
    /// each one is abstract. DispatchEvent turns incoming requests into calls on these handlers,
    /// passing the Server resource that received the request as the first parameter.
    /// </summary>
    public abstract class ServerListener :
        IWlEventsListener
    {
        protected abstract void Pong(Server resource, uint serial);
        protected abstract void Move(Server resource, WlSeat.Server seat, uint serial);
        protected abstract void Resize(Server resource, WlSeat.Server seat, uint serial, ResizeEnum edges);
        protected abstract void SetToplevel(Server resource);
        protected abstract void SetTransient(Server resource, WlSurface.Server parent, int x, int y, TransientEnum flags);
        protected abstract void SetFullscreen(Server resource, FullscreenMethodEnum method, uint framerate, WlOutput.Server output);
        protected abstract void SetPopup(Server resource, WlSeat.Server seat, uint serial, WlSurface.Server parent, int x, int y, TransientEnum flags);
        protected abstract void SetMaximized(Server resource, WlOutput.Server output);
        protected abstract void SetTitle(Server resource, string title);
        protected abstract void SetClass(Server resource, string @class);

        protected ServerListener()
        {
        }

        void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
        {
            // Request opcodes follow ProxyType's method list. Argument indices count only the
            // request's own arguments, not the sender. Unknown opcodes are ignored.
            switch (arguments.Opcode)
            {
            case 0:
                Pong(
                    (Server)arguments.Sender,
                    arguments.GetUInt32(0));
                break;
            case 1:
                Move(
                    (Server)arguments.Sender,
                    arguments.GetServerResource<WlSeat.Server>(0),
                    arguments.GetUInt32(1));
                break;
            case 2:
                Resize(
                    (Server)arguments.Sender,
                    arguments.GetServerResource<WlSeat.Server>(0),
                    arguments.GetUInt32(1),
                    (ResizeEnum)arguments.GetUInt32(2));
                break;
            case 3:
                SetToplevel(
                    (Server)arguments.Sender);
                break;
            case 4:
                SetTransient(
                    (Server)arguments.Sender,
                    arguments.GetServerResource<WlSurface.Server>(0),
                    arguments.GetInt32(1),
                    arguments.GetInt32(2),
                    (TransientEnum)arguments.GetUInt32(3));
                break;
            case 5:
                // The method and flag values are cast from uint without checking them against the
                // named enum members. A handler may therefore see values such as 4 for
                // FullscreenMethodEnum.
                SetFullscreen(
                    (Server)arguments.Sender,
                    (FullscreenMethodEnum)arguments.GetUInt32(0),
                    arguments.GetUInt32(1),
                    arguments.GetServerResource<WlOutput.Server>(2));
                break;
            case 6:
                // set_popup has six arguments: seat 0, serial 1, parent 2, x 3, y 4 and flags 5,
                // matching the order SetPopup writes them on the client.
                SetPopup(
                    (Server)arguments.Sender,
                    arguments.GetServerResource<WlSeat.Server>(0),
                    arguments.GetUInt32(1),
                    arguments.GetServerResource<WlSurface.Server>(2),
                    arguments.GetInt32(3),
                    arguments.GetInt32(4),
                    (TransientEnum)arguments.GetUInt32(5));
                break;
            case 7:
                SetMaximized(
                    (Server)arguments.Sender,
                    arguments.GetServerResource<WlOutput.Server>(0));
                break;
            case 8:
                SetTitle(
                    (Server)arguments.Sender,
                    arguments.GetString(0));
                break;
            case 9:
                SetClass(
                    (Server)arguments.Sender,
                    arguments.GetString(0));
                break;
            }
        }
    }
}
}
// NOLINTEND
