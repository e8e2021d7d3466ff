/*
 * Defines the ext_data_control_source_v1 interface, through which a client supplies selection
 * data. The client announces each MIME type with Offer before the source is handed to the device.
 * The server later sends a send event carrying a requested type and a file descriptor, or a
 * cancelled event with no arguments. Server and ServerListener mirror the same messages for the
 * server side.
 */
using NWayland.Interop;
using NWayland.Protocols.Wayland;
using NWayland.Server;

namespace NWayland.Protocols.ExtDataControlV1;

public sealed class ExtDataControlSourceV1 : WlProxy, IWlProxyTypeDescriptorProvider
{
    public static ExtDataControlSourceV1 Bind(
        WlRegistry registry,
        uint name,
        uint version,
        Listener? eventsListener = null,
        IWlTargetQueue? dispatchOnQueue = null
    ) => registry.Bind<ExtDataControlSourceV1>(
        name,
        version,
        eventsListener,
        dispatchOnQueue
    );
    /// <summary>
    /// Code 1 is the only code. According to ProxyType, it covers an Offer sent after the source
    /// was already set as a selection.
    /// </summary>
    public enum ErrorEnum : int
    {
        InvalidOffer = 1
    }
    
    /// <summary>
    /// Must be called before the source is passed to the device's set_selection. A later call lets
    /// the server post InvalidOffer, as ProxyType's error entry states.
    /// </summary>
    public void Offer(string? mimeType)
    {
        using var builder = WaylandCallBuilder.Create(this, 0);
        builder.Arg(mimeType);
        
        builder.Invoke();
    }
    
    public void Destroy()
    {
        using var builder = WaylandCallBuilder.Create(this, 1);
        
        builder.Invoke();
    }
    
    private ExtDataControlSourceV1(WlProxyCreationContext context) : base(context) { }
    
    public static new ExtDataControlSourceV1 Import(WlDisplay display, IWlTargetQueue queue, nint handle, bool ownsHandle, IWlEventsListener listener)
        => (ExtDataControlSourceV1)Import(ProxyType, display, queue, handle, ownsHandle, listener);
    
    public abstract class Listener : IWlEventsListener
    {
        protected virtual void Send(ExtDataControlSourceV1 eventSender, string? mimeType, WaylandFd fd)
        { }
        
        protected virtual void Cancelled(ExtDataControlSourceV1 eventSender)
        { }
        
        /// <summary>
        /// Opcode 0 hands over the MIME type and a descriptor wrapped as a WaylandFd. Opcode 1
        /// carries no arguments, and other opcodes are ignored.
        /// </summary>
        void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
        {
            switch (arguments.Opcode)
            {
                case 0:
                    Send((ExtDataControlSourceV1)arguments.Sender, arguments.GetString(0), arguments.GetFd(1));
                    break;
                case 1:
                    Cancelled((ExtDataControlSourceV1)arguments.Sender);
                    break;
            }
        }
        
        /// <summary>
        /// Each event has its own init-only delegate, and an event whose delegate is unset is
        /// dropped.
        /// </summary>
        public sealed class Relay : Listener
        {
            public delegate void SendDelegate(ExtDataControlSourceV1 eventSender, string? mimeType, WaylandFd fd);
            
            public SendDelegate? OnSend { get; init; }
            
            protected override void Send(ExtDataControlSourceV1 eventSender, string? mimeType, WaylandFd fd)
                => OnSend?.Invoke(eventSender, mimeType, fd);
            
            public delegate void CancelledDelegate(ExtDataControlSourceV1 eventSender);
            
            public CancelledDelegate? OnCancelled { get; init; }
            
            protected override void Cancelled(ExtDataControlSourceV1 eventSender)
                => OnCancelled?.Invoke(eventSender);
        }
    }
    
    /// <summary>
    /// offer and destroy are requests 0 and 1, and send and cancelled are events 0 and 1.
    /// InvalidOffer is registered here under code 1, along with its name and description.
    /// </summary>
    public static WlProxyTypeDescriptor ProxyType { get; } = new WlProxyTypeDescriptor(
        interfaceDescription: WlInterfaceDescription.Create(
            "ext_data_control_source_v1",
            1
        )
        .AddMethod(WlMessageDescription.Create("offer")
            .Add(WlMessageArgumentDescription.String)
            .Build()
        )
        .AddMethod(WlMessageDescription.Create("destroy")
            .IsDestructor()
            .Build()
        )
        .AddEvent(WlMessageDescription.Create("send")
            .Add(WlMessageArgumentDescription.String)
            .Add(WlMessageArgumentDescription.FileDescriptor)
            .Build()
        )
        .AddEvent(WlMessageDescription.Create("cancelled")
            .Build()
        )
        .AddError(
            (uint)ErrorEnum.InvalidOffer,
            "invalid_offer",
            "offer sent after ext_data_control_device.set_selection"
        )
        .Build(),
        typeof(ExtDataControlSourceV1),
        ctx => new ExtDataControlSourceV1(ctx),
        false,
        typeof(Server),
        ctx => new Server(ctx)
    );

    public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider
    {
        public static WlProxyTypeDescriptor ProxyType => ExtDataControlSourceV1.ProxyType;
        
        internal Server(WlResourceCreationContext context) : base(context) { }
        
        public void PostError(ErrorEnum code, string? message = null)
            => PostError((uint)code, message);
        
        /// <summary>
        /// Sends a plain int as the file-descriptor argument. The client side gets it back as a
        /// WaylandFd through Listener.Send.
        /// </summary>
        public void Send(string? mimeType, int fd)
        {
            using var builder = WaylandCallBuilder.Create(this, 0);
            builder.Arg(mimeType);
            builder.Arg(fd);
            
            builder.Invoke();
        }
        
        /// <summary>
        /// Event 1 carries only the opcode.
        /// </summary>
        public void Cancelled()
        {
            using var builder = WaylandCallBuilder.Create(this, 1);
            
            builder.Invoke();
        }
    }

    public abstract class ServerListener : IWlEventsListener
    {
        protected abstract void Offer(Server resource, string? mimeType);
        
        protected abstract void Destroy(Server resource);
        
        /// <summary>
        /// Offer and Destroy match requests 0 and 1. Both are abstract, so an implementation must
        /// handle each one, and unknown opcodes are skipped.
        /// </summary>
        void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
        {
            switch (arguments.Opcode)
            {
                case 0:
                    Offer((Server)arguments.Sender, arguments.GetString(0));
                    break;
                case 1:
                    Destroy((Server)arguments.Sender);
                    break;
            }
        }
    }
}
