/*
 * Client and server bindings for wp_pointer_warp_v1 version 1, which has one request that moves a
 * pointer to a fixed-point position on a surface, plus a destructor. WarpPointer encodes its five
 * arguments in the order ProxyType declares them. ServerListener reads them back at the same
 * indices before calling its abstract handler. No events or errors are declared, so Listener
 * ignores dispatched events and Server adds nothing beyond its descriptor.
 */
namespace NWayland.Protocols.PointerWarpV1;

using NWayland.Interop;
using NWayland.Numerics;
using NWayland.Protocols.Wayland;
using NWayland.Server;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Versioning;

public sealed unsafe class WpPointerWarpV1 : WlProxy, IWlProxyTypeDescriptorProvider
{
    public void Destroy()
    {
        using (WaylandCallBuilder builder = WaylandCallBuilder.Create(this, 0))
        {
            builder.Invoke();
        }
    }

    /// <summary>
    /// Sends opcode 1 with x and y as wl_fixed_t values; the serial is passed through unchanged.
    /// </summary>
    public void WarpPointer(WlSurface surface, WlPointer pointer, [NativeTypeName("wl_fixed_t")] WlFixed x, [NativeTypeName("wl_fixed_t")] WlFixed y, [NativeTypeName("uint32_t")] uint serial)
    {
        using (WaylandCallBuilder builder = WaylandCallBuilder.Create(this, 1))
        {
            // The arguments must stay in the order surface, pointer, x, y, serial to match the
            // warp_pointer description. No new_id is reserved because this request creates no
            // object.
            builder.Arg((WlProxy)(surface));
            builder.Arg((WlProxy)(pointer));
            builder.Arg(x);
            builder.Arg(y);
            builder.Arg(serial);
            builder.Invoke();
        }
    }

    #region Infrastructure

    private WpPointerWarpV1(WlProxyCreationContext context) : base(context)
    {
    }

    /// <summary>
    /// Wraps an existing native handle as this proxy type, with ownsHandle passed through.
    /// </summary>
    public static WpPointerWarpV1 Import(WlDisplay display, IWlTargetQueue queue, nint handle, bool ownsHandle, IWlEventsListener listener)
    {
        return (WpPointerWarpV1)Import(ProxyType, display, queue, handle, ownsHandle, listener);
    }

    public static WpPointerWarpV1 Bind(WlRegistry registry, uint name, uint version, Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null)
    {
        return registry.Bind<WpPointerWarpV1>(name, version, eventsListener, dispatchOnQueue);
    }

    /// <summary>
    /// destroy is opcode 0 and warp_pointer is opcode 1; the ServerListener switch uses the same
    /// numbering.
    /// </summary>
    public static WlProxyTypeDescriptor ProxyType { get; } = new WlProxyTypeDescriptor(
        interfaceDescription: WlInterfaceDescription.Create("wp_pointer_warp_v1", 1)
            .AddMethod(WlMessageDescription.Create("destroy")
                .IsDestructor()
                .Build())
            .AddMethod(WlMessageDescription.Create("warp_pointer")
                .Add(WlMessageArgumentDescription.Object(WlSurface.ProxyType))
                .Add(WlMessageArgumentDescription.Object(WlPointer.ProxyType))
                .Add(WlMessageArgumentDescription.Fixed)
                .Add(WlMessageArgumentDescription.Fixed)
                .Add(WlMessageArgumentDescription.UInt32)
                .Build())
            .Build(),
        type: typeof(WpPointerWarpV1),
        factory: static ctx => new WpPointerWarpV1(ctx),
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
        public static WlProxyTypeDescriptor ProxyType => WpPointerWarpV1.ProxyType;

        internal Server(WlResourceCreationContext context) : base(context)
        {
        }
    }

    public abstract class ServerListener : IWlEventsListener
    {
        protected abstract void Destroy(Server resource);

        protected abstract void WarpPointer(Server resource, WlSurface.Server surface, WlPointer.Server pointer, [NativeTypeName("wl_fixed_t")] WlFixed x, [NativeTypeName("wl_fixed_t")] WlFixed y, [NativeTypeName("uint32_t")] uint serial);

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
                        // Indices 0 to 4 mirror the client's argument order, and x and y arrive as
                        // WlFixed values without conversion.
                        this.WarpPointer((Server)arguments.Sender, arguments.GetServerResource<WlSurface.Server>(0), arguments.GetServerResource<WlPointer.Server>(1), arguments.GetWlFixed(2), arguments.GetWlFixed(3), arguments.GetUInt32(4));
                        break;
                    }
            }
        }

        protected ServerListener()
        {
        }
    }
}
