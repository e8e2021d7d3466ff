/*
 * Defines the Wayland popup interface for both ends of a connection. Client code sends grab and
 * destroy on a ZxdgPopupV6 proxy and receives configure and popup_done through a Listener.
 * Compositor code sends those two events from a Server resource and handles the two requests in a
 * ServerListener. The shared ProxyType descriptor sets each opcode's argument types and order, so
 * the numbers in the call builders and dispatch switches must stay in step with it.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using NWayland.Interop;
using NWayland.Protocols.Wayland;
using NWayland.Server;

namespace NWayland.Protocols.XdgShellUnstableV6
{
    #region ZxdgPopupV6

    public sealed class ZxdgPopupV6 : WlProxy, IWlProxyTypeDescriptorProvider
    {

        #region Binding

        public static ZxdgPopupV6 Bind(WlRegistry registry, uint name, uint version, Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null) => registry.Bind<ZxdgPopupV6>(name, version, eventsListener, dispatchOnQueue);

        #endregion

        #region Requests

        /// <summary>
        /// Sends opcode 0, which ProxyType marks as the destructor, with no arguments; the using
        /// declaration disposes the builder after Invoke returns or throws.
        /// </summary>
        public void Destroy()
        {
            using var callBuilder = WaylandCallBuilder.Create(this, 0u);
            callBuilder.Invoke();
        }

        /// <summary>
        /// Arguments are appended in the order ProxyType declares for grab: seat object first, then
        /// the 32-bit serial. Swapping the Arg calls would encode the message wrongly.
        /// </summary>
        public void Grab(WlSeat seat, uint serial)
        {
            using var callBuilder = WaylandCallBuilder.Create(this, 1u);
            callBuilder.Arg(seat);
            callBuilder.Arg(serial);
            callBuilder.Invoke();
        }

        #endregion

        private ZxdgPopupV6(WlProxyCreationContext context) : base(context)
        {
        }

        /// <summary>
        /// Wraps an existing native handle through the shared descriptor and passes ownsHandle
        /// through; the cast relies on Import building the instance from ProxyType's client
        /// factory.
        /// </summary>
        public static ZxdgPopupV6 Import(WlDisplay display, IWlTargetQueue queue, IntPtr handle, bool ownsHandle, IWlEventsListener listener) => (ZxdgPopupV6) Import(ProxyType, display, queue, handle, ownsHandle, listener);

        /// <summary>
        /// One descriptor serves both sides: the first factory builds client proxies with the
        /// private constructor, and the second builds Server resources with the internal one. List
        /// position gives the opcode, so destroy is request 0, grab is request 1, configure is
        /// event 0 and popup_done is event 1.
        /// </summary>
        public static WlProxyTypeDescriptor ProxyType { get; } = new WlProxyTypeDescriptor(
            WlInterfaceDescription.Create("zxdg_popup_v6", 1)
                .AddMethod(WlMessageDescription.Create("destroy")
                    .IsDestructor()
                    .Build()
                )
                .AddMethod(WlMessageDescription.Create("grab")

                    .Add(WlMessageArgumentDescription.Object(WlSeat.ProxyType))
                    .Add(WlMessageArgumentDescription.UInt32)
                    .Build()
                )
                .AddEvent(WlMessageDescription.Create("configure")

                    .Add(WlMessageArgumentDescription.Int32)
                    .Add(WlMessageArgumentDescription.Int32)
                    .Add(WlMessageArgumentDescription.Int32)
                    .Add(WlMessageArgumentDescription.Int32)
                    .Build()
                )
                .AddEvent(WlMessageDescription.Create("popup_done")
                    .Build()
                )
                .AddError(0u, "invalid_grab", "tried to grab after being mapped")
                .Build(),
            typeof(ZxdgPopupV6),
            ctx => new ZxdgPopupV6(ctx),
            false,
            typeof(Server),
            ctx => new Server(ctx)
        );

        #region Enumerations

        /// <summary>
        /// Mirrors error code 0 declared in ProxyType; Server.PostError casts it to the uint
        /// carried on the wire.
        /// </summary>
        public enum ErrorEnum : int
        {
            InvalidGrab = 0,
        }

        #endregion

        public abstract class Listener : IWlEventsListener
        {

            protected virtual void Configure(ZxdgPopupV6 eventSender, int x, int y, int width, int height)
            {
            }

            protected virtual void PopupDone(ZxdgPopupV6 eventSender)
            {
            }

            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                // Event opcodes follow the AddEvent order in ProxyType; configure reads argument
                // indexes 0 to 3 as x, y, width and height.
                switch (arguments.Opcode)
                {
                    case 0u:
                        Configure((ZxdgPopupV6) arguments.Sender, arguments.GetInt32(0), arguments.GetInt32(1), arguments.GetInt32(2), arguments.GetInt32(3));
                        break;
                    case 1u:
                        PopupDone((ZxdgPopupV6) arguments.Sender);
                        break;
                    // Unknown opcodes are dropped, with no callback and no exception.
                    default:
                        break;
                }
            }

            /// <summary>
            /// Takes events as init-only delegates instead of a subclass; an unset delegate turns
            /// that event into a no-op through the null-conditional call.
            /// </summary>
            public sealed class Relay : Listener
            {

                public delegate void ConfigureDelegate(ZxdgPopupV6 eventSender, int x, int y, int width, int height);
                public ConfigureDelegate? OnConfigure { get; init; }

                protected override void Configure(ZxdgPopupV6 eventSender, int x, int y, int width, int height) => OnConfigure?.Invoke(eventSender, x, y, width, height);
                public delegate void PopupDoneDelegate(ZxdgPopupV6 eventSender);
                public PopupDoneDelegate? OnPopupDone { get; init; }

                protected override void PopupDone(ZxdgPopupV6 eventSender) => OnPopupDone?.Invoke(eventSender);
            }
        }

        public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider
        {

            public static new WlProxyTypeDescriptor ProxyType => ZxdgPopupV6.ProxyType;

            internal Server(WlResourceCreationContext context) : base(context)
            {
            }

            public void PostError(ErrorEnum code, string? message = null) => base.PostError((uint) code, message);

            /// <summary>
            /// Writes four int32 arguments in the order the configure event declares them, as event
            /// opcode 0.
            /// </summary>
            public void Configure(int x, int y, int width, int height)
            {
                using var callBuilder = WaylandCallBuilder.Create(this, 0u);
                callBuilder.Arg(x);
                callBuilder.Arg(y);
                callBuilder.Arg(width);
                callBuilder.Arg(height);
                callBuilder.Invoke();
            }

            public void PopupDone()
            {
                using var callBuilder = WaylandCallBuilder.Create(this, 1u);
                callBuilder.Invoke();
            }
        }

        public abstract class ServerListener : IWlEventsListener
        {

            protected abstract void Destroy(Server resource);
            protected abstract void Grab(Server resource, WlSeat.Server seat, uint serial);

            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                switch (arguments.Opcode)
                {
                    case 0u:
                        Destroy((Server) arguments.Sender);
                        break;
                    case 1u:
                        // The seat is resolved to its server resource and null-forgiven, so the
                        // handler sees it as non-null; the serial is the second argument.
                        Grab((Server) arguments.Sender, arguments.GetServerResource<WlSeat.Server>(0)!, arguments.GetUInt32(1));
                        break;
                    default:
                        break;
                }
            }
        }
    }

    #endregion
}
