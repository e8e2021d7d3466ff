/*
 * Defines the Wayland top-level window interface for both ends of a connection. A client drives
 * window state on a ZxdgToplevelV6 proxy through fourteen requests, covering title and parent
 * through move, resize, maximize, fullscreen and minimize. It learns new sizes and states, or a
 * close request, through a Listener. The compositor sends those two events from a Server resource
 * and handles each request in a ServerListener. Each request method and dispatch case uses the
 * opcode given by its message's position in ProxyType, so all three must change together.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using NWayland.Interop;
using NWayland.Protocols.Wayland;
using NWayland.Server;

namespace NWayland.Protocols.XdgShellUnstableV6
{
    #region ZxdgToplevelV6

    public sealed class ZxdgToplevelV6 : WlProxy, IWlProxyTypeDescriptorProvider
    {

        #region Binding

        public static ZxdgToplevelV6 Bind(WlRegistry registry, uint name, uint version, Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null) => registry.Bind<ZxdgToplevelV6>(name, version, eventsListener, dispatchOnQueue);

        #endregion

        #region Requests

        public void Destroy()
        {
            using var callBuilder = WaylandCallBuilder.Create(this, 0u);
            callBuilder.Invoke();
        }

        /// <summary>
        /// parent may be null because ProxyType marks this object argument as nullable.
        /// </summary>
        public void SetParent(ZxdgToplevelV6? parent)
        {
            using var callBuilder = WaylandCallBuilder.Create(this, 1u);
            callBuilder.Arg(parent);
            callBuilder.Invoke();
        }

        /// <summary>
        /// Sends the title as the single string argument; ServerListener reads it back with a
        /// null-forgiving GetString, so handlers receive it as non-null.
        /// </summary>
        public void SetTitle(string title)
        {
            using var callBuilder = WaylandCallBuilder.Create(this, 2u);
            callBuilder.Arg(title);
            callBuilder.Invoke();
        }

        public void SetAppId(string appId)
        {
            using var callBuilder = WaylandCallBuilder.Create(this, 3u);
            callBuilder.Arg(appId);
            callBuilder.Invoke();
        }

        /// <summary>
        /// The argument order (seat, serial, x, y) matches show_window_menu in ProxyType. x and y
        /// are signed, so negative offsets are encoded as given.
        /// </summary>
        public void ShowWindowMenu(WlSeat seat, uint serial, int x, int y)
        {
            using var callBuilder = WaylandCallBuilder.Create(this, 4u);
            callBuilder.Arg(seat);
            callBuilder.Arg(serial);
            callBuilder.Arg(x);
            callBuilder.Arg(y);
            callBuilder.Invoke();
        }

        public void Move(WlSeat seat, uint serial)
        {
            using var callBuilder = WaylandCallBuilder.Create(this, 5u);
            callBuilder.Arg(seat);
            callBuilder.Arg(serial);
            callBuilder.Invoke();
        }

        /// <summary>
        /// edges is sent as a raw uint rather than a ResizeEdgeEnum, so callers cast a flag value;
        /// for example, (uint)ResizeEdgeEnum.BottomRight sends 10.
        /// </summary>
        public void Resize(WlSeat seat, uint serial, uint edges)
        {
            using var callBuilder = WaylandCallBuilder.Create(this, 6u);
            callBuilder.Arg(seat);
            callBuilder.Arg(serial);
            callBuilder.Arg(edges);
            callBuilder.Invoke();
        }

        /// <summary>
        /// Width then height are sent as signed 32-bit values without validation; SetMinSize uses
        /// the same layout under opcode 8.
        /// </summary>
        public void SetMaxSize(int width, int height)
        {
            using var callBuilder = WaylandCallBuilder.Create(this, 7u);
            callBuilder.Arg(width);
            callBuilder.Arg(height);
            callBuilder.Invoke();
        }

        public void SetMinSize(int width, int height)
        {
            using var callBuilder = WaylandCallBuilder.Create(this, 8u);
            callBuilder.Arg(width);
            callBuilder.Arg(height);
            callBuilder.Invoke();
        }

        public void SetMaximized()
        {
            using var callBuilder = WaylandCallBuilder.Create(this, 9u);
            callBuilder.Invoke();
        }

        public void UnsetMaximized()
        {
            using var callBuilder = WaylandCallBuilder.Create(this, 10u);
            callBuilder.Invoke();
        }

        public void SetFullscreen(WlOutput output)
        {
            using var callBuilder = WaylandCallBuilder.Create(this, 11u);
            callBuilder.Arg(output);
            callBuilder.Invoke();
        }

        public void UnsetFullscreen()
        {
            using var callBuilder = WaylandCallBuilder.Create(this, 12u);
            callBuilder.Invoke();
        }

        public void SetMinimized()
        {
            using var callBuilder = WaylandCallBuilder.Create(this, 13u);
            callBuilder.Invoke();
        }

        #endregion

        private ZxdgToplevelV6(WlProxyCreationContext context) : base(context)
        {
        }

        public static ZxdgToplevelV6 Import(WlDisplay display, IWlTargetQueue queue, IntPtr handle, bool ownsHandle, IWlEventsListener listener) => (ZxdgToplevelV6) Import(ProxyType, display, queue, handle, ownsHandle, listener);

        /// <summary>
        /// Request opcodes run from 0 to 13 in AddMethod order, and events 0 and 1 in AddEvent
        /// order. The third configure argument is an array, which is why Listener and Server use
        /// ReadOnlySpan&lt;byte&gt;. No errors are declared, so Server has no PostError overload
        /// that takes an enum.
        /// </summary>
        public static WlProxyTypeDescriptor ProxyType { get; } = new WlProxyTypeDescriptor(
            WlInterfaceDescription.Create("zxdg_toplevel_v6", 1)
                .AddMethod(WlMessageDescription.Create("destroy")
                    .IsDestructor()
                    .Build()
                )
                .AddMethod(WlMessageDescription.Create("set_parent")

                    .Add(WlMessageArgumentDescription.Object(ProxyType)
                        .AsNullable()
                    )
                    .Build()
                )
                .AddMethod(WlMessageDescription.Create("set_title")

                    .Add(WlMessageArgumentDescription.String)
                    .Build()
                )
                .AddMethod(WlMessageDescription.Create("set_app_id")

                    .Add(WlMessageArgumentDescription.String)
                    .Build()
                )
                .AddMethod(WlMessageDescription.Create("show_window_menu")

                    .Add(WlMessageArgumentDescription.Object(WlSeat.ProxyType))
                    .Add(WlMessageArgumentDescription.UInt32)
                    .Add(WlMessageArgumentDescription.Int32)
                    .Add(WlMessageArgumentDescription.Int32)
                    .Build()
                )
                .AddMethod(WlMessageDescription.Create("move")

                    .Add(WlMessageArgumentDescription.Object(WlSeat.ProxyType))
                    .Add(WlMessageArgumentDescription.UInt32)
                    .Build()
                )
                .AddMethod(WlMessageDescription.Create("resize")

                    .Add(WlMessageArgumentDescription.Object(WlSeat.ProxyType))
                    .Add(WlMessageArgumentDescription.UInt32)
                    .Add(WlMessageArgumentDescription.UInt32)
                    .Build()
                )
                .AddMethod(WlMessageDescription.Create("set_max_size")

                    .Add(WlMessageArgumentDescription.Int32)
                    .Add(WlMessageArgumentDescription.Int32)
                    .Build()
                )
                .AddMethod(WlMessageDescription.Create("set_min_size")

                    .Add(WlMessageArgumentDescription.Int32)
                    .Add(WlMessageArgumentDescription.Int32)
                    .Build()
                )
                .AddMethod(WlMessageDescription.Create("set_maximized")
                    .Build()
                )
                .AddMethod(WlMessageDescription.Create("unset_maximized")
                    .Build()
                )
                .AddMethod(WlMessageDescription.Create("set_fullscreen")

                    .Add(WlMessageArgumentDescription.Object(WlOutput.ProxyType)
                        .AsNullable()
                    )
                    .Build()
                )
                .AddMethod(WlMessageDescription.Create("unset_fullscreen")
                    .Build()
                )
                .AddMethod(WlMessageDescription.Create("set_minimized")
                    .Build()
                )
                .AddEvent(WlMessageDescription.Create("configure")

                    .Add(WlMessageArgumentDescription.Int32)
                    .Add(WlMessageArgumentDescription.Int32)
                    .Add(WlMessageArgumentDescription.Array)
                    .Build()
                )
                .AddEvent(WlMessageDescription.Create("close")
                    .Build()
                )
                .Build(),
            typeof(ZxdgToplevelV6),
            ctx => new ZxdgToplevelV6(ctx),
            false,
            typeof(Server),
            ctx => new Server(ctx)
        );

        #region Enumerations

        /// <summary>
        /// Edges combine as bits: Top is 1, Bottom 2, Left 4 and Right 8. Corners are their OR, so
        /// TopLeft is 1 | 4 = 5 and BottomRight is 2 | 8 = 10.
        /// </summary>
        [Flags]
        public enum ResizeEdgeEnum : int
        {
            None = 0,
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
        /// Not marked Flags, so these are distinct codes, not bits. Resizing is 3, which equals
        /// Maximized | Fullscreen, so OR-ing values would make them ambiguous.
        /// </summary>
        public enum StateEnum : int
        {
            Maximized = 1,
            Fullscreen = 2,
            Resizing = 3,
            Activated = 4,
        }

        #endregion

        public abstract class Listener : IWlEventsListener
        {

            /// <summary>
            /// states is the raw byte content of the configure array and is not decoded into
            /// StateEnum here. ReadOnlySpan is a ref struct, so an override cannot keep it in a
            /// field; it must copy the data, for example with ToArray, to use it after returning.
            /// </summary>
            protected virtual void Configure(ZxdgToplevelV6 eventSender, int width, int height, ReadOnlySpan<byte> states)
            {
            }

            protected virtual void Close(ZxdgToplevelV6 eventSender)
            {
            }

            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                switch (arguments.Opcode)
                {
                    case 0u:
                        // Argument 2 is read as bytes through GetArray<byte>, and the span goes
                        // straight to Configure without conversion.
                        Configure((ZxdgToplevelV6) arguments.Sender, arguments.GetInt32(0), arguments.GetInt32(1), arguments.GetArray<byte>(2));
                        break;
                    case 1u:
                        Close((ZxdgToplevelV6) arguments.Sender);
                        break;
                    default:
                        break;
                }
            }

            /// <summary>
            /// The delegates are init-only, so handlers are fixed when the Relay is constructed; an
            /// unset delegate makes its event a no-op.
            /// </summary>
            public sealed class Relay : Listener
            {

                public delegate void ConfigureDelegate(ZxdgToplevelV6 eventSender, int width, int height, ReadOnlySpan<byte> states);
                public ConfigureDelegate? OnConfigure { get; init; }

                protected override void Configure(ZxdgToplevelV6 eventSender, int width, int height, ReadOnlySpan<byte> states) => OnConfigure?.Invoke(eventSender, width, height, states);
                public delegate void CloseDelegate(ZxdgToplevelV6 eventSender);
                public CloseDelegate? OnClose { get; init; }

                protected override void Close(ZxdgToplevelV6 eventSender) => OnClose?.Invoke(eventSender);
            }
        }

        public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider
        {

            public static new WlProxyTypeDescriptor ProxyType => ZxdgToplevelV6.ProxyType;

            internal Server(WlResourceCreationContext context) : base(context)
            {
            }

            /// <summary>
            /// Writes width, height and then states, matching the configure event layout. states is
            /// passed as raw bytes, so the caller must build the array's byte encoding itself.
            /// </summary>
            public void Configure(int width, int height, ReadOnlySpan<byte> states)
            {
                using var callBuilder = WaylandCallBuilder.Create(this, 0u);
                callBuilder.Arg(width);
                callBuilder.Arg(height);
                callBuilder.Arg(states);
                callBuilder.Invoke();
            }

            public void Close()
            {
                using var callBuilder = WaylandCallBuilder.Create(this, 1u);
                callBuilder.Invoke();
            }
        }

        /// <summary>
        /// Compositor code implements all fourteen abstract handlers; DispatchEvent decodes each
        /// request by opcode and casts Sender to this interface's Server.
        /// </summary>
        public abstract class ServerListener : IWlEventsListener
        {

            protected abstract void Destroy(Server resource);
            /// <summary>
            /// parent is the only nullable handler argument, because its dispatch case reads the
            /// resource without a null-forgiving operator.
            /// </summary>
            protected abstract void SetParent(Server resource, Server? parent);
            protected abstract void SetTitle(Server resource, string title);
            protected abstract void SetAppId(Server resource, string appId);
            protected abstract void ShowWindowMenu(Server resource, WlSeat.Server seat, uint serial, int x, int y);
            protected abstract void Move(Server resource, WlSeat.Server seat, uint serial);
            protected abstract void Resize(Server resource, WlSeat.Server seat, uint serial, uint edges);
            protected abstract void SetMaxSize(Server resource, int width, int height);
            protected abstract void SetMinSize(Server resource, int width, int height);
            protected abstract void SetMaximized(Server resource);
            protected abstract void UnsetMaximized(Server resource);
            protected abstract void SetFullscreen(Server resource, WlOutput.Server output);
            protected abstract void UnsetFullscreen(Server resource);
            protected abstract void SetMinimized(Server resource);

            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                switch (arguments.Opcode)
                {
                    case 0u:
                        Destroy((Server) arguments.Sender);
                        break;
                    case 1u:
                        SetParent((Server) arguments.Sender, arguments.GetServerResource<Server>(0));
                        break;
                    case 2u:
                        SetTitle((Server) arguments.Sender, arguments.GetString(0)!);
                        break;
                    case 3u:
                        SetAppId((Server) arguments.Sender, arguments.GetString(0)!);
                        break;
                    case 4u:
                        ShowWindowMenu((Server) arguments.Sender, arguments.GetServerResource<WlSeat.Server>(0)!, arguments.GetUInt32(1), arguments.GetInt32(2), arguments.GetInt32(3));
                        break;
                    case 5u:
                        Move((Server) arguments.Sender, arguments.GetServerResource<WlSeat.Server>(0)!, arguments.GetUInt32(1));
                        break;
                    case 6u:
                        // edges arrives as a plain uint; cast it to ResizeEdgeEnum to compare. For
                        // example, 9 is Top | Right, which is TopRight.
                        Resize((Server) arguments.Sender, arguments.GetServerResource<WlSeat.Server>(0)!, arguments.GetUInt32(1), arguments.GetUInt32(2));
                        break;
                    case 7u:
                        SetMaxSize((Server) arguments.Sender, arguments.GetInt32(0), arguments.GetInt32(1));
                        break;
                    case 8u:
                        SetMinSize((Server) arguments.Sender, arguments.GetInt32(0), arguments.GetInt32(1));
                        break;
                    case 9u:
                        SetMaximized((Server) arguments.Sender);
                        break;
                    case 10u:
                        UnsetMaximized((Server) arguments.Sender);
                        break;
                    case 11u:
                        SetFullscreen((Server) arguments.Sender, arguments.GetServerResource<WlOutput.Server>(0)!);
                        break;
                    case 12u:
                        UnsetFullscreen((Server) arguments.Sender);
                        break;
                    case 13u:
                        SetMinimized((Server) arguments.Sender);
                        break;
                    // Opcodes outside 0 to 13 fall through without calling any handler.
                    default:
                        break;
                }
            }
        }
    }

    #endregion
}
