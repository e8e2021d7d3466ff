#pragma warning disable IDE1006, IDE0001, IDE0010, 168
#region Requires
using System;
using System.Runtime.InteropServices;
using NWayland.Interop;
using NWayland.Server;
using NWayland.Protocols.InputMethodExperimentalV2;
using NWayland.Protocols.Wayland;
#endregion


namespace NWayland.Protocols.KeyboardFilterExperimentalV1
{
    /// <summary>
    /// Manages key event filtering for clients.
    /// </summary>
    public sealed class XxKeyboardFilterV1 : global::NWayland.Interop.WlProxy, NWayland.Interop.IWlProxyTypeDescriptorProvider
    {
        #region Static API

        /// <summary>
        /// <para>Bind an new object to the manager</para>
        /// </summary>
        /// <param name="registry"><para>The registry to bind the XxKeyboardFilterV1.</para></param>
        /// <param name="name"><para>The name id of the XxKeyboardFilterV1.</para></param>
        /// <param name="version"><para>The version id of the XxKeyboardFilterV1.</para></param>
        /// <param name="eventsListener"><para>The event handler for the XxKeyboardFilterV1 events.</para></param>
        /// <param name="dispatchOnQueue"><para>The proxy event queue to use.</para></param>
        public static XxKeyboardFilterV1 Bind(WlRegistry registry, uint name, uint version, Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null)
        {
            // Filters are normally created through XxKeyboardFilterManagerV1.BindToInputMethod,
            // not through the registry. This overload only passes the call on to registry.Bind.
            return registry.Bind<XxKeyboardFilterV1>(name, version, eventsListener, dispatchOnQueue);
        }
        #endregion

        #region Native Opcodes

        /// <summary>
        /// The opcode order follows the AddMethod order in ProxyType. Unbind is not marked as a
        /// destructor; only Destroy, opcode 2, is.
        /// </summary>
        internal static class NativeMethods
        {
            public const uint Unbind = 0;
            public const uint Filter = 1;
            public const uint Destroy = 2;
        }
        #endregion


        #region Consructors & Disposers

        /// <summary>
        /// The constructor is private, so instances only come from the ProxyType factory.
        /// </summary>
        private XxKeyboardFilterV1(WlProxyCreationContext context) : base(context)
        {
        }
        #endregion

        #region Proxy v1 API

        /// <summary>
        /// <para>Import an unmanaged proxy handle into the WlRegistry.</para>
        /// </summary>
        /// <remarks>
        /// <para>This is NOT recommended unless you need direct/unsafe access to the underlying
        /// interface or need to create a special interface override.</para>
        /// </remarks>
        public static new XxKeyboardFilterV1 Import(WlDisplay display, IWlTargetQueue queue, IntPtr handle, bool ownsHandle, IWlEventsListener? listener)
        {
            // The cast succeeds because ProxyType's factory always produces an XxKeyboardFilterV1.
            return (XxKeyboardFilterV1) WlProxy.Import(ProxyType, display, queue, handle, ownsHandle, listener);
        }

        /// <summary><para>The wayland interface type descriptor.</para></summary>
        public static WlProxyTypeDescriptor ProxyType { get; } = new WlProxyTypeDescriptor(
            WlInterfaceDescription.Create("xx_keyboard_filter_v1", 1)
                .AddMethod(WlMessageDescription.Create("unbind").Build())
                .AddMethod(WlMessageDescription.Create("filter")
                    .Add(NWayland.Interop.WlMessageArgumentDescription.UInt32)
                    .Add(NWayland.Interop.WlMessageArgumentDescription.UInt32)
                    .Build())
                .AddMethod(WlMessageDescription.Create("destroy").IsDestructor().Build())
                .AddError(1, "invalid_serial", "compositor received serial not adhering to requirements")
                .Build(),
            typeof(global::NWayland.Protocols.KeyboardFilterExperimentalV1.XxKeyboardFilterV1),
            (context) => new XxKeyboardFilterV1(context),
            false,
            typeof(global::NWayland.Protocols.KeyboardFilterExperimentalV1.XxKeyboardFilterV1.Server),
            (context) => new global::NWayland.Protocols.KeyboardFilterExperimentalV1.XxKeyboardFilterV1.Server(context)
        );
        #endregion

        #region Constants


        /// <summary>
        /// error values for xx_keyboard_filter_v1 errors
        /// <para>These errors can be emitted in response to xx_keyboard_filter_v1 events.</para>
        /// </summary>
        public enum ErrorEnum
        {

            /// <summary>
            /// <para>compositor received serial not adhering to requirements</para>
            /// </summary>
            InvalidSerial = 1,
        }


        /// <summary>
        /// xx_keyboard_filter_v1 filter_action enum
        /// <para>Action to take when filtered event is generated.</para>
        /// </summary>
        public enum FilterActionEnum
        {

            /// <summary>
            /// <para>Event is blocked entirely.</para>
            /// </summary>
            Consume = 0,


            /// <summary>
            /// <para>Event is forwarded to program.</para>
            /// </summary>
            Passthrough = 1,
        }
        #endregion
            #region Requests

        /// <summary>
        /// <para>This destroys the given keyboard filter, and removes it from filtering
        /// hooks.</para>
        /// <para>If you are done with the filter and want to remove it from filtering,
        /// use this request.</para>
        /// </summary>
        public void Unbind()
        {
            // Opcode 0 removes the filter from the filtering hooks. ProxyType does not mark it as
            // a destructor, so the proxy object itself still exists after this call.
            using var call = NWayland.Interop.WaylandCallBuilder.Create(this, 0);
            call.Invoke();

        }

        /// <summary>
        /// <para>Notifies whether to filter or not.</para>
        /// </summary>
        public void Filter(uint serial, FilterActionEnum action)
        {
            // Opcode 1 is "filter", with two uint arguments: the serial and then the action.
            using var call = NWayland.Interop.WaylandCallBuilder.Create(this, 1);
            // The serial has to meet the compositor's rules for serials. If it does not, the
            // compositor raises invalid_serial, which is error 1.
            call.Arg( (uint) serial );
            // The action is sent as its enum value, where Consume is 0 and Passthrough is 1. The
            // server casts it straight back without checking the range.
            call.Arg( (uint) action );
            call.Invoke();
        }

        /// <summary>
        /// <para>Destroys the filter object.</para>
        /// </summary>
        public void Destroy()
        {
            // Opcode 2 is "destroy", the one request that ProxyType marks as a destructor.
            using var call = NWayland.Interop.WaylandCallBuilder.Create(this, 2);
            call.Invoke();

        }
        #endregion
        #region Events

        /// <summary>
        /// Incoming event listener interface for the <see cref="XxKeyboardFilterV1" /> interface.
        /// <para>Can be relayed via the inner sealed <see cref="Relay" /> type.</para>
        /// </summary>
        public abstract class Listener : IWlEventsListener
        {
            /// <summary>
            /// This interface declares no events, so the handler is empty and every incoming opcode
            /// is ignored.
            /// </summary>
            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
            }


            /// <summary>
            /// An event delegation relay class making it easy to stub the protocol interface <see cref="XxKeyboardFilterV1" /> events.
            /// </summary>
            public sealed class Relay : Listener
            {
            }
        }
        #endregion

        #region Server v1 API

        /// <summary>
        /// Server interface instance of the XxKeyboardFilterV1 interface.
        /// </summary>
        /// <remarks>
        /// Posting events from this server instance class can be accomplished by using the server method wrappers,
        /// or by using the WlEventSelector to record a reusable event selection to submit, which could be done
        /// as a static readonly class variable.
        /// </remarks>
        public sealed class Server : NWayland.Server.WlResource, NWayland.Interop.IWlProxyTypeDescriptorProvider
        {
            /// <summary><para>The wayland interface type descriptor.</para></summary>
            public new static WlProxyTypeDescriptor ProxyType => XxKeyboardFilterV1.ProxyType;

            /// <summary>
            /// The server resource is built only through the second factory lambda in ProxyType.
            /// </summary>
            internal Server(NWayland.Server.WlResourceCreationContext context) : base(context)
            {

            }
            #region Server Utility Methods

            /// <summary>
            /// Raise a protocol error for this resource object and client.
            /// </summary>
            public void PostError(ErrorEnum code, string? message = null) => base.PostError((uint) code, message);
            #endregion
        }

        /// <summary>
        /// Incoming client event delegate listener interface for the <see cref="Server" />.
        /// </summary>
        public abstract class ServerListener : IWlEventsListener
        {

            #region Event IDs

            /// <summary>
            /// Request ids as seen by the server. They must match NativeMethods on the client side:
            /// unbind is 0, filter is 1, destroy is 2.
            /// </summary>
            internal static class EventIds
            {
                public const uint Unbind = 0;
                public const uint Filter = 1;
                public const uint Destroy = 2;
            }
            #endregion

            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                switch (arguments.Opcode)
                {
                    case EventIds.Unbind:
                        Unbind((XxKeyboardFilterV1.Server) arguments.Sender);
                        return;

                    case EventIds.Filter:
                        Filter(
                            resource: (XxKeyboardFilterV1.Server) arguments.Sender,
                            serial: arguments.GetUInt32(0),
                            action: (XxKeyboardFilterV1.FilterActionEnum) (int) arguments.GetUInt32(1)
                        );
                        return;

                    case EventIds.Destroy:
                        Destroy((XxKeyboardFilterV1.Server) arguments.Sender);
                        return;

                    default:
                        break;
                }
            }

            #region Event Handlers

            /// <summary>
            /// Client event delegate listener interface for the <see cref="Server" />.
            /// <para>Counterpart of [Server::Unbind()](./Server.cs#L463). <para>This destroys the given keyboard filter, and removes it from filtering
            /// hooks.</para>
            /// <para>If you are done with the filter and want to remove it from filtering,
            /// use this request.</para></para>
            /// </summary>
            protected abstract void Unbind(XxKeyboardFilterV1.Server resource);

            /// <summary>
            /// Client event delegate listener interface for the <see cref="Server" />.
            /// <para>Counterpart of [Server::Filter()](./Server.cs#L471). <para>Notifies whether to filter or not.</para></para>
            /// </summary>
            protected abstract void Filter(XxKeyboardFilterV1.Server resource, uint serial, XxKeyboardFilterV1.FilterActionEnum action);

            /// <summary>
            /// Client event delegate listener interface for the <see cref="Server" />.
            /// <para>Counterpart of [Server::Destroy()](./Server.cs#L478). <para>Destroys the filter object.</para></para>
            /// </summary>
            protected abstract void Destroy(XxKeyboardFilterV1.Server resource);
            #endregion
        }
        #endregion
    }
}

namespace NWayland.Protocols.KeyboardFilterExperimentalV1
{
    /// <summary>
    /// Manager global object
    ///
    /// This object is a singleton.
    /// It is a helper interface for attaching a filter
    /// to a input method, so that key events are always
    /// handled before the input method.
    ///
    /// See 'xx_keyboard_filter_v1' for how the filter is applied.
    /// </summary>
    /// <remarks>
    /// <para>The timing of filter events is important:</para>
    /// <para>In the case of key presses, the filter must be able to react to events
    /// before the destination surface receives them, and to filter out
    /// events in a way that the input method may not handle them,
    /// for whatever reason.</para>
    /// </remarks>
    public sealed class XxKeyboardFilterManagerV1 : global::NWayland.Interop.WlProxy, NWayland.Interop.IWlProxyTypeDescriptorProvider
    {
        #region Static API

        /// <summary>
        /// <para>Bind an new object to the manager</para>
        /// </summary>
        /// <param name="registry"><para>The registry to bind the XxKeyboardFilterManagerV1.</para></param>
        /// <param name="name"><para>The name id of the XxKeyboardFilterManagerV1.</para></param>
        /// <param name="version"><para>The version id of the XxKeyboardFilterManagerV1.</para></param>
        /// <param name="eventsListener"><para>The event handler for the XxKeyboardFilterManagerV1 events.</para></param>
        /// <param name="dispatchOnQueue"><para>The proxy event queue to use.</para></param>
        public static XxKeyboardFilterManagerV1 Bind(WlRegistry registry, uint name, uint version, Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null)
        {
            // Binding through the registry gives this proxy the interface
            // "xx_keyboard_filter_manager_v1" at version 1.
            return registry.Bind<XxKeyboardFilterManagerV1>(name, version, eventsListener, dispatchOnQueue);
        }
        #endregion

        #region Native Opcodes

        /// <summary>
        /// The opcode order follows the AddMethod order in ProxyType: bind_to_input_method is 0,
        /// destroy is 1.
        /// </summary>
        internal static class NativeMethods
        {
            public const uint BindToInputMethod = 0;
            public const uint Destroy = 1;
        }
        #endregion


        #region Consructors & Disposers

        /// <summary>
        /// The constructor is private, so instances only come from the ProxyType factory.
        /// </summary>
        private XxKeyboardFilterManagerV1(WlProxyCreationContext context) : base(context)
        {
        }
        #endregion

        #region Proxy v1 API

        /// <summary>
        /// <para>Import an unmanaged proxy handle into the WlRegistry.</para>
        /// </summary>
        /// <remarks>
        /// <para>This is NOT recommended unless you need direct/unsafe access to the underlying
        /// interface or need to create a special interface override.</para>
        /// </remarks>
        public static new XxKeyboardFilterManagerV1 Import(WlDisplay display, IWlTargetQueue queue, IntPtr handle, bool ownsHandle, IWlEventsListener? listener)
        {
            // The cast succeeds because ProxyType's factory always produces an
            // XxKeyboardFilterManagerV1.
            return (XxKeyboardFilterManagerV1) WlProxy.Import(ProxyType, display, queue, handle, ownsHandle, listener);
        }

        /// <summary><para>The wayland interface type descriptor.</para></summary>
        public static WlProxyTypeDescriptor ProxyType { get; } = new WlProxyTypeDescriptor(
            WlInterfaceDescription.Create("xx_keyboard_filter_manager_v1", 1)
                .AddMethod(WlMessageDescription.Create("bind_to_input_method")
                    .Add(NWayland.Interop.WlMessageArgumentDescription.Object(global::NWayland.Protocols.Wayland.WlKeyboard.ProxyType))
                    .Add(NWayland.Interop.WlMessageArgumentDescription.Object(global::NWayland.Protocols.InputMethodExperimentalV2.XxInputMethodV1.ProxyType))
                    .Add(NWayland.Interop.WlMessageArgumentDescription.Object(global::NWayland.Protocols.Wayland.WlSurface.ProxyType))
                    .Add(NWayland.Interop.WlMessageArgumentDescription.NewId(global::NWayland.Protocols.KeyboardFilterExperimentalV1.XxKeyboardFilterV1.ProxyType))
                    .Build())
                .AddMethod(WlMessageDescription.Create("destroy").IsDestructor().Build())
                .AddError(1, "already_bound", "an argument is already bound")
                .AddError(2, "wrong_seat", "the keyboard i attached to the wrong seat for this operation")
                .Build(),
            typeof(global::NWayland.Protocols.KeyboardFilterExperimentalV1.XxKeyboardFilterManagerV1),
            (context) => new XxKeyboardFilterManagerV1(context),
            false,
            typeof(global::NWayland.Protocols.KeyboardFilterExperimentalV1.XxKeyboardFilterManagerV1.Server),
            (context) => new global::NWayland.Protocols.KeyboardFilterExperimentalV1.XxKeyboardFilterManagerV1.Server(context)
        );
        #endregion

        #region Constants


        /// <summary>
        /// error values for xx_keyboard_filter_manager_v1 errors
        /// <para>These errors can be emitted in response to xx_keyboard_filter_manager_v1 events.</para>
        /// </summary>
        public enum ErrorEnum
        {

            /// <summary>
            /// <para>an argument is already bound</para>
            /// </summary>
            AlreadyBound = 1,


            /// <summary>
            /// <para>the keyboard i attached to the wrong seat for this operation</para>
            /// </summary>
            WrongSeat = 2,
        }
        #endregion
            #region Requests

        /// <summary>
        /// <para>Creates a keyboard filter for the given input method object.</para>
        /// </summary>
        /// <remarks>
        /// <para>If the keyboard is removed while the filter is in use, the filter will
        /// be destroyed and this will need to be sent again.</para>
        /// <para>Each keyboard can only have one filter attached to it.</para>
        /// </remarks>
        public XxKeyboardFilterV1 BindToInputMethod( WlKeyboard keyboard, XxInputMethodV1 inputMethod, WlSurface surface, XxKeyboardFilterV1.Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null )
        {
            // Opcode 0 is "bind_to_input_method". Unlike the session requests, the new_id is the
            // last argument here, at index 3, not the first.
            using var call = NWayland.Interop.WaylandCallBuilder.Create(this, 0);

            // The three object arguments must be appended in the order keyboard, inputMethod,
            // surface, because the server reads them at indices 0, 1 and 2.
            call.Arg((WlProxy?)keyboard );
            call.Arg((WlProxy?)inputMethod );
            call.Arg((WlProxy?)surface );
            // The new_id goes last, after the three objects, and the server decodes it with
            // GetServerNewId(3).
            call.ArgNewId( );
            // Each keyboard may have only one filter. A second bind raises already_bound (error
            // 1), and a keyboard on the wrong seat raises wrong_seat (error 2).
            return call.InvokeNewId<XxKeyboardFilterV1>( eventsListener, dispatchOnQueue );
        }

        /// <summary>
        /// <para>Destroys the manager. This doesn't destroy objects created
        /// with the manager.</para>
        /// </summary>
        public void Destroy()
        {
            // Opcode 1 ends only the manager. Filters created through it remain alive.
            using var call = NWayland.Interop.WaylandCallBuilder.Create(this, 1);
            call.Invoke();

        }
        #endregion
        #region Events

        /// <summary>
        /// Incoming event listener interface for the <see cref="XxKeyboardFilterManagerV1" /> interface.
        /// <para>Can be relayed via the inner sealed <see cref="Relay" /> type.</para>
        /// </summary>
        public abstract class Listener : IWlEventsListener
        {
            /// <summary>
            /// This interface declares no events, so every incoming opcode is ignored.
            /// </summary>
            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
            }


            /// <summary>
            /// An event delegation relay class making it easy to stub the protocol interface <see cref="XxKeyboardFilterManagerV1" /> events.
            /// </summary>
            public sealed class Relay : Listener
            {
            }
        }
        #endregion

        #region Server v1 API

        /// <summary>
        /// Server interface instance of the XxKeyboardFilterManagerV1 interface.
        /// </summary>
        /// <remarks>
        /// Posting events from this server instance class can be accomplished by using the server method wrappers,
        /// or by using the WlEventSelector to record a reusable event selection to submit, which could be done
        /// as a static readonly class variable.
        /// </remarks>
        public sealed class Server : NWayland.Server.WlResource, NWayland.Interop.IWlProxyTypeDescriptorProvider
        {
            /// <summary><para>The wayland interface type descriptor.</para></summary>
            public new static WlProxyTypeDescriptor ProxyType => XxKeyboardFilterManagerV1.ProxyType;

            /// <summary>
            /// The server resource is built only through the second factory lambda in ProxyType.
            /// </summary>
            internal Server(NWayland.Server.WlResourceCreationContext context) : base(context)
            {

            }
            #region Server Utility Methods

            /// <summary>
            /// Raise a protocol error for this resource object and client.
            /// </summary>
            public void PostError(ErrorEnum code, string? message = null) => base.PostError((uint) code, message);
            #endregion
        }

        /// <summary>
        /// Incoming client event delegate listener interface for the <see cref="Server" />.
        /// </summary>
        public abstract class ServerListener : IWlEventsListener
        {

            #region Event IDs

            internal static class EventIds
            {
                /// <summary>
                /// Request ids as seen by the server. They must match NativeMethods on the client
                /// side.
                /// </summary>
                public const uint BindToInputMethod = 0;
                public const uint Destroy = 1;
            }
            #endregion

            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                switch (arguments.Opcode)
                {
                    case EventIds.BindToInputMethod:
                        BindToInputMethod(
                            resource: (XxKeyboardFilterManagerV1.Server) arguments.Sender,
                            keyboard: arguments.GetServerResource<global::NWayland.Protocols.Wayland.WlKeyboard.Server>(0),
                            inputMethod: arguments.GetServerResource<global::NWayland.Protocols.InputMethodExperimentalV2.XxInputMethodV1.Server>(1),
                            surface: arguments.GetServerResource<global::NWayland.Protocols.Wayland.WlSurface.Server>(2),
                            extensions: arguments.GetServerNewId<global::NWayland.Protocols.KeyboardFilterExperimentalV1.XxKeyboardFilterV1.Server, global::NWayland.Protocols.KeyboardFilterExperimentalV1.XxKeyboardFilterV1.ServerListener>(3)
                        );
                        return;

                    case EventIds.Destroy:
                        Destroy((XxKeyboardFilterManagerV1.Server) arguments.Sender);
                        return;

                    default:
                        break;
                }
            }

            #region Event Handlers

            /// <summary>
            /// Client event delegate listener interface for the <see cref="Server" />.
            /// <para>Counterpart of [Server::BindToInputMethod()](./Server.cs#L615). <para>Creates a keyboard filter for the given input method object.</para></para>
            /// </summary>
            /// <remarks>
            /// <para>If the keyboard is removed while the filter is in use, the filter will
            /// be destroyed and this will need to be sent again.</para>
            /// <para>Each keyboard can only have one filter attached to it.</para>
            /// </remarks>
            protected abstract void BindToInputMethod(XxKeyboardFilterManagerV1.Server resource, global::NWayland.Protocols.Wayland.WlKeyboard.Server keyboard, global::NWayland.Protocols.InputMethodExperimentalV2.XxInputMethodV1.Server inputMethod, global::NWayland.Protocols.Wayland.WlSurface.Server surface, NewId<global::NWayland.Protocols.KeyboardFilterExperimentalV1.XxKeyboardFilterV1.Server, global::NWayland.Protocols.KeyboardFilterExperimentalV1.XxKeyboardFilterV1.ServerListener> extensions);

            /// <summary>
            /// Client event delegate listener interface for the <see cref="Server" />.
            /// <para>Counterpart of [Server::Destroy()](./Server.cs#L626). <para>Destroys the manager. This doesn't destroy objects created
            /// with the manager.</para></para>
            /// </summary>
            protected abstract void Destroy(XxKeyboardFilterManagerV1.Server resource);
            #endregion
        }
        #endregion
    }
}
