using System;
using NWayland;
using NWayland.Interop;
using NWayland.Server;
namespace NWayland.Protocols.Wayland
{
    /// <summary>
    /// the compositor singleton
    /// </summary>
    public sealed unsafe class WlCompositor : WlProxy, IWlProxyTypeDescriptorProvider
    {
        public static WlCompositor Bind(WlRegistry registry, uint name, uint version, WlCompositor.Listener eventsListener = null, IWlTargetQueue dispatchOnQueue = null)
        {
            return registry.Bind<WlCompositor>(name, version, eventsListener, dispatchOnQueue);
        }

        /// <summary>
        /// create new surface. Request opcode 0.
        /// </summary>
        public WlSurface CreateSurface(WlSurface.Listener eventsListener = null, IWlTargetQueue dispatchOnQueue = null)
        {
            using var methodBuilder = WaylandCallBuilder.Create(this, 0);
            methodBuilder.ArgNewId();
            return methodBuilder.InvokeNewId<WlSurface>(eventsListener, dispatchOnQueue);
        }

        /// <summary>
        /// create new region. Request opcode 1.
        /// </summary>
        public WlRegion CreateRegion(WlRegion.Listener eventsListener = null, IWlTargetQueue dispatchOnQueue = null)
        {
            using var methodBuilder = WaylandCallBuilder.Create(this, 1);
            methodBuilder.ArgNewId();
            return methodBuilder.InvokeNewId<WlRegion>(eventsListener, dispatchOnQueue);
        }

        /// <summary>
        /// destroy wl_compositor. Request opcode 2, a destructor, since version 7.
        /// </summary>
        public void Release()
        {
            using var methodBuilder = WaylandCallBuilder.Create(this, 2);
            methodBuilder.Invoke();
        }

        /// Availability flags for the messages that have a `since` version: true when this object's
        /// version is at least that version. Each threshold equals the SinceVersion in ProxyType.
        public bool IsReleaseAvailable => this.Version >= 7;

        WlCompositor(WlProxyCreationContext context)
            : base(context)
        {
        }

        public static WlCompositor Import(WlDisplay display, IWlTargetQueue queue, IntPtr handle, bool ownsHandle, IWlEventsListener listener)
        {
            return (WlCompositor)WlProxy.Import(ProxyType, display, queue, handle, ownsHandle, listener);
        }

        /// <summary>
        /// Advertised interface version is 7. Requests are listed in opcode order 0 to 2, then events (none).
        /// </summary>
        public static WlProxyTypeDescriptor ProxyType { get; } =
            new(
                WlInterfaceDescription
                .Create("wl_compositor", 7)
                .AddMethod(
                    WlMessageDescription
                    .Create("create_surface")
                    .Add(WlMessageArgumentDescription.NewId(WlSurface.ProxyType))
                    .Build()
                )
                .AddMethod(
                    WlMessageDescription
                    .Create("create_region")
                    .Add(WlMessageArgumentDescription.NewId(WlRegion.ProxyType))
                    .Build()
                )
                .AddMethod(
                    WlMessageDescription
                    .Create("release")
                    .SinceVersion(7)
                    .IsDestructor()
                    .Build()
                )
            .Build(), typeof(WlCompositor), (ctx) => new WlCompositor(ctx)
            , false, typeof(Server), (ctx) => new Server(ctx));

        /// <summary>
        /// Override only the events you need; unknown opcodes are ignored.
        /// </summary>
        public abstract class Listener : IWlEventsListener
        {
            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                switch (arguments.Opcode)
                {
                }
            }

            /// <summary>
            /// Delegate-based listener; an unset delegate makes that event a no-op.
            /// </summary>
            public sealed class Relay : WlCompositor.Listener
            {
            }
        }

        /// <summary>
        /// Compositor-side resource. Each method sends the event whose opcode is its index among the
        /// AddEvent calls in ProxyType.
        /// </summary>
        public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider
        {
            public static WlProxyTypeDescriptor ProxyType => WlCompositor.ProxyType;

            internal Server(WlResourceCreationContext context)
                : base(context)
            {
            }
        }

        /// <summary>
        /// Receives client requests, dispatched by opcode in descriptor order. Other opcodes are ignored.
        /// </summary>
        public abstract class ServerListener : IWlEventsListener
        {
            /// <summary>
            /// create new surface.
            /// </summary>
            protected abstract void CreateSurface(Server resource, NewId<WlSurface.Server, WlSurface.ServerListener> id);
            /// <summary>
            /// create new region.
            /// </summary>
            protected abstract void CreateRegion(Server resource, NewId<WlRegion.Server, WlRegion.ServerListener> id);
            /// <summary>
            /// destroy wl_compositor. The resource is destroyed once this returns.
            /// </summary>
            protected abstract void Release(Server resource);

            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                switch (arguments.Opcode)
                {
                    case 0: this.CreateSurface((Server)arguments.Sender, arguments.GetServerNewId<WlSurface.Server, WlSurface.ServerListener>(0)); break;
                    case 1: this.CreateRegion((Server)arguments.Sender, arguments.GetServerNewId<WlRegion.Server, WlRegion.ServerListener>(0)); break;
                    case 2: this.Release((Server)arguments.Sender); break;
                }
            }
        }
    }
}
