using NWayland.Interop;
using NWayland.Protocols.Wayland;
using NWayland.Server;
using System;

namespace NWayland.Protocols.InputMethodExperimentalV2
{
    #region Proxy
    /// <summary>
    /// input method manager
    /// <para>The input method manager allows the client to become the input method on</para>
    /// <para>a chosen seat.</para>
    /// <para>No more than one input method must be associated with any seat at any</para>
    /// <para>given time.</para>
    /// </summary>
    public sealed class XxInputMethodManagerV2 : WlProxy, IWlProxyTypeDescriptorProvider
    {
        /// <summary>
        /// Binds this type of proxy from <paramref name="registry"/> with specific version.
        /// </summary>
        public static XxInputMethodManagerV2 Bind(NWayland.Protocols.Wayland.WlRegistry registry, uint name, uint version, Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null)
            => registry.Bind<XxInputMethodManagerV2>(name, version, eventsListener, dispatchOnQueue);

        /// <summary>
        /// request an input method object
        /// <para>Request a new input xx_input_method_v1 object associated with a given</para>
        /// <para>seat.</para>
        /// </summary>
        public XxInputMethodV1 GetInputMethod(NWayland.Protocols.Wayland.WlSeat seat, XxInputMethodV1.Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null)
        {
            // get_input_method declares the seat first and the new_id second.
            using var builder = WaylandCallBuilder.Create(this, 0);
            builder.Arg(seat);
            builder.ArgNewId();
            return builder.InvokeNewId<XxInputMethodV1>(eventsListener, dispatchOnQueue);
        }

        /// <summary>
        /// create a positioner object
        /// <para>Create a positioner object. A positioner object is used to position</para>
        /// <para>surfaces relative to some parent surface. See the interface description</para>
        /// <para>and xdg_surface.get_popup for details.</para>
        /// </summary>
        public XxInputPopupPositionerV1 GetPositioner(XxInputPopupPositionerV1.Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null)
        {
            using var builder = WaylandCallBuilder.Create(this, 1);
            builder.ArgNewId();
            return builder.InvokeNewId<XxInputPopupPositionerV1>(eventsListener, dispatchOnQueue);
        }

        /// <summary>
        /// destroy the input method manager
        /// <para>Destroys the xx_input_method_manager_v2 object.</para>
        /// <para>The xx_input_method_v1 objects originating from it remain valid.</para>
        /// </summary>
        public void Destroy()
        {
            using var builder = WaylandCallBuilder.Create(this, 2);
            builder.Invoke();
        }


        private XxInputMethodManagerV2(WlProxyCreationContext context) : base(context) { }
        public static XxInputMethodManagerV2 Import(NWayland.Protocols.Wayland.WlDisplay display, IWlTargetQueue? queue, nint handle, bool ownsHandle, IWlEventsListener? listener)
            => (XxInputMethodManagerV2)WlProxy.Import(ProxyType, display, queue, handle, ownsHandle, listener);
        /// <summary>
        /// Requests in opcode order: get_input_method 0, get_positioner 1, destroy 2. The
        /// interface has no events.
        /// </summary>
        public static WlProxyTypeDescriptor ProxyType { get; } = new WlProxyTypeDescriptor(
            WlInterfaceDescription.Create(@"xx_input_method_manager_v2", 4)
            .AddMethod(
                WlMessageDescription.Create(@"get_input_method")
                .Add(WlMessageArgumentDescription.Object(WlSeat.ProxyType))
                .Add(WlMessageArgumentDescription.NewId(XxInputMethodV1.ProxyType))
                .Build())
            .AddMethod(
                WlMessageDescription.Create(@"get_positioner")
                .Add(WlMessageArgumentDescription.NewId(XxInputPopupPositionerV1.ProxyType))
                .Build())
            .AddMethod(
                WlMessageDescription.Create(@"destroy").IsDestructor()
                .Build())
            .Build(),
            typeof(XxInputMethodManagerV2),
            ctx => new XxInputMethodManagerV2(ctx),
            false,
            typeof(Server),
            ctx => new Server(ctx));


        /// <summary>
        /// input method manager
        /// </summary>
        public abstract class Listener : IWlEventsListener
        {
            /// <summary>
            /// The interface declares no events, so nothing is ever dispatched here.
            /// </summary>
            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                switch (arguments.Opcode)
                {
                }
            }

            /// <summary>
            /// Construct a new <see cref="Listener"/> instance.
            /// </summary>
            protected Listener() : base() { }

            /// <summary>
            /// Event listener that forwards events to delegates.
            /// </summary>
            public sealed class Relay : Listener
            {
            }
        }
        #endregion

        #region Server
        /// <summary>
        /// input method manager
        /// </summary>
        public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider
        {
            /// <summary>
            /// The server resource shares this descriptor with the client proxy.
            /// </summary>
            public static WlProxyTypeDescriptor ProxyType => XxInputMethodManagerV2.ProxyType;

            internal Server(WlResourceCreationContext context) : base(context) { }
        }

        /// <summary>
        /// input method manager
        /// </summary>
        public abstract class ServerListener : IWlEventsListener
        {
            /// <summary>
            /// request an input method object
            /// </summary>
            protected abstract void GetInputMethod(Server resource, NWayland.Protocols.Wayland.WlSeat.Server seat, NewId<XxInputMethodV1.Server, XxInputMethodV1.ServerListener> inputMethod);

            /// <summary>
            /// create a positioner object
            /// </summary>
            protected abstract void GetPositioner(Server resource, NewId<XxInputPopupPositionerV1.Server, XxInputPopupPositionerV1.ServerListener> id);

            /// <summary>
            /// destroy the input method manager
            /// </summary>
            protected abstract void Destroy(Server resource);

            /// <summary>
            /// Requests are matched by opcode in the AddMethod order.
            /// </summary>
            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                switch (arguments.Opcode)
                {
                case 0:
                    // The seat is argument 0 and the new input method argument 1.
                    GetInputMethod((Server)arguments.Sender, arguments.GetServerResource<NWayland.Protocols.Wayland.WlSeat.Server>(0), arguments.GetServerNewId<XxInputMethodV1.Server, XxInputMethodV1.ServerListener>(1));
                    break;
                case 1:
                    GetPositioner((Server)arguments.Sender, arguments.GetServerNewId<XxInputPopupPositionerV1.Server, XxInputPopupPositionerV1.ServerListener>(0));
                    break;
                case 2:
                    Destroy((Server)arguments.Sender);
                    break;
                }
            }

            /// <summary>
            /// Construct an new <see cref="ServerListener"/> instance.
            /// </summary>
            protected ServerListener() : base() { }
        }
        #endregion
    }

}
