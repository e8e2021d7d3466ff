/*
 * Models wl_shm_pool, which has three requests (create_buffer, destroy and resize) and no events.
 * On the client, CreateBuffer allocates a new id and returns a WlBuffer proxy wired to an optional
 * buffer listener and queue, so the pool acts as the factory for buffers. On the server,
 * ServerListener decodes each request and hands create_buffer a typed NewId for a WlBuffer.Server
 * resource. With no events, the client Listener dispatches nothing and the Server resource sends
 * nothing.
 */
using NWayland.Interop;
using NWayland.Server;
using System;

namespace NWayland.Protocols.Wayland
{
    public sealed class WlShmPool : WlProxy, IWlProxyTypeDescriptorProvider
    {
        /// <summary>
        /// The new_id argument names WlBuffer's descriptor, which gives the created object its type
        /// on both sides.
        /// </summary>
        public new static WlProxyTypeDescriptor ProxyType { get; } = new WlProxyTypeDescriptor(
            WlInterfaceDescription.Create("wl_shm_pool", 2)

            .AddMethod(WlMessageDescription.Create("create_buffer")
                .Add(WlMessageArgumentDescription.NewId(WlBuffer.ProxyType))
                .Add(WlMessageArgumentDescription.Int32)
                .Add(WlMessageArgumentDescription.Int32)
                .Add(WlMessageArgumentDescription.Int32)
                .Add(WlMessageArgumentDescription.Int32)
                .Add(WlMessageArgumentDescription.UInt32)
               .Build())
            .AddMethod(WlMessageDescription.Create("destroy")
                .IsDestructor()
               .Build())
            .AddMethod(WlMessageDescription.Create("resize")
                .Add(WlMessageArgumentDescription.Int32)
               .Build())
            .Build(),
            typeof(WlShmPool),
            ctx => new WlShmPool(ctx),
            false,
            typeof(Server),
            ctx => new Server(ctx));

        public static WlShmPool Bind(WlRegistry registry, uint name, uint version, Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null)
        {
            return registry.Bind<WlShmPool>(name, version, eventsListener, dispatchOnQueue);
        }

        public WlBuffer CreateBuffer(int offset, int width, int height, int stride, WlShm.FormatEnum format, WlBuffer.Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null)
        {
            using var call = WaylandCallBuilder.Create(this, 0);

            // The placeholder for the new object's id is written first because the new id is the
            // first declared argument. The other five follow the declared order of four Int32
            // values and one UInt32.
            call.ArgNewId();
            call.Arg(offset);
            call.Arg(width);
            call.Arg(height);
            call.Arg(stride);
            call.Arg((uint)format);

            // InvokeNewId sends the request and returns the created buffer proxy with the given
            // listener and dispatch queue attached; both default to null.
            return call.InvokeNewId<WlBuffer>(eventsListener, dispatchOnQueue);
        }

        public void Destroy()
        {
            using var call = WaylandCallBuilder.Create(this, 1);
            call.Invoke();
        }

        public void Resize(int size)
        {
            using var call = WaylandCallBuilder.Create(this, 2);

            call.Arg(size);

            call.Invoke();
        }


        private WlShmPool(WlProxyCreationContext context) : base(context)
        {
        }


        public new static WlShmPool Import(WlDisplay display, IWlTargetQueue queue, IntPtr handle, bool ownsHandle, IWlEventsListener? listener)
        {
            return (WlShmPool)WlProxy.Import(ProxyType, display, queue, handle, ownsHandle, listener);
        }

        public abstract class Listener : IWlEventsListener
        {
            /// <summary>
            /// Empty because the interface declares no events.
            /// </summary>
            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
            }
            public sealed class Relay : Listener
            {
            }
        }

        public abstract class ServerListener : IWlEventsListener
        {
            protected abstract void CreateBuffer(Server resource, NewId<WlBuffer.Server, WlBuffer.ServerListener> id, int offset, int width, int height, int stride, WlShm.FormatEnum format);
            protected abstract void Destroy(Server resource);
            protected abstract void Resize(Server resource, int size);

            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                switch (arguments.Opcode)
                {
                    case 0:
                        // Argument 0 becomes a NewId typed to the buffer resource and its server
                        // listener. Arguments 1 to 4 are offset, width, height and stride, and
                        // argument 5 is the format cast from uint to FormatEnum.
                        CreateBuffer((Server)arguments.Sender, arguments.GetServerNewId<WlBuffer.Server, WlBuffer.ServerListener>(0), arguments.GetInt32(1), arguments.GetInt32(2), arguments.GetInt32(3), arguments.GetInt32(4), (WlShm.FormatEnum)arguments.GetUInt32(5));
                        break;
                    case 1:
                        Destroy((Server)arguments.Sender);
                        break;
                    case 2:
                        Resize((Server)arguments.Sender, arguments.GetInt32(0));
                        break;
                }
            }
        }

        public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider
        {
            public new static WlProxyTypeDescriptor ProxyType => WlShmPool.ProxyType;

            internal Server(WlResourceCreationContext context) : base(context)
            {
            }
        }
    }
}
