/*
 * Lets a client set the regular and primary selection from source objects, either of which may be
 * null, and learn about offers through events. In Listener, a data_offer event delivers a new
 * offer object, while selection and primary_selection refer to an existing offer or to null;
 * finished carries no arguments. The server side mirrors this: ServerListener decodes the three
 * requests, and Server emits the four events. Every opcode below is the message's position in
 * ProxyType.
 */
using NWayland.Interop;
using NWayland.Protocols.Wayland;
using NWayland.Server;

namespace NWayland.Protocols.ExtDataControlV1;

public sealed class ExtDataControlDeviceV1 : WlProxy, IWlProxyTypeDescriptorProvider
{
    /// <summary>
    /// Binds the global by registry name and version and routes its events to the given listener
    /// and queue.
    /// </summary>
    public static ExtDataControlDeviceV1 Bind(
        WlRegistry registry,
        uint name,
        uint version,
        Listener? eventsListener = null,
        IWlTargetQueue? dispatchOnQueue = null
    ) => registry.Bind<ExtDataControlDeviceV1>(
        name,
        version,
        eventsListener,
        dispatchOnQueue
    );
    /// <summary>
    /// Only one code is defined, and its value is 1, not 0. PostError sends it cast to uint.
    /// </summary>
    public enum ErrorEnum : int
    {
        UsedSource = 1
    }
    
    /// <summary>
    /// The source is nullable both here and in ProxyType, so null reaches the wire as a null
    /// object. ProxyType's used_source error shows that a source can be given only once across both
    /// selection requests.
    /// </summary>
    public void SetSelection(ExtDataControlSourceV1? source)
    {
        using var builder = WaylandCallBuilder.Create(this, 0);
        builder.Arg(source);
        
        builder.Invoke();
    }
    
    public void Destroy()
    {
        using var builder = WaylandCallBuilder.Create(this, 1);
        
        builder.Invoke();
    }
    
    /// <summary>
    /// Uses opcode 2 because destroy sits between the two selection requests in ProxyType.
    /// </summary>
    public void SetPrimarySelection(ExtDataControlSourceV1? source)
    {
        using var builder = WaylandCallBuilder.Create(this, 2);
        builder.Arg(source);
        
        builder.Invoke();
    }
    
    private ExtDataControlDeviceV1(WlProxyCreationContext context) : base(context) { }
    
    public static new ExtDataControlDeviceV1 Import(WlDisplay display, IWlTargetQueue queue, nint handle, bool ownsHandle, IWlEventsListener listener)
        => (ExtDataControlDeviceV1)Import(ProxyType, display, queue, handle, ownsHandle, listener);
    
    /// <summary>
    /// The default handlers do nothing, so a subclass overrides only the events it needs.
    /// </summary>
    public abstract class Listener : IWlEventsListener
    {
        protected virtual void DataOffer(ExtDataControlDeviceV1 eventSender, NewId<ExtDataControlOfferV1, ExtDataControlOfferV1.Listener> id)
        { }
        
        protected virtual void Selection(ExtDataControlDeviceV1 eventSender, ExtDataControlOfferV1? id)
        { }
        
        protected virtual void Finished(ExtDataControlDeviceV1 eventSender)
        { }
        
        protected virtual void PrimarySelection(ExtDataControlDeviceV1 eventSender, ExtDataControlOfferV1? id)
        { }
        
        /// <summary>
        /// Opcodes 0 to 3 follow the event order in ProxyType. data_offer reads argument 0 as a new
        /// id, which is wrapped in a fresh offer. selection and primary_selection instead look up
        /// an existing offer proxy, which may be null. Unknown opcodes are ignored.
        /// </summary>
        void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
        {
            switch (arguments.Opcode)
            {
                case 0:
                    DataOffer((ExtDataControlDeviceV1)arguments.Sender, arguments.GetNewId<ExtDataControlOfferV1, ExtDataControlOfferV1.Listener>(0));
                    break;
                case 1:
                    Selection((ExtDataControlDeviceV1)arguments.Sender, arguments.GetProxy<ExtDataControlOfferV1>(0));
                    break;
                case 2:
                    Finished((ExtDataControlDeviceV1)arguments.Sender);
                    break;
                case 3:
                    PrimarySelection((ExtDataControlDeviceV1)arguments.Sender, arguments.GetProxy<ExtDataControlOfferV1>(0));
                    break;
            }
        }
        
        /// <summary>
        /// Each event has its own init-only delegate, and an event whose delegate is left unset is
        /// dropped silently.
        /// </summary>
        public sealed class Relay : Listener
        {
            public delegate void DataOfferDelegate(ExtDataControlDeviceV1 eventSender, NewId<ExtDataControlOfferV1, ExtDataControlOfferV1.Listener> id);
            
            public DataOfferDelegate? OnDataOffer { get; init; }
            
            protected override void DataOffer(ExtDataControlDeviceV1 eventSender, NewId<ExtDataControlOfferV1, ExtDataControlOfferV1.Listener> id)
                => OnDataOffer?.Invoke(eventSender, id);
            
            public delegate void SelectionDelegate(ExtDataControlDeviceV1 eventSender, ExtDataControlOfferV1? id);
            
            public SelectionDelegate? OnSelection { get; init; }
            
            protected override void Selection(ExtDataControlDeviceV1 eventSender, ExtDataControlOfferV1? id)
                => OnSelection?.Invoke(eventSender, id);
            
            public delegate void FinishedDelegate(ExtDataControlDeviceV1 eventSender);
            
            public FinishedDelegate? OnFinished { get; init; }
            
            protected override void Finished(ExtDataControlDeviceV1 eventSender)
                => OnFinished?.Invoke(eventSender);
            
            public delegate void PrimarySelectionDelegate(ExtDataControlDeviceV1 eventSender, ExtDataControlOfferV1? id);
            
            public PrimarySelectionDelegate? OnPrimarySelection { get; init; }
            
            protected override void PrimarySelection(ExtDataControlDeviceV1 eventSender, ExtDataControlOfferV1? id)
                => OnPrimarySelection?.Invoke(eventSender, id);
        }
    }
    
    /// <summary>
    /// Requests and events are listed in opcode order. The nullable marks on the selection
    /// arguments are what allow null sources and offers, and the used_source error is registered
    /// under code 1.
    /// </summary>
    public static WlProxyTypeDescriptor ProxyType { get; } = new WlProxyTypeDescriptor(
        interfaceDescription: WlInterfaceDescription.Create(
            "ext_data_control_device_v1",
            1
        )
        .AddMethod(WlMessageDescription.Create("set_selection")
            .Add(WlMessageArgumentDescription.Object(ExtDataControlSourceV1.ProxyType).AsNullable())
            .Build()
        )
        .AddMethod(WlMessageDescription.Create("destroy")
            .IsDestructor()
            .Build()
        )
        .AddMethod(WlMessageDescription.Create("set_primary_selection")
            .Add(WlMessageArgumentDescription.Object(ExtDataControlSourceV1.ProxyType).AsNullable())
            .Build()
        )
        .AddEvent(WlMessageDescription.Create("data_offer")
            .Add(WlMessageArgumentDescription.NewId(ExtDataControlOfferV1.ProxyType))
            .Build()
        )
        .AddEvent(WlMessageDescription.Create("selection")
            .Add(WlMessageArgumentDescription.Object(ExtDataControlOfferV1.ProxyType).AsNullable())
            .Build()
        )
        .AddEvent(WlMessageDescription.Create("finished")
            .Build()
        )
        .AddEvent(WlMessageDescription.Create("primary_selection")
            .Add(WlMessageArgumentDescription.Object(ExtDataControlOfferV1.ProxyType).AsNullable())
            .Build()
        )
        .AddError(
            (uint)ErrorEnum.UsedSource,
            "used_source",
            "source given to set_selection or set_primary_selection was already used before"
        )
        .Build(),
        typeof(ExtDataControlDeviceV1),
        ctx => new ExtDataControlDeviceV1(ctx),
        false,
        typeof(Server),
        ctx => new Server(ctx)
    );

    public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider
    {
        public static WlProxyTypeDescriptor ProxyType => ExtDataControlDeviceV1.ProxyType;
        
        internal Server(WlResourceCreationContext context) : base(context) { }
        
        public void PostError(ErrorEnum code, string? message = null)
            => PostError((uint)code, message);
        
        /// <summary>
        /// Emits event 0 with a new id and returns the created offer resource, with the optional
        /// request listener attached. The result type is nullable, so callers should handle null.
        /// </summary>
        public ExtDataControlOfferV1.Server? DataOffer(ExtDataControlOfferV1.ServerListener? requestsListener = null)
        {
            using var builder = WaylandCallBuilder.Create(this, 0);
            builder.ArgNewId();
            
            return builder.InvokeNewId<ExtDataControlOfferV1.Server>(requestsListener, default, default);
        }
        
        /// <summary>
        /// Null is allowed here, matching the nullable argument in ProxyType.
        /// </summary>
        public void Selection(ExtDataControlOfferV1.Server? id)
        {
            using var builder = WaylandCallBuilder.Create(this, 1);
            builder.Arg(id);
            
            builder.Invoke();
        }
        
        /// <summary>
        /// Event 2 has no arguments, so only the opcode is sent.
        /// </summary>
        public void Finished()
        {
            using var builder = WaylandCallBuilder.Create(this, 2);
            
            builder.Invoke();
        }
        
        public void PrimarySelection(ExtDataControlOfferV1.Server? id)
        {
            using var builder = WaylandCallBuilder.Create(this, 3);
            builder.Arg(id);
            
            builder.Invoke();
        }
    }

    /// <summary>
    /// All three requests are abstract, so a server implementation must handle each one.
    /// </summary>
    public abstract class ServerListener : IWlEventsListener
    {
        protected abstract void SetSelection(Server resource, ExtDataControlSourceV1.Server? source);
        
        protected abstract void Destroy(Server resource);
        
        protected abstract void SetPrimarySelection(Server resource, ExtDataControlSourceV1.Server? source);
        
        /// <summary>
        /// Opcode 1 is Destroy, which sits between the two selection requests. The source arguments
        /// are looked up as server resources and may be null, because ProxyType marks them
        /// nullable. Other opcodes are ignored.
        /// </summary>
        void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
        {
            switch (arguments.Opcode)
            {
                case 0:
                    SetSelection((Server)arguments.Sender, arguments.GetServerResource<ExtDataControlSourceV1.Server>(0));
                    break;
                case 1:
                    Destroy((Server)arguments.Sender);
                    break;
                case 2:
                    SetPrimarySelection((Server)arguments.Sender, arguments.GetServerResource<ExtDataControlSourceV1.Server>(0));
                    break;
            }
        }
    }
}
