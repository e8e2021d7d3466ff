/*
 * Client and server bindings for the text input manager global, whose one request creates text
 * input objects. A static descriptor lists the interface name, version 1 and the single request
 * with its new_id argument. It also supplies the factories that build the client proxy and the
 * server resource. On the client, Bind or Import yields the proxy and CreateTextInput sends opcode
 * 0. On the server, ServerListener turns an incoming opcode 0 into a call that carries the new id.
 */
using System;
using NWayland.Interop;
using NWayland.Protocols.Wayland;
using NWayland.Server;

namespace NWayland.Protocols.TextInputUnstableV1
{
    /// <summary>
    ///  text input manager
    /// 
    ///  A factory for text input objects. This object is a global singleton.
    /// </summary>
    public sealed class ZwpTextInputManagerV1 : WlProxy, IWlProxyTypeDescriptorProvider
    {
        /// <summary>
        /// The position of each AddMethod entry sets its opcode, so create_text_input is opcode 0.
        /// Both CreateTextInput and the case in ServerListener depend on that index, and the NewId
        /// entry ties the created object to the text input descriptor.
        /// </summary>
        public static WlProxyTypeDescriptor ProxyType { get; } = new WlProxyTypeDescriptor(WlInterfaceDescription.Create(
            "zwp_text_input_manager_v1", 1
        ).AddMethod(
            WlMessageDescription.Create(
                "create_text_input"
            ).Add(
                WlMessageArgumentDescription.NewId(ZwpTextInputV1.ProxyType)
            ).Build()
        ).Build(), typeof(ZwpTextInputManagerV1), context => new ZwpTextInputManagerV1(context), false, typeof(Server), ctx => new Server(ctx));
        public static ZwpTextInputManagerV1 Bind(WlRegistry registry,
            uint name, uint version,
            Listener? eventsListener = null,
            IWlTargetQueue? dispatchOnQueue = null)
        {
            return registry.Bind<ZwpTextInputManagerV1>(name, version, eventsListener, dispatchOnQueue);
        }
        
        public ZwpTextInputV1 CreateTextInput(
                ZwpTextInputV1.Listener? eventsListener = null,
                IWlTargetQueue? dispatchOnQueue = null)
        {
            // ArgNewId fills the new_id slot the descriptor declares. InvokeNewId then sends the
            // request and returns the created text input, handing it the optional listener and
            // dispatch queue given here.
            using var _callObject = WaylandCallBuilder.Create(this, 0);
            _callObject.ArgNewId();
            return _callObject.InvokeNewId<ZwpTextInputV1>(eventsListener, dispatchOnQueue);
        }
        
        private ZwpTextInputManagerV1(WlProxyCreationContext context) : base(context)
        {
        }
        
        public static ZwpTextInputManagerV1 Import(WlDisplay display, IWlTargetQueue queue,
            nint handle, bool ownsHandle, IWlEventsListener listener)
        {
            return (ZwpTextInputManagerV1)WlProxy.Import(ProxyType, display, queue, handle, ownsHandle, listener);
        }
        
        public abstract class Listener : IWlEventsListener
        {
            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                // The interface declares no events, so no opcode matches and any incoming event is
                // ignored.
                switch (arguments.Opcode)
                {
                }
            }
            public sealed class Relay : Listener
            {
            }
        }
        public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider
        {
            public static WlProxyTypeDescriptor ProxyType => ZwpTextInputManagerV1.ProxyType;
            internal Server(WlResourceCreationContext context) : base(context)
            {
            }
        }
        public abstract class ServerListener : IWlEventsListener
        {
            protected abstract void CreateTextInput(
                    Server resource,
                    NewId<ZwpTextInputV1.Server, ZwpTextInputV1.ServerListener> id);
            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                switch (arguments.Opcode)
                {
                    case 0:
                        // The new id is read from argument 0, typed with the text input server and
                        // listener types, and passed to the handler with the sender cast back to
                        // Server.
                        CreateTextInput((Server)arguments.Sender,
                            arguments.GetServerNewId<ZwpTextInputV1.Server, ZwpTextInputV1.ServerListener>(0)
                            );
                        break;
                }
            }
        }
    }
}
