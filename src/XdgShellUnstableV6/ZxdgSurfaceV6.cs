/*
 * Defines the Wayland surface interface for both client and compositor, including the requests
 * that create toplevel and popup objects. Client code sends five requests on a ZxdgSurfaceV6 proxy
 * and receives configure serials through a Listener. Compositor code sends configure from a Server
 * resource and handles the requests in a ServerListener. GetToplevel and GetPopup are the two
 * requests that create new objects, so ProxyType refers to the ZxdgToplevelV6 and ZxdgPopupV6
 * descriptors for their new_id arguments. Opcode numbers in the call builders and dispatch
 * switches follow the message order in ProxyType.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using NWayland.Interop;
using NWayland.Protocols.Wayland;
using NWayland.Server;

namespace NWayland.Protocols.XdgShellUnstableV6
{
    #region ZxdgSurfaceV6

    public sealed class ZxdgSurfaceV6 : WlProxy, IWlProxyTypeDescriptorProvider
    {

        #region Binding

        public static ZxdgSurfaceV6 Bind(WlRegistry registry, uint name, uint version, Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null) => registry.Bind<ZxdgSurfaceV6>(name, version, eventsListener, dispatchOnQueue);

        #endregion

        #region Requests

        public void Destroy()
        {
            using var callBuilder = WaylandCallBuilder.Create(this, 0u);
            callBuilder.Invoke();
        }

        /// <summary>
        /// Reserves the new_id slot before sending. InvokeNewId then creates the ZxdgToplevelV6
        /// proxy from this same request, hands it the optional listener and queue, and returns it.
        /// </summary>
        public ZxdgToplevelV6 GetToplevel(ZxdgToplevelV6.Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null)
        {
            using var callBuilder = WaylandCallBuilder.Create(this, 1u);
            callBuilder.ArgNewId();
            return callBuilder.InvokeNewId<ZxdgToplevelV6>(eventsListener, dispatchOnQueue);
        }

        /// <summary>
        /// The new_id must come first, then parent, then positioner, because get_popup declares
        /// them in that order; the returned ZxdgPopupV6 gets the listener and queue passed here.
        /// </summary>
        public ZxdgPopupV6 GetPopup(ZxdgSurfaceV6 parent, ZxdgPositionerV6 positioner, ZxdgPopupV6.Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null)
        {
            using var callBuilder = WaylandCallBuilder.Create(this, 2u);
            callBuilder.ArgNewId();
            callBuilder.Arg(parent);
            callBuilder.Arg(positioner);
            return callBuilder.InvokeNewId<ZxdgPopupV6>(eventsListener, dispatchOnQueue);
        }

        /// <summary>
        /// Sends the four int32 values unchanged. Nothing checks their range here, so zero or
        /// negative sizes reach the compositor as given.
        /// </summary>
        public void SetWindowGeometry(int x, int y, int width, int height)
        {
            using var callBuilder = WaylandCallBuilder.Create(this, 3u);
            callBuilder.Arg(x);
            callBuilder.Arg(y);
            callBuilder.Arg(width);
            callBuilder.Arg(height);
            callBuilder.Invoke();
        }

        /// <summary>
        /// Pairs with the configure event: Listener.Configure receives a uint32 serial, and this
        /// request sends a serial back as opcode 4.
        /// </summary>
        public void AckConfigure(uint serial)
        {
            using var callBuilder = WaylandCallBuilder.Create(this, 4u);
            callBuilder.Arg(serial);
            callBuilder.Invoke();
        }

        #endregion

        private ZxdgSurfaceV6(WlProxyCreationContext context) : base(context)
        {
        }

        public static ZxdgSurfaceV6 Import(WlDisplay display, IWlTargetQueue queue, IntPtr handle, bool ownsHandle, IWlEventsListener listener) => (ZxdgSurfaceV6) Import(ProxyType, display, queue, handle, ownsHandle, listener);

        /// <summary>
        /// Request opcodes 0 to 4 follow the AddMethod order, and configure is the only event.
        /// Error codes start at 1; nothing is declared for 0.
        /// </summary>
        public static WlProxyTypeDescriptor ProxyType { get; } = new WlProxyTypeDescriptor(
            WlInterfaceDescription.Create("zxdg_surface_v6", 1)
                .AddMethod(WlMessageDescription.Create("destroy")
                    .IsDestructor()
                    .Build()
                )
                .AddMethod(WlMessageDescription.Create("get_toplevel")

                    .Add(WlMessageArgumentDescription.NewId(ZxdgToplevelV6.ProxyType))
                    .Build()
                )
                .AddMethod(WlMessageDescription.Create("get_popup")

                    .Add(WlMessageArgumentDescription.NewId(ZxdgPopupV6.ProxyType))
                    .Add(WlMessageArgumentDescription.Object(ProxyType))
                    .Add(WlMessageArgumentDescription.Object(ZxdgPositionerV6.ProxyType))
                    .Build()
                )
                .AddMethod(WlMessageDescription.Create("set_window_geometry")

                    .Add(WlMessageArgumentDescription.Int32)
                    .Add(WlMessageArgumentDescription.Int32)
                    .Add(WlMessageArgumentDescription.Int32)
                    .Add(WlMessageArgumentDescription.Int32)
                    .Build()
                )
                .AddMethod(WlMessageDescription.Create("ack_configure")

                    .Add(WlMessageArgumentDescription.UInt32)
                    .Build()
                )
                .AddEvent(WlMessageDescription.Create("configure")

                    .Add(WlMessageArgumentDescription.UInt32)
                    .Build()
                )
                .AddError(1u, "not_constructed", null)
                .AddError(2u, "already_constructed", null)
                .AddError(3u, "unconfigured_buffer", null)
                .Build(),
            typeof(ZxdgSurfaceV6),
            ctx => new ZxdgSurfaceV6(ctx),
            false,
            typeof(Server),
            ctx => new Server(ctx)
        );

        #region Enumerations

        /// <summary>
        /// The values match the AddError codes in ProxyType, so Server.PostError can cast them
        /// straight to uint.
        /// </summary>
        public enum ErrorEnum : int
        {
            NotConstructed = 1,
            AlreadyConstructed = 2,
            UnconfiguredBuffer = 3,
        }

        #endregion

        public abstract class Listener : IWlEventsListener
        {

            protected virtual void Configure(ZxdgSurfaceV6 eventSender, uint serial)
            {
            }

            /// <summary>
            /// Only opcode 0 is handled, and its single uint32 argument becomes the serial; any
            /// other opcode is ignored.
            /// </summary>
            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                switch (arguments.Opcode)
                {
                    case 0u:
                        Configure((ZxdgSurfaceV6) arguments.Sender, arguments.GetUInt32(0));
                        break;
                    default:
                        break;
                }
            }

            public sealed class Relay : Listener
            {

                public delegate void ConfigureDelegate(ZxdgSurfaceV6 eventSender, uint serial);
                public ConfigureDelegate? OnConfigure { get; init; }

                protected override void Configure(ZxdgSurfaceV6 eventSender, uint serial) => OnConfigure?.Invoke(eventSender, serial);
            }
        }

        /// <summary>
        /// Compositor-side resource for a client's surface object. It can send configure and post
        /// the protocol errors listed in ErrorEnum.
        /// </summary>
        public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider
        {

            public static new WlProxyTypeDescriptor ProxyType => ZxdgSurfaceV6.ProxyType;

            internal Server(WlResourceCreationContext context) : base(context)
            {
            }

            public void PostError(ErrorEnum code, string? message = null) => base.PostError((uint) code, message);

            /// <summary>
            /// Emits event opcode 0 with the serial; the matching AckConfigure request arrives in
            /// ServerListener with whatever serial the client sends back.
            /// </summary>
            public void Configure(uint serial)
            {
                using var callBuilder = WaylandCallBuilder.Create(this, 0u);
                callBuilder.Arg(serial);
                callBuilder.Invoke();
            }
        }

        public abstract class ServerListener : IWlEventsListener
        {

            protected abstract void Destroy(Server resource);
            /// <summary>
            /// Receives an unbound NewId typed with the toplevel's Server and ServerListener,
            /// rather than a finished resource.
            /// </summary>
            protected abstract void GetToplevel(Server resource, NewId<ZxdgToplevelV6.Server, ZxdgToplevelV6.ServerListener> id);
            protected abstract void GetPopup(Server resource, NewId<ZxdgPopupV6.Server, ZxdgPopupV6.ServerListener> id, Server parent, ZxdgPositionerV6.Server positioner);
            protected abstract void SetWindowGeometry(Server resource, int x, int y, int width, int height);
            protected abstract void AckConfigure(Server resource, uint serial);

            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                switch (arguments.Opcode)
                {
                    case 0u:
                        Destroy((Server) arguments.Sender);
                        break;
                    case 1u:
                        GetToplevel((Server) arguments.Sender, arguments.GetServerNewId<ZxdgToplevelV6.Server, ZxdgToplevelV6.ServerListener>(0));
                        break;
                    case 2u:
                        // Argument 0 is the new popup id, 1 is the parent surface and 2 is the
                        // positioner. Both object arguments are null-forgiven, so handlers receive
                        // them as non-null.
                        GetPopup((Server) arguments.Sender, arguments.GetServerNewId<ZxdgPopupV6.Server, ZxdgPopupV6.ServerListener>(0), arguments.GetServerResource<Server>(1)!, arguments.GetServerResource<ZxdgPositionerV6.Server>(2)!);
                        break;
                    case 3u:
                        SetWindowGeometry((Server) arguments.Sender, arguments.GetInt32(0), arguments.GetInt32(1), arguments.GetInt32(2), arguments.GetInt32(3));
                        break;
                    case 4u:
                        AckConfigure((Server) arguments.Sender, arguments.GetUInt32(0));
                        break;
                    default:
                        break;
                }
            }
        }
    }

    #endregion
}
