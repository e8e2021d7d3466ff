/*
 * Connects the xx_zone_v1 interface to client and server C# types. The client XxZoneV1 sends
 * destroy, add_item and remove_item, where each item is an XxZoneItemV1 proxy. Its Listener
 * dispatches six events: size, handle, done and three item notifications that each carry an
 * XxZoneItemV1. The server side mirrors this: Server sends the events and can post the one
 * declared error, while ServerListener receives the requests with items looked up as
 * XxZoneItemV1.Server resources. As in XxZoneItemV1, the order of entries in the static ProxyType
 * descriptor fixes every opcode used by the send methods and the dispatch switches.
 */
namespace NWayland.Protocols.XxZonesV1
{
    #region Imports

    using global::NWayland.Interop;
    using global::NWayland.Protocols.Wayland;
    using global::NWayland.Server;
    using System;

    #endregion

    public sealed class XxZoneV1 : WlProxy, IWlProxyTypeDescriptorProvider
    {
        #region Nested Types

        /// <summary>
        /// Values must match the AddError entries in ProxyType. Invalid is 0, the code registered
        /// there as "invalid".
        /// </summary>
        public enum ErrorEnum : int
        {
            Invalid = 0
        }
        /// <summary>
        /// Every handler defaults to a no-op, so a subclass overrides only the events it needs.
        /// </summary>
        public abstract class Listener : IWlEventsListener
        {
            protected virtual void Size(XxZoneV1 eventSender, int width, int height)
            {
                /* NOOP */
            }
            protected virtual void Handle(XxZoneV1 eventSender, string handle)
            {
                /* NOOP */
            }
            protected virtual void Done(XxZoneV1 eventSender)
            {
                /* NOOP */
            }
            protected virtual void ItemBlocked(XxZoneV1 eventSender, XxZoneItemV1 item)
            {
                /* NOOP */
            }
            protected virtual void ItemEntered(XxZoneV1 eventSender, XxZoneItemV1 item)
            {
                /* NOOP */
            }
            protected virtual void ItemLeft(XxZoneV1 eventSender, XxZoneItemV1 item)
            {
                /* NOOP */
            }
            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                // Opcodes 0 to 5 follow the AddEvent order in ProxyType, and any other opcode is
                // ignored. The three item events read their object argument as the client-side
                // XxZoneItemV1 through GetProxy, and handle reads a string from position 0.
                switch (arguments.Opcode)
                {
                    case 0:
                        this.Size((XxZoneV1)arguments.Sender, arguments.GetInt32(0), arguments.GetInt32(1));
                        break;
                    case 1:
                        this.Handle((XxZoneV1)arguments.Sender, arguments.GetString(0));
                        break;
                    case 2:
                        this.Done((XxZoneV1)arguments.Sender);
                        break;
                    case 3:
                        this.ItemBlocked((XxZoneV1)arguments.Sender, arguments.GetProxy<XxZoneItemV1>(0));
                        break;
                    case 4:
                        this.ItemEntered((XxZoneV1)arguments.Sender, arguments.GetProxy<XxZoneItemV1>(0));
                        break;
                    case 5:
                        this.ItemLeft((XxZoneV1)arguments.Sender, arguments.GetProxy<XxZoneItemV1>(0));
                        break;
                }
            }
            /// <summary>
            /// Delegate-based listener. Each override forwards to its init-only delegate and drops
            /// the event when no delegate was given.
            /// </summary>
            public sealed class Relay : XxZoneV1.Listener
            {
                #region Delegates

                public delegate void DoneDelegate(XxZoneV1 eventSender);
                public delegate void HandleDelegate(XxZoneV1 eventSender, string handle);
                public delegate void ItemBlockedDelegate(XxZoneV1 eventSender, XxZoneItemV1 item);
                public delegate void ItemEnteredDelegate(XxZoneV1 eventSender, XxZoneItemV1 item);
                public delegate void ItemLeftDelegate(XxZoneV1 eventSender, XxZoneItemV1 item);
                public delegate void SizeDelegate(XxZoneV1 eventSender, int width, int height);

                #endregion

                #region Events

                public XxZoneV1.Listener.Relay.SizeDelegate OnSize { get; init; }

                protected override void Size(XxZoneV1 eventSender, int width, int height)
                {
                    // Reading into a local keeps the null test and the call on the same delegate.
                    var d = this.OnSize;
                    if (d == null) return;
                    d(eventSender, width, height);
                }

                #endregion

                #region Events

                public XxZoneV1.Listener.Relay.HandleDelegate OnHandle { get; init; }

                protected override void Handle(XxZoneV1 eventSender, string handle)
                {
                    var d = this.OnHandle;
                    if (d == null) return;
                    d(eventSender, handle);
                }

                #endregion

                #region Events

                public XxZoneV1.Listener.Relay.DoneDelegate OnDone { get; init; }

                protected override void Done(XxZoneV1 eventSender)
                {
                    var d = this.OnDone;
                    if (d == null) return;
                    d(eventSender);
                }

                #endregion

                #region Events

                public XxZoneV1.Listener.Relay.ItemBlockedDelegate OnItemBlocked { get; init; }

                protected override void ItemBlocked(XxZoneV1 eventSender, XxZoneItemV1 item)
                {
                    var d = this.OnItemBlocked;
                    if (d == null) return;
                    d(eventSender, item);
                }

                #endregion

                #region Events

                public XxZoneV1.Listener.Relay.ItemEnteredDelegate OnItemEntered { get; init; }

                protected override void ItemEntered(XxZoneV1 eventSender, XxZoneItemV1 item)
                {
                    var d = this.OnItemEntered;
                    if (d == null) return;
                    d(eventSender, item);
                }

                #endregion

                #region Events

                public XxZoneV1.Listener.Relay.ItemLeftDelegate OnItemLeft { get; init; }

                protected override void ItemLeft(XxZoneV1 eventSender, XxZoneItemV1 item)
                {
                    var d = this.OnItemLeft;
                    if (d == null) return;
                    d(eventSender, item);
                }

                #endregion
            }
        }
        /// <summary>
        /// Server resource whose event methods use opcodes 0 to 5, in the same order as the
        /// client's dispatch switch.
        /// </summary>
        public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider
        {
            internal Server(WlResourceCreationContext context) : base(context)
            {
            }
            public static WlProxyTypeDescriptor ProxyType
                => XxZoneV1.ProxyType;

            /// <summary>
            /// Converts the enum to its uint code for WlResource.PostError. For example, Invalid is
            /// sent as 0, which ProxyType registers with the text "an invalid value has been
            /// submitted". The message argument is optional and is passed on as given.
            /// </summary>
            public void PostError(XxZoneV1.ErrorEnum code, string message = null)
                => base.PostError((uint)code, message);

            public void Size(int width, int height)
            {
                // Sends width and then height, matching the two Int32 entries declared for size.
                using var _call_scope = WaylandCallBuilder.Create(this, 0);
                _call_scope.Arg(width);
                _call_scope.Arg(height);
                _call_scope.Invoke();
            }

            public void Handle(string handle)
            {
                using var _call_scope = WaylandCallBuilder.Create(this, 1);
                // The string is sent as the single String argument declared for handle.
                _call_scope.Arg(handle);
                _call_scope.Invoke();
            }

            public void Done()
            {
                // Done carries no arguments, so only opcode 2 is sent.
                using var _call_scope = WaylandCallBuilder.Create(this, 2);
                _call_scope.Invoke();
            }

            /// <summary>
            /// Takes the item's server resource rather than a client proxy, because the event's
            /// Object argument is typed by XxZoneItemV1.ProxyType and on this side that interface
            /// is represented by XxZoneItemV1.Server. ItemEntered and ItemLeft below follow the
            /// same shape with opcodes 4 and 5.
            /// </summary>
            public void ItemBlocked(XxZoneItemV1.Server item)
            {
                using var _call_scope = WaylandCallBuilder.Create(this, 3);
                _call_scope.Arg(item);
                _call_scope.Invoke();
            }

            public void ItemEntered(XxZoneItemV1.Server item)
            {
                using var _call_scope = WaylandCallBuilder.Create(this, 4);
                _call_scope.Arg(item);
                _call_scope.Invoke();
            }

            public void ItemLeft(XxZoneItemV1.Server item)
            {
                using var _call_scope = WaylandCallBuilder.Create(this, 5);
                _call_scope.Arg(item);
                _call_scope.Invoke();
            }

        }
        /// <summary>
        /// Server code must implement all three requests. For add_item and remove_item, the
        /// argument is looked up through GetServerResource and handed over as an
        /// XxZoneItemV1.Server.
        /// </summary>
        public abstract class ServerListener : IWlEventsListener
        {
            protected abstract void Destroy(XxZoneV1.Server resource);
            protected abstract void AddItem(XxZoneV1.Server resource, XxZoneItemV1.Server item);
            protected abstract void RemoveItem(XxZoneV1.Server resource, XxZoneItemV1.Server item);
            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                switch (arguments.Opcode)
                {
                    case 0:
                        this.Destroy((XxZoneV1.Server)arguments.Sender);
                        break;
                    case 1:
                        this.AddItem((XxZoneV1.Server)arguments.Sender, arguments.GetServerResource<XxZoneItemV1.Server>(0));
                        break;
                    case 2:
                        this.RemoveItem((XxZoneV1.Server)arguments.Sender, arguments.GetServerResource<XxZoneItemV1.Server>(0));
                        break;
                }
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// The object arguments name XxZoneItemV1.ProxyType so that the item argument has a known
        /// interface, and reading it here runs that class's static initializer first. Requests are
        /// numbered destroy 0, add_item 1 and remove_item 2. Events run from size 0 to item_left 5,
        /// and error 0 is invalid.
        /// </summary>
        public static WlProxyTypeDescriptor ProxyType { get; } = new WlProxyTypeDescriptor(
        WlInterfaceDescription.Create("xx_zone_v1", 1).AddMethod(
            WlMessageDescription.Create("destroy").IsDestructor().Build()
        ).AddMethod(
            WlMessageDescription.Create("add_item").Add(
                WlMessageArgumentDescription.Object(XxZoneItemV1.ProxyType)
            ).Build()
        ).AddMethod(
            WlMessageDescription.Create("remove_item").Add(
                WlMessageArgumentDescription.Object(XxZoneItemV1.ProxyType)
            ).Build()
        ).AddEvent(
            WlMessageDescription.Create("size").Add(
                WlMessageArgumentDescription.Int32
            ).Add(WlMessageArgumentDescription.Int32).Build()
        ).AddEvent(
            WlMessageDescription.Create("handle").Add(
                WlMessageArgumentDescription.String
            ).Build()
        ).AddEvent(
            WlMessageDescription.Create("done").Build()
        ).AddEvent(
            WlMessageDescription.Create("item_blocked").Add(
                WlMessageArgumentDescription.Object(XxZoneItemV1.ProxyType)
            ).Build()
        ).AddEvent(
            WlMessageDescription.Create("item_entered").Add(
                WlMessageArgumentDescription.Object(XxZoneItemV1.ProxyType)
            ).Build()
        ).AddEvent(
            WlMessageDescription.Create("item_left").Add(
                WlMessageArgumentDescription.Object(XxZoneItemV1.ProxyType)
            ).Build()
        ).AddError(0, "invalid", "an invalid value has been submitted").Build(), typeof(XxZoneV1), ctx => new XxZoneV1(ctx), false, typeof(XxZoneV1.Server), ctx => new XxZoneV1.Server(ctx));

        #endregion

        #region Instance Construction

        /// <summary>
        /// Creates the client object from a registry global. The listener and target queue are
        /// forwarded unchanged to WlRegistry.Bind.
        /// </summary>
        public static XxZoneV1 Bind(WlRegistry registry, uint name, uint version, XxZoneV1.Listener eventsListener = null, IWlTargetQueue dispatchOnQueue = null)
            => registry.Bind<XxZoneV1>(name, version, eventsListener, dispatchOnQueue);

        public void Destroy()
        {
            // Opcode 0 is the request marked IsDestructor in ProxyType.
            using var _call_scope = WaylandCallBuilder.Create(this, 0);
            _call_scope.Invoke();
        }

        /// <summary>
        /// Passes the item proxy as the single Object argument of add_item, opcode 1. RemoveItem
        /// below has the same shape and uses opcode 2.
        /// </summary>
        public void AddItem(XxZoneItemV1 item)
        {
            using var _call_scope = WaylandCallBuilder.Create(this, 1);
            _call_scope.Arg(item);
            _call_scope.Invoke();
        }

        public void RemoveItem(XxZoneItemV1 item)
        {
            using var _call_scope = WaylandCallBuilder.Create(this, 2);
            _call_scope.Arg(item);
            _call_scope.Invoke();
        }

        #endregion

        #region Nested Objects Construction

        /// <summary>
        /// Private, so instances come from the ProxyType client factory used by Bind and Import.
        /// </summary>
        private XxZoneV1(WlProxyCreationContext context) : base(context)
        {
        }

        #endregion

        #region WlProxy/WlResource

        /// <summary>
        /// Wraps an existing native handle. The cast relies on the ProxyType client factory
        /// producing an XxZoneV1, and the listener may be any IWlEventsListener rather than only
        /// XxZoneV1.Listener.
        /// </summary>
        public static XxZoneV1 Import(WlDisplay display, IWlTargetQueue queue, IntPtr handle, bool ownsHandle, IWlEventsListener listener)
            => (XxZoneV1)WlProxy.Import(ProxyType, display, queue, handle, ownsHandle, listener);

        #endregion
    }
}
