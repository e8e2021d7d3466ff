/*
 * Client and server bindings for wp_single_pixel_buffer_manager_v1 version 1. Its one creating
 * request returns a WlBuffer built from four 32-bit red, green, blue and alpha values.
 * CreateU32RgbaBuffer reserves the buffer's new_id before the four channels, and ServerListener
 * reads the id back at index 0 and the channels at indices 1 to 4. The interface declares no
 * events or errors, so Listener and Server carry no logic of their own.
 */
namespace NWayland.Protocols.SinglePixelBufferV1;

using NWayland.Interop;
using NWayland.Numerics;
using NWayland.Protocols.Wayland;
using NWayland.Server;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Versioning;

public sealed unsafe class WpSinglePixelBufferManagerV1 : WlProxy, IWlProxyTypeDescriptorProvider
{
    /// <summary>
    /// Opcode 0, declared as the destructor in ProxyType.
    /// </summary>
    public void Destroy()
    {
        using (WaylandCallBuilder builder = WaylandCallBuilder.Create(this, 0))
        {
            builder.Invoke();
        }
    }

    /// <summary>
    /// Opcode 1; the result is an ordinary WlBuffer proxy, so the optional listener is a
    /// WlBuffer.Listener.
    /// </summary>
    public WlBuffer CreateU32RgbaBuffer(uint r, uint g, uint b, uint a, WlBuffer.Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null)
    {
        using (WaylandCallBuilder builder = WaylandCallBuilder.Create(this, 1))
        {
            // The new_id goes first to match the create_u32_rgba_buffer description. The channels
            // follow in r, g, b, a order and are sent unchanged as unsigned 32-bit values.
            builder.ArgNewId();
            builder.Arg(r);
            builder.Arg(g);
            builder.Arg(b);
            builder.Arg(a);
            return builder.InvokeNewId<WlBuffer>(eventsListener, dispatchOnQueue);
        }
    }

    #region Infrastructure

    private WpSinglePixelBufferManagerV1(WlProxyCreationContext context) : base(context)
    {
    }

    /// <summary>
    /// Wraps an existing native handle as this proxy type, with ownsHandle passed through.
    /// </summary>
    public static WpSinglePixelBufferManagerV1 Import(WlDisplay display, IWlTargetQueue queue, nint handle, bool ownsHandle, IWlEventsListener listener)
    {
        return (WpSinglePixelBufferManagerV1)Import(ProxyType, display, queue, handle, ownsHandle, listener);
    }

    public static WpSinglePixelBufferManagerV1 Bind(WlRegistry registry, uint name, uint version, Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null)
    {
        return registry.Bind<WpSinglePixelBufferManagerV1>(name, version, eventsListener, dispatchOnQueue);
    }

    /// <summary>
    /// destroy is opcode 0 and create_u32_rgba_buffer is opcode 1.
    /// </summary>
    public static WlProxyTypeDescriptor ProxyType { get; } = new WlProxyTypeDescriptor(
        interfaceDescription: WlInterfaceDescription.Create("wp_single_pixel_buffer_manager_v1", 1)
            .AddMethod(WlMessageDescription.Create("destroy")
                .IsDestructor()
                .Build())
            .AddMethod(WlMessageDescription.Create("create_u32_rgba_buffer")
                .Add(WlMessageArgumentDescription.NewId(WlBuffer.ProxyType))
                .Add(WlMessageArgumentDescription.UInt32)
                .Add(WlMessageArgumentDescription.UInt32)
                .Add(WlMessageArgumentDescription.UInt32)
                .Add(WlMessageArgumentDescription.UInt32)
                .Build())
            .Build(),
        type: typeof(WpSinglePixelBufferManagerV1),
        factory: static ctx => new WpSinglePixelBufferManagerV1(ctx),
        isFrozen: false,
        serverType: typeof(Server),
        serverFactory: static ctx => new Server(ctx));
    #endregion

    public abstract class Listener : IWlEventsListener
    {
        void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
        {
        }

        #region Infrastructure

        protected Listener()
        {
        }

        public sealed class Relay : Listener
        {
            public Relay()
            {
            }
        }
        #endregion
    }

    public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider
    {
        public static WlProxyTypeDescriptor ProxyType => WpSinglePixelBufferManagerV1.ProxyType;

        internal Server(WlResourceCreationContext context) : base(context)
        {
        }
    }

    public abstract class ServerListener : IWlEventsListener
    {
        protected abstract void Destroy(Server resource);

        protected abstract void CreateU32RgbaBuffer(Server resource, NewId<WlBuffer.Server, WlBuffer.ServerListener> id, uint r, uint g, uint b, uint a);

        void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
        {
            // An opcode with no matching case calls no handler.
            switch (arguments.Opcode)
            {
                case 0:
                    {
                        this.Destroy((Server)arguments.Sender);
                        break;
                    }

                case 1:
                    {
                        // The compositor's handler receives a NewId typed for WlBuffer.Server and
                        // WlBuffer.ServerListener, plus the four raw channel values in the same
                        // order the client sent them.
                        this.CreateU32RgbaBuffer((Server)arguments.Sender, arguments.GetServerNewId<WlBuffer.Server, WlBuffer.ServerListener>(0), arguments.GetUInt32(1), arguments.GetUInt32(2), arguments.GetUInt32(3), arguments.GetUInt32(4));
                        break;
                    }
            }
        }

        protected ServerListener()
        {
        }
    }
}
