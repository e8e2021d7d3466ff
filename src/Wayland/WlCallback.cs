using System;
using NWayland;
using NWayland.Interop;
using NWayland.Server;
namespace NWayland.Protocols.Wayland
{
    /// <summary>
    /// callback object (frozen: objects of this interface always have version 1)
    /// </summary>
    public sealed unsafe class WlCallback : WlProxy, IWlProxyTypeDescriptorProvider
    {
        public static WlCallback Bind(WlRegistry registry, uint name, uint version, WlCallback.Listener eventsListener = null, IWlTargetQueue dispatchOnQueue = null)
        {
            return registry.Bind<WlCallback>(name, version, eventsListener, dispatchOnQueue);
        }

        WlCallback(WlProxyCreationContext context)
            : base(context)
        {
        }

        public static WlCallback Import(WlDisplay display, IWlTargetQueue queue, IntPtr handle, bool ownsHandle, IWlEventsListener listener)
        {
            return (WlCallback)WlProxy.Import(ProxyType, display, queue, handle, ownsHandle, listener);
        }

        /// <summary>
        /// Advertised interface version is 1. Requests are listed in opcode order (none), then events 0.
        /// </summary>
        public static WlProxyTypeDescriptor ProxyType { get; } =
            new(
                WlInterfaceDescription
                .Create("wl_callback", 1)
                .AddEvent(
                    WlMessageDescription
                    .Create("done")
                    .IsDestructor()
                    .Add(WlMessageArgumentDescription.UInt32)
                    .Build()
                )
            .Build(), typeof(WlCallback), (ctx) => new WlCallback(ctx)
            , true, typeof(Server), (ctx) => new Server(ctx));

        /// <summary>
        /// Override only the events you need; unknown opcodes are ignored.
        /// </summary>
        public abstract class Listener : IWlEventsListener
        {
            /// <summary>
            /// done event. The object is destroyed after this event.
            /// </summary>
            protected virtual void Done(WlCallback eventSender, uint callbackData) { }
            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                switch (arguments.Opcode)
                {
                    case 0: this.Done((WlCallback)arguments.Sender, arguments.GetUInt32(0)); break;
                }
            }

            /// <summary>
            /// Delegate-based listener; an unset delegate makes that event a no-op.
            /// </summary>
            public sealed class Relay : WlCallback.Listener
            {
                public delegate void DoneDelegate(WlCallback eventSender, uint callbackData);
                public DoneDelegate OnDone { get; init; }
                protected override void Done(WlCallback eventSender, uint callbackData) { OnDone?.Invoke(eventSender, callbackData); }
            }
        }

        /// <summary>
        /// Compositor-side resource. Each method sends the event whose opcode is its index among the
        /// AddEvent calls in ProxyType.
        /// </summary>
        public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider
        {
            public static WlProxyTypeDescriptor ProxyType => WlCallback.ProxyType;

            internal Server(WlResourceCreationContext context)
                : base(context)
            {
            }

            /// <summary>
            /// done event. Event opcode 0; a destructor, the resource is destroyed once it is sent.
            /// </summary>
            public void Done(uint callbackData)
            {
                using var eventBuilder = WaylandCallBuilder.Create(this, 0);
                eventBuilder.Arg(callbackData);
                eventBuilder.Invoke();
            }
        }

        /// <summary>
        /// Receives client requests, dispatched by opcode in descriptor order. Other opcodes are ignored.
        /// </summary>
        public abstract class ServerListener : IWlEventsListener
        {
            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                switch (arguments.Opcode)
                {
                }
            }
        }
    }
}
