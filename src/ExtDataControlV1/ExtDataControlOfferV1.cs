/*
 * Defines the ext_data_control_offer_v1 interface. The server announces each available MIME type
 * with an offer event, and the client calls Receive, passing a chosen type together with a file
 * descriptor. Listener and ServerListener decode these messages on each side, and ProxyType fixes
 * their opcodes.
 */
using NWayland.Interop;
using NWayland.Protocols.Wayland;
using NWayland.Server;

namespace NWayland.Protocols.ExtDataControlV1;

public sealed class ExtDataControlOfferV1 : WlProxy, IWlProxyTypeDescriptorProvider
{
    public static ExtDataControlOfferV1 Bind(
        WlRegistry registry,
        uint name,
        uint version,
        Listener? eventsListener = null,
        IWlTargetQueue? dispatchOnQueue = null
    ) => registry.Bind<ExtDataControlOfferV1>(
        name,
        version,
        eventsListener,
        dispatchOnQueue
    );
    
    /// <summary>
    /// The fd is sent as a plain int in a file-descriptor argument, as ProxyType declares. The
    /// server side receives it wrapped as a WaylandFd.
    /// </summary>
    public void Receive(string? mimeType, int fd)
    {
        using var builder = WaylandCallBuilder.Create(this, 0);
        builder.Arg(mimeType);
        builder.Arg(fd);
        
        builder.Invoke();
    }
    
    public void Destroy()
    {
        using var builder = WaylandCallBuilder.Create(this, 1);
        
        builder.Invoke();
    }
    
    private ExtDataControlOfferV1(WlProxyCreationContext context) : base(context) { }
    
    public static new ExtDataControlOfferV1 Import(WlDisplay display, IWlTargetQueue queue, nint handle, bool ownsHandle, IWlEventsListener listener)
        => (ExtDataControlOfferV1)Import(ProxyType, display, queue, handle, ownsHandle, listener);
    
    public abstract class Listener : IWlEventsListener
    {
        protected virtual void Offer(ExtDataControlOfferV1 eventSender, string? mimeType)
        { }
        
        /// <summary>
        /// Only opcode 0, offer, is decoded, and its argument 0 is read as a string that may be
        /// null. Other opcodes are ignored.
        /// </summary>
        void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
        {
            if (arguments.Opcode == 0) Offer((ExtDataControlOfferV1)arguments.Sender, arguments.GetString(0));
        }
        
        /// <summary>
        /// Forwards the offer event to OnOffer when that delegate is set. Otherwise the event is
        /// dropped.
        /// </summary>
        public sealed class Relay : Listener
        {
            public delegate void OfferDelegate(ExtDataControlOfferV1 eventSender, string? mimeType);
            
            public OfferDelegate? OnOffer { get; init; }
            
            protected override void Offer(ExtDataControlOfferV1 eventSender, string? mimeType)
                => OnOffer?.Invoke(eventSender, mimeType);
        }
    }
    
    /// <summary>
    /// receive is opcode 0 and destroy is opcode 1, the same numbers that Receive and Destroy pass
    /// to the builder. offer is the only event.
    /// </summary>
    public static WlProxyTypeDescriptor ProxyType { get; } = new WlProxyTypeDescriptor(
        interfaceDescription: WlInterfaceDescription.Create(
            "ext_data_control_offer_v1",
            1
        )
        .AddMethod(WlMessageDescription.Create("receive")
            .Add(WlMessageArgumentDescription.String)
            .Add(WlMessageArgumentDescription.FileDescriptor)
            .Build()
        )
        .AddMethod(WlMessageDescription.Create("destroy")
            .IsDestructor()
            .Build()
        )
        .AddEvent(WlMessageDescription.Create("offer")
            .Add(WlMessageArgumentDescription.String)
            .Build()
        )
        .Build(),
        typeof(ExtDataControlOfferV1),
        ctx => new ExtDataControlOfferV1(ctx),
        false,
        typeof(Server),
        ctx => new Server(ctx)
    );

    /// <summary>
    /// Unlike the other resources in this namespace, this one defines no error codes, so it has no
    /// typed PostError.
    /// </summary>
    public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider
    {
        public static WlProxyTypeDescriptor ProxyType => ExtDataControlOfferV1.ProxyType;
        
        internal Server(WlResourceCreationContext context) : base(context) { }
        
        public void Offer(string? mimeType)
        {
            using var builder = WaylandCallBuilder.Create(this, 0);
            builder.Arg(mimeType);
            
            builder.Invoke();
        }
    }

    public abstract class ServerListener : IWlEventsListener
    {
        protected abstract void Receive(Server resource, string? mimeType, WaylandFd fd);
        
        protected abstract void Destroy(Server resource);
        
        /// <summary>
        /// Opcode 0 yields the MIME type and the descriptor from arguments 0 and 1. Opcode 1 is
        /// Destroy.
        /// </summary>
        void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
        {
            switch (arguments.Opcode)
            {
                case 0:
                    Receive((Server)arguments.Sender, arguments.GetString(0), arguments.GetFd(1));
                    break;
                case 1:
                    Destroy((Server)arguments.Sender);
                    break;
            }
        }
    }
}
