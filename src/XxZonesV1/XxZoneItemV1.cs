/*
 * Connects a Wayland interface with two requests (destroy, set_position) and four events
 * (frame_extents, position, position_failed, closed) to C# types on both ends of the connection.
 * On the client, XxZoneItemV1 sends requests through WaylandCallBuilder. Its Listener turns
 * incoming events back into virtual calls chosen by opcode, and Relay lets callers supply
 * delegates instead of subclassing. On the server, Server sends the same four events and
 * ServerListener receives the two requests. The static ProxyType descriptor ties these together:
 * its message order fixes the opcodes used by every Create call and dispatch switch, and its
 * factories build the wrappers.
 */
namespace NWayland.Protocols.XxZonesV1
{
    #region Imports

    using global::NWayland.Interop;
    using global::NWayland.Protocols.Wayland;
    using global::NWayland.Server;
    using System;

    #endregion

    public sealed class XxZoneItemV1 : WlProxy, IWlProxyTypeDescriptorProvider
    {
        #region Nested Types

        /// <summary>
        /// Every handler defaults to a no-op, so a subclass overrides only the events it needs and
        /// the rest are accepted and dropped.
        /// </summary>
        public abstract class Listener : IWlEventsListener
        {
            protected virtual void FrameExtents(XxZoneItemV1 eventSender, int top, int bottom, int left, int right)
            {
                /* NOOP */
            }
            protected virtual void Position(XxZoneItemV1 eventSender, int x, int y)
            {
                /* NOOP */
            }
            protected virtual void PositionFailed(XxZoneItemV1 eventSender)
            {
                /* NOOP */
            }
            protected virtual void Closed(XxZoneItemV1 eventSender)
            {
                /* NOOP */
            }
            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                // Opcodes follow the order of the AddEvent calls in ProxyType: frame_extents is 0
                // and closed is 3. An opcode outside 0 to 3 matches no case and is ignored without
                // error. Arguments are read by position, so frame_extents takes top, bottom, left
                // and right from indexes 0 to 3.
                switch (arguments.Opcode)
                {
                    case 0:
                        this.FrameExtents((XxZoneItemV1)arguments.Sender, arguments.GetInt32(0), arguments.GetInt32(1), arguments.GetInt32(2), arguments.GetInt32(3));
                        break;
                    case 1:
                        this.Position((XxZoneItemV1)arguments.Sender, arguments.GetInt32(0), arguments.GetInt32(1));
                        break;
                    case 2:
                        this.PositionFailed((XxZoneItemV1)arguments.Sender);
                        break;
                    case 3:
                        this.Closed((XxZoneItemV1)arguments.Sender);
                        break;
                }
            }
            /// <summary>
            /// Forwards each event to an optional delegate set once through init. An event whose
            /// delegate is null is dropped, which matches the base class's no-op behaviour.
            /// </summary>
            public sealed class Relay : XxZoneItemV1.Listener
            {
                #region Delegates

                public delegate void ClosedDelegate(XxZoneItemV1 eventSender);
                public delegate void FrameExtentsDelegate(XxZoneItemV1 eventSender, int top, int bottom, int left, int right);
                public delegate void PositionDelegate(XxZoneItemV1 eventSender, int x, int y);
                public delegate void PositionFailedDelegate(XxZoneItemV1 eventSender);

                #endregion

                #region Events

                public XxZoneItemV1.Listener.Relay.FrameExtentsDelegate OnFrameExtents { get; init; }

                protected override void FrameExtents(XxZoneItemV1 eventSender, int top, int bottom, int left, int right)
                {
                    // The delegate is read into a local so that the null test and the call use the
                    // same value.
                    var d = this.OnFrameExtents;
                    if (d == null) return;
                    d(eventSender, top, bottom, left, right);
                }

                #endregion

                #region Events

                public XxZoneItemV1.Listener.Relay.PositionDelegate OnPosition { get; init; }

                protected override void Position(XxZoneItemV1 eventSender, int x, int y)
                {
                    var d = this.OnPosition;
                    if (d == null) return;
                    d(eventSender, x, y);
                }

                #endregion

                #region Events

                public XxZoneItemV1.Listener.Relay.PositionFailedDelegate OnPositionFailed { get; init; }

                protected override void PositionFailed(XxZoneItemV1 eventSender)
                {
                    var d = this.OnPositionFailed;
                    if (d == null) return;
                    d(eventSender);
                }

                #endregion

                #region Events

                public XxZoneItemV1.Listener.Relay.ClosedDelegate OnClosed { get; init; }

                protected override void Closed(XxZoneItemV1 eventSender)
                {
                    var d = this.OnClosed;
                    if (d == null) return;
                    d(eventSender);
                }

                #endregion
            }
        }
        /// <summary>
        /// Server-side resource for the same interface. Each method sends one event to the client
        /// with the opcode that Listener.DispatchEvent expects, so these numbers must stay in step
        /// with the event order in ProxyType.
        /// </summary>
        public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider
        {
            internal Server(WlResourceCreationContext context) : base(context)
            {
            }
            public static WlProxyTypeDescriptor ProxyType
                => XxZoneItemV1.ProxyType;

            public void FrameExtents(int top, int bottom, int left, int right)
            {
                // Arguments are added in the order of the four Int32 entries declared for
                // frame_extents. Swapping two Arg calls would swap the values the client receives.
                using var _call_scope = WaylandCallBuilder.Create(this, 0);
                _call_scope.Arg(top);
                _call_scope.Arg(bottom);
                _call_scope.Arg(left);
                _call_scope.Arg(right);
                _call_scope.Invoke();
            }

            public void Position(int x, int y)
            {
                using var _call_scope = WaylandCallBuilder.Create(this, 1);
                _call_scope.Arg(x);
                _call_scope.Arg(y);
                _call_scope.Invoke();
            }

            public void PositionFailed()
            {
                // The event has no arguments, so only opcode 2 is sent.
                using var _call_scope = WaylandCallBuilder.Create(this, 2);
                _call_scope.Invoke();
            }

            public void Closed()
            {
                using var _call_scope = WaylandCallBuilder.Create(this, 3);
                _call_scope.Invoke();
            }

        }
        /// <summary>
        /// Server code must implement both requests. Destroy arrives as opcode 0 and set_position
        /// as opcode 1, following the order of the AddMethod calls, and any other opcode is
        /// ignored.
        /// </summary>
        public abstract class ServerListener : IWlEventsListener
        {
            protected abstract void Destroy(XxZoneItemV1.Server resource);
            protected abstract void SetPosition(XxZoneItemV1.Server resource, int x, int y);
            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                switch (arguments.Opcode)
                {
                    case 0:
                        this.Destroy((XxZoneItemV1.Server)arguments.Sender);
                        break;
                    case 1:
                        this.SetPosition((XxZoneItemV1.Server)arguments.Sender, arguments.GetInt32(0), arguments.GetInt32(1));
                        break;
                }
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Describes interface xx_zone_item_v1 at version 1. Methods and events are numbered by the
        /// order in which they are added, and destroy is marked as a destructor. The two factory
        /// lambdas build the client and server wrappers from their creation contexts.
        /// </summary>
        public static WlProxyTypeDescriptor ProxyType { get; } = new WlProxyTypeDescriptor(
        WlInterfaceDescription.Create("xx_zone_item_v1", 1).AddMethod(
            WlMessageDescription.Create("destroy").IsDestructor().Build()
        ).AddMethod(
            WlMessageDescription.Create("set_position").Add(
                WlMessageArgumentDescription.Int32
            ).Add(WlMessageArgumentDescription.Int32).Build()
        ).AddEvent(
            WlMessageDescription.Create("frame_extents").Add(
                WlMessageArgumentDescription.Int32
            ).Add(WlMessageArgumentDescription.Int32).Add(
                WlMessageArgumentDescription.Int32
            ).Add(WlMessageArgumentDescription.Int32).Build()
        ).AddEvent(
            WlMessageDescription.Create("position").Add(
                WlMessageArgumentDescription.Int32
            ).Add(WlMessageArgumentDescription.Int32).Build()
        ).AddEvent(
            WlMessageDescription.Create("position_failed").Build()
        ).AddEvent(
            WlMessageDescription.Create("closed").Build()
        ).Build(), typeof(XxZoneItemV1), ctx => new XxZoneItemV1(ctx), false, typeof(XxZoneItemV1.Server), ctx => new XxZoneItemV1.Server(ctx));

        #endregion

        #region Instance Construction

        /// <summary>
        /// Creates the client object from a registry global. The listener and target queue are
        /// passed straight to WlRegistry.Bind and may be left null.
        /// </summary>
        public static XxZoneItemV1 Bind(WlRegistry registry, uint name, uint version, XxZoneItemV1.Listener eventsListener = null, IWlTargetQueue dispatchOnQueue = null)
            => registry.Bind<XxZoneItemV1>(name, version, eventsListener, dispatchOnQueue);

        public void Destroy()
        {
            // Opcode 0 is the request marked IsDestructor in ProxyType.
            using var _call_scope = WaylandCallBuilder.Create(this, 0);
            _call_scope.Invoke();
        }

        /// <summary>
        /// Sends request opcode 1 with x first and then y, matching the two Int32 arguments
        /// declared for set_position.
        /// </summary>
        public void SetPosition(int x, int y)
        {
            using var _call_scope = WaylandCallBuilder.Create(this, 1);
            _call_scope.Arg(x);
            _call_scope.Arg(y);
            _call_scope.Invoke();
        }

        #endregion

        #region Nested Objects Construction

        /// <summary>
        /// Private, so instances come from the ProxyType client factory that Bind and Import rely
        /// on.
        /// </summary>
        private XxZoneItemV1(WlProxyCreationContext context) : base(context)
        {
        }

        #endregion

        #region WlProxy/WlResource

        /// <summary>
        /// Wraps an existing native handle. The cast relies on the ProxyType client factory
        /// producing an XxZoneItemV1, and ownsHandle is passed through unchanged.
        /// </summary>
        public static XxZoneItemV1 Import(WlDisplay display, IWlTargetQueue queue, IntPtr handle, bool ownsHandle, IWlEventsListener listener)
            => (XxZoneItemV1)WlProxy.Import(ProxyType, display, queue, handle, ownsHandle, listener);

        #endregion
    }
}
