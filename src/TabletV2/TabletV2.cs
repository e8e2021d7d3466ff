/*
 * Client and server bindings for two Wayland tablet interfaces: a manager that turns a wl_seat
 * into a tablet seat, and that seat object, which announces new tablets, tools and pads. Each
 * request is encoded by opening a WaylandCallBuilder on the object with the request's opcode,
 * adding arguments in their declared order, then invoking. Incoming messages are decoded by a
 * listener's DispatchEvent, which switches on the opcode. Each class's static ProxyType lists
 * requests and events in the same order as those opcodes, so the descriptor, the builder opcodes
 * and the dispatch switches must change together.
 */
using System;
using NWayland.Interop;
using NWayland.Protocols.Wayland;
using NWayland.Server;

namespace NWayland.Protocols.TabletV2
{
    /// <summary>
    ///  controls a set of graphics tablets
    /// </summary>
    public sealed class ZwpTabletManagerV2 : WlProxy, IWlProxyTypeDescriptorProvider
    {
        /// <summary>
        ///  bind a registry-announced global specifically to this type
        /// </summary>
        public static ZwpTabletManagerV2 Bind(WlRegistry registry, uint name, uint version, Listener eventsListener = null, IWlTargetQueue dispatchOnQueue = null)
        {
            // The registry performs the bind; eventsListener and dispatchOnQueue are passed
            // through unchanged and both may be left null.
            return registry.Bind<ZwpTabletManagerV2>(name, version, eventsListener, dispatchOnQueue);
        }

        /// <summary>
        ///  get the tablet seat
        ///  Get the wp_tablet_seat object for the given seat. This object
        ///  provides access to all graphics tablets in this seat.
        /// </summary>
        public ZwpTabletSeatV2 GetTabletSeat(WlSeat seat, ZwpTabletSeatV2.Listener eventsListener = null, IWlTargetQueue dispatchOnQueue = null)
        {
            // Opcode 0 matches get_tablet_seat, the first method added to ProxyType; the using
            // block disposes the builder even if the invoke throws.
            using (var call = WaylandCallBuilder.Create(this, 0))
            {
                // The new_id placeholder goes first because the descriptor lists the NewId
                // argument before the seat object; swapping these two calls would misalign the
                // arguments.
                call.ArgNewId();
                call.Arg(seat);
                // Returns the proxy created for the placeholder id, wired to the given listener
                // and queue.
                return call.InvokeNewId<ZwpTabletSeatV2>(eventsListener, dispatchOnQueue, null);
            }
        }

        /// <summary>
        ///  destroy the wp_tablet_manager object
        ///  Destroy the wp_tablet_manager object. Objects created from this
        ///  object are unaffected and should be destroyed separately.
        /// </summary>
        public void Destroy()
        {
            // Opcode 1 matches the second method in ProxyType, which is flagged IsDestructor; it
            // carries no arguments.
            using (var call = WaylandCallBuilder.Create(this, 1))
            {
                call.Invoke();
            }
        }

        /// <summary>
        /// Private, so instances come only from the ctx lambda registered in ProxyType.
        /// </summary>
        ZwpTabletManagerV2(WlProxyCreationContext context) : base(context) { }

        /// <summary>
        /// Wraps an existing native proxy handle as this type; ownsHandle and listener are passed
        /// through to WlProxy.Import, and the cast holds because this type's own descriptor is
        /// supplied.
        /// </summary>
        public static ZwpTabletManagerV2 Import(WlDisplay display, IWlTargetQueue queue, IntPtr handle, bool ownsHandle, IWlEventsListener listener)
        {
            return (ZwpTabletManagerV2)(WlProxy.Import(ProxyType, display, queue, handle, ownsHandle, listener));
        }

        /// <summary>
        /// Interface version 2 with two requests, whose order fixes their opcodes: get_tablet_seat
        /// is 0 and destroy is 1. No events are declared, which is why the client listener
        /// dispatches nothing and Server has no send methods.
        /// </summary>
        public static WlProxyTypeDescriptor ProxyType { get; } = new WlProxyTypeDescriptor(
            WlInterfaceDescription.Create("zwp_tablet_manager_v2", 2)
            .AddMethod(WlMessageDescription.Create("get_tablet_seat").Add(WlMessageArgumentDescription.NewId(ZwpTabletSeatV2.ProxyType)).Add(WlMessageArgumentDescription.Object(WlSeat.ProxyType)).Build())
            .AddMethod(WlMessageDescription.Create("destroy").IsDestructor().Build())
            .Build(),
            typeof(ZwpTabletManagerV2),
            ctx => new ZwpTabletManagerV2(ctx), false,
            typeof(Server), ctx => new Server(ctx));

        /// <summary>
        /// DispatchEvent ignores every opcode because this interface declares no events.
        /// </summary>
        public abstract class Listener : IWlEventsListener
        {
            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
            }

            /// <summary>
            /// Relay has no delegate properties, since there are no events to forward.
            /// </summary>
            public sealed class Relay : Listener
            {
            }
        }

        public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider
        {
            public static WlProxyTypeDescriptor ProxyType
            {
                get
                {
                    // Returns the client descriptor so both sides agree on names, opcodes and
                    // argument types.
                    return ZwpTabletManagerV2.ProxyType;
                }
            }

            internal Server(WlResourceCreationContext context) : base(context) { }
        }

        public abstract class ServerListener : IWlEventsListener
        {
            /// <summary>
            /// tabletSeat is the id the client allocated for the new seat object, and seat is the
            /// client's existing wl_seat resource.
            /// </summary>
            protected abstract void GetTabletSeat(Server resource, NewId<ZwpTabletSeatV2.Server, ZwpTabletSeatV2.ServerListener> tabletSeat, WlSeat.Server seat);

            protected abstract void Destroy(Server resource);

            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                // Argument indices follow the descriptor: index 0 is the new id and index 1 the
                // seat. Opcodes other than 0 and 1 are ignored.
                switch (arguments.Opcode)
                {
                    case 0:
                        GetTabletSeat((Server)arguments.Sender, arguments.GetServerNewId<ZwpTabletSeatV2.Server, ZwpTabletSeatV2.ServerListener>(0), arguments.GetServerResource<WlSeat.Server>(1));
                        break;
                    case 1:
                        Destroy((Server)arguments.Sender);
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Client side, it receives three events, each carrying one new object id. Server side, Server
    /// sends those events, and ServerListener handles the single destroy request.
    /// </summary>
    public sealed class ZwpTabletSeatV2 : WlProxy, IWlProxyTypeDescriptorProvider
    {
        /// <summary>
        ///  bind a registry-announced global specifically to this type
        /// </summary>
        public static ZwpTabletSeatV2 Bind(WlRegistry registry, uint name, uint version, Listener eventsListener = null, IWlTargetQueue dispatchOnQueue = null)
        {
            return registry.Bind<ZwpTabletSeatV2>(name, version, eventsListener, dispatchOnQueue);
        }

        /// <summary>
        ///  release the memory for the tablet seat object
        /// </summary>
        public void Destroy()
        {
            // Opcode 0 is destroy, the only request this interface declares.
            using (var call = WaylandCallBuilder.Create(this, 0))
            {
                call.Invoke();
            }
        }

        ZwpTabletSeatV2(WlProxyCreationContext context) : base(context) { }

        public static ZwpTabletSeatV2 Import(WlDisplay display, IWlTargetQueue queue, IntPtr handle, bool ownsHandle, IWlEventsListener listener)
        {
            return (ZwpTabletSeatV2)(WlProxy.Import(ProxyType, display, queue, handle, ownsHandle, listener));
        }

        /// <summary>
        /// Version 2, with one request and three events, in this order: tablet_added is 0,
        /// tool_added is 1 and pad_added is 2. Each event's sole argument is a NewId of the
        /// matching type.
        /// </summary>
        public static WlProxyTypeDescriptor ProxyType { get; } = new WlProxyTypeDescriptor(
            WlInterfaceDescription.Create("zwp_tablet_seat_v2", 2)
            .AddMethod(WlMessageDescription.Create("destroy").IsDestructor().Build())
            .AddEvent(WlMessageDescription.Create("tablet_added").Add(WlMessageArgumentDescription.NewId(ZwpTabletV2.ProxyType)).Build())
            .AddEvent(WlMessageDescription.Create("tool_added").Add(WlMessageArgumentDescription.NewId(ZwpTabletToolV2.ProxyType)).Build())
            .AddEvent(WlMessageDescription.Create("pad_added").Add(WlMessageArgumentDescription.NewId(ZwpTabletPadV2.ProxyType)).Build())
            .Build(),
            typeof(ZwpTabletSeatV2),
            ctx => new ZwpTabletSeatV2(ctx), false,
            typeof(Server), ctx => new Server(ctx));

        public abstract class Listener : IWlEventsListener
        {
            protected virtual void TabletAdded(ZwpTabletSeatV2 eventSender, NewId<ZwpTabletV2, ZwpTabletV2.Listener> id)
            {
            }

            protected virtual void ToolAdded(ZwpTabletSeatV2 eventSender, NewId<ZwpTabletToolV2, ZwpTabletToolV2.Listener> id)
            {
            }

            protected virtual void PadAdded(ZwpTabletSeatV2 eventSender, NewId<ZwpTabletPadV2, ZwpTabletPadV2.Listener> id)
            {
            }

            /// <summary>
            /// Each event's only argument, at index 0, is read as a typed new id and handed to the
            /// matching virtual handler; unknown opcodes are dropped without error.
            /// </summary>
            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                switch (arguments.Opcode)
                {
                    case 0:
                        TabletAdded((ZwpTabletSeatV2)arguments.Sender, arguments.GetNewId<ZwpTabletV2, ZwpTabletV2.Listener>(0));
                        break;
                    case 1:
                        ToolAdded((ZwpTabletSeatV2)arguments.Sender, arguments.GetNewId<ZwpTabletToolV2, ZwpTabletToolV2.Listener>(0));
                        break;
                    case 2:
                        PadAdded((ZwpTabletSeatV2)arguments.Sender, arguments.GetNewId<ZwpTabletPadV2, ZwpTabletPadV2.Listener>(0));
                        break;
                }
            }

            /// <summary>
            /// Lets callers supply handlers as delegates instead of subclassing; a delegate that is
            /// never set makes its event a no-op through the null-conditional invoke.
            /// </summary>
            public sealed class Relay : Listener
            {
                public delegate void TabletAddedDelegate(ZwpTabletSeatV2 eventSender, NewId<ZwpTabletV2, ZwpTabletV2.Listener> id);

                public delegate void ToolAddedDelegate(ZwpTabletSeatV2 eventSender, NewId<ZwpTabletToolV2, ZwpTabletToolV2.Listener> id);

                public delegate void PadAddedDelegate(ZwpTabletSeatV2 eventSender, NewId<ZwpTabletPadV2, ZwpTabletPadV2.Listener> id);

                /// <summary>
                /// Init-only, so each handler is fixed once the Relay is constructed.
                /// </summary>
                public TabletAddedDelegate OnTabletAdded { get; init; }

                protected override void TabletAdded(ZwpTabletSeatV2 eventSender, NewId<ZwpTabletV2, ZwpTabletV2.Listener> id)
                {
                    OnTabletAdded?.Invoke(eventSender, id);
                }

                public ToolAddedDelegate OnToolAdded { get; init; }

                protected override void ToolAdded(ZwpTabletSeatV2 eventSender, NewId<ZwpTabletToolV2, ZwpTabletToolV2.Listener> id)
                {
                    OnToolAdded?.Invoke(eventSender, id);
                }

                public PadAddedDelegate OnPadAdded { get; init; }

                protected override void PadAdded(ZwpTabletSeatV2 eventSender, NewId<ZwpTabletPadV2, ZwpTabletPadV2.Listener> id)
                {
                    OnPadAdded?.Invoke(eventSender, id);
                }
            }
        }

        public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider
        {
            public static WlProxyTypeDescriptor ProxyType
            {
                get
                {
                    return ZwpTabletSeatV2.ProxyType;
                }
            }

            internal Server(WlResourceCreationContext context) : base(context) { }

            /// <summary>
            /// Sends tablet_added (opcode 0) with a fresh new id and returns the server resource
            /// created for it. requestsListener, which may be null, receives the client's requests
            /// on that new object.
            /// </summary>
            public ZwpTabletV2.Server TabletAdded(ZwpTabletV2.ServerListener requestsListener = null)
            {
                using (var call = WaylandCallBuilder.Create(this, 0))
                {
                    call.ArgNewId();
                    return call.InvokeNewId<ZwpTabletV2.Server>(requestsListener, null, null);
                }
            }

            /// <summary>
            /// Same pattern as TabletAdded, with opcode 1 and a tool resource.
            /// </summary>
            public ZwpTabletToolV2.Server ToolAdded(ZwpTabletToolV2.ServerListener requestsListener = null)
            {
                using (var call = WaylandCallBuilder.Create(this, 1))
                {
                    call.ArgNewId();
                    return call.InvokeNewId<ZwpTabletToolV2.Server>(requestsListener, null, null);
                }
            }

            /// <summary>
            /// Same pattern again, with opcode 2 and a pad resource; this opcode must stay in step
            /// with the third AddEvent in ProxyType.
            /// </summary>
            public ZwpTabletPadV2.Server PadAdded(ZwpTabletPadV2.ServerListener requestsListener = null)
            {
                using (var call = WaylandCallBuilder.Create(this, 2))
                {
                    call.ArgNewId();
                    return call.InvokeNewId<ZwpTabletPadV2.Server>(requestsListener, null, null);
                }
            }
        }

        public abstract class ServerListener : IWlEventsListener
        {
            protected abstract void Destroy(Server resource);

            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                // The only request is destroy at opcode 0; any other opcode is ignored.
                if (arguments.Opcode == 0)
                {
                    Destroy((Server)arguments.Sender);
                }
            }
        }
    }
}
