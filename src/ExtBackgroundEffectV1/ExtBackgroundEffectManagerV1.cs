/*
 * Defines the ext_background_effect_manager_v1 interface for both ends of the connection. On the
 * client, Destroy and GetBackgroundEffect encode requests through WaylandCallBuilder, and Listener
 * decodes the capabilities event into flags. On the server, ServerListener decodes the two
 * requests, and Server sends capabilities or posts protocol errors. Both sides share ProxyType,
 * whose message order fixes every opcode used here.
 */
using NWayland.Interop;
using NWayland.Protocols.Wayland;
using NWayland.Server;

namespace NWayland.Protocols.ExtBackgroundEffectV1;

public sealed class ExtBackgroundEffectManagerV1 : WlProxy, IWlProxyTypeDescriptorProvider
{
    /// <summary>
    /// Binds the global with the given registry name and version. The listener and queue are handed
    /// to the registry, so events on the new object are dispatched through them.
    /// </summary>
    public static ExtBackgroundEffectManagerV1 Bind(
        WlRegistry registry,
        uint name,
        uint version,
        Listener? eventsListener = null,
        IWlTargetQueue? dispatchOnQueue = null
    ) => registry.Bind<ExtBackgroundEffectManagerV1>(
        name,
        version,
        eventsListener,
        dispatchOnQueue
    );
    public enum ErrorEnum : int
    {
        BackgroundEffectExists = 0
    }
    
    /// <summary>
    /// Because this is a flags enum, a capabilities value can carry several bits. For example, 1
    /// decodes as Blur, while 3 decodes as Blur plus an unnamed bit 2 that the cast keeps.
    /// </summary>
    [System.Flags]
    public enum CapabilityEnum : int
    {
        Blur = 1
    }
    
    public void Destroy()
    {
        using var builder = WaylandCallBuilder.Create(this, 0);
        
        builder.Invoke();
    }
    
    public ExtBackgroundEffectSurfaceV1 GetBackgroundEffect(WlSurface surface, ExtBackgroundEffectSurfaceV1.Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null)
    {
        // Opcode 1 is get_background_effect's position in ProxyType. Arguments follow the declared
        // order: the new id placeholder first, then the surface.
        using var builder = WaylandCallBuilder.Create(this, 1);
        builder.ArgNewId();
        builder.Arg(surface);
        
        // Creates the proxy for the new id and attaches the given listener and queue. ProxyType's
        // background_effect_exists error covers asking again for a surface that already has one.
        return builder.InvokeNewId<ExtBackgroundEffectSurfaceV1>(eventsListener, dispatchOnQueue, default);
    }
    
    private ExtBackgroundEffectManagerV1(WlProxyCreationContext context) : base(context) { }
    
    public static new ExtBackgroundEffectManagerV1 Import(WlDisplay display, IWlTargetQueue queue, nint handle, bool ownsHandle, IWlEventsListener listener)
        => (ExtBackgroundEffectManagerV1)Import(ProxyType, display, queue, handle, ownsHandle, listener);
    
    public abstract class Listener : IWlEventsListener
    {
        protected virtual void Capabilities(ExtBackgroundEffectManagerV1 eventSender, CapabilityEnum flags)
        { }
        
        /// <summary>
        /// Only opcode 0 is decoded, and any other opcode is ignored. Argument 0 is read as an
        /// unsigned integer and cast directly to the flags enum.
        /// </summary>
        void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
        {
            if (arguments.Opcode == 0)
                Capabilities((ExtBackgroundEffectManagerV1)arguments.Sender, (CapabilityEnum)arguments.GetUInt32(0));
        }
        
        /// <summary>
        /// Forwards the event to a delegate that is set at initialization. If no delegate is set,
        /// the event is dropped.
        /// </summary>
        public sealed class Relay : Listener
        {
            public delegate void CapabilitiesDelegate(ExtBackgroundEffectManagerV1 eventSender, CapabilityEnum flags);
            
            public CapabilitiesDelegate? OnCapabilities { get; init; }
            
            protected override void Capabilities(ExtBackgroundEffectManagerV1 eventSender, CapabilityEnum flags)
                => OnCapabilities?.Invoke(eventSender, flags);
        }
    }
    
    /// <summary>
    /// This is the wire description shared by client and server. The order of the AddMethod and
    /// AddEvent calls defines the opcodes, so reordering them breaks every builder call and
    /// dispatch switch in this type.
    /// </summary>
    public static WlProxyTypeDescriptor ProxyType { get; } = new WlProxyTypeDescriptor(
        interfaceDescription: WlInterfaceDescription.Create(
            "ext_background_effect_manager_v1",
            1
        )
        .AddMethod(WlMessageDescription.Create("destroy")
            .IsDestructor()
            .Build()
        )
        .AddMethod(WlMessageDescription.Create("get_background_effect")
            .Add(WlMessageArgumentDescription.NewId(ExtBackgroundEffectSurfaceV1.ProxyType))
            .Add(WlMessageArgumentDescription.Object(WlSurface.ProxyType))
            .Build()
        )
        .AddEvent(WlMessageDescription.Create("capabilities")
            .Add(WlMessageArgumentDescription.UInt32)
            .Build()
        )
        .AddError(
            (uint)ErrorEnum.BackgroundEffectExists,
            "background_effect_exists",
            "the surface already has a background effect object"
        )
        .Build(),
        typeof(ExtBackgroundEffectManagerV1),
        ctx => new ExtBackgroundEffectManagerV1(ctx),
        false,
        typeof(Server),
        ctx => new Server(ctx)
    );

    public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider
    {
        public static WlProxyTypeDescriptor ProxyType => ExtBackgroundEffectManagerV1.ProxyType;
        
        internal Server(WlResourceCreationContext context) : base(context) { }
        
        public void PostError(ErrorEnum code, string? message = null)
            => PostError((uint)code, message);
        
        public void Capabilities(CapabilityEnum flags)
        {
            using var builder = WaylandCallBuilder.Create(this, 0);
            builder.Arg((uint)flags);
            
            builder.Invoke();
        }
    }

    public abstract class ServerListener : IWlEventsListener
    {
        protected abstract void Destroy(Server resource);
        
        protected abstract void GetBackgroundEffect(Server resource, NewId<ExtBackgroundEffectSurfaceV1.Server, ExtBackgroundEffectSurfaceV1.ServerListener> id, WlSurface.Server surface);
        
        /// <summary>
        /// Opcode 0 maps to Destroy, and opcode 1 maps to GetBackgroundEffect, whose arguments 0
        /// and 1 are the new id and the surface resource. Other opcodes are not handled.
        /// </summary>
        void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
        {
            switch (arguments.Opcode)
            {
                case 0:
                    Destroy((Server)arguments.Sender);
                    break;
                case 1:
                    GetBackgroundEffect((Server)arguments.Sender, arguments.GetServerNewId<ExtBackgroundEffectSurfaceV1.Server, ExtBackgroundEffectSurfaceV1.ServerListener>(0), arguments.GetServerResource<WlSurface.Server>(1));
                    break;
            }
        }
    }
}
