/*
 * Client and server bindings for wp_tearing_control_v1 version 1, which sends a single
 * presentation hint, Vsync or Async, and has a destructor. Here set_presentation_hint is opcode 0
 * and destroy is opcode 1, and both the client methods and the ServerListener switch follow that
 * order. The hint travels as an unsigned integer and is converted back to PresentationHintEnum on
 * receipt.
 */
namespace NWayland.Protocols.TearingControlV1;

using NWayland.Interop;
using NWayland.Numerics;
using NWayland.Protocols.Wayland;
using NWayland.Server;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Versioning;

public sealed unsafe class WpTearingControlV1 : WlProxy, IWlProxyTypeDescriptorProvider
{
    [NativeTypeName("enum wp_tearing_control_v1_presentation_hint")]
    public enum PresentationHintEnum
    {
        /// <summary>
        /// The numeric value is what goes on the wire: Vsync is 0 and Async is 1.
        /// </summary>
        Vsync = 0,

        Async = 1,
    }

    public void SetPresentationHint([NativeTypeName("enum wp_tearing_control_v1_presentation_hint")] PresentationHintEnum hint)
    {
        using (WaylandCallBuilder builder = WaylandCallBuilder.Create(this, 0))
        {
            // The enum is cast through int to uint to fill the UInt32 argument; for example, Async
            // goes out as 1.
            builder.Arg((uint)(int)(hint));
            builder.Invoke();
        }
    }

    public void Destroy()
    {
        // Opcode 1 here rather than 0, because destroy is declared second in ProxyType.
        using (WaylandCallBuilder builder = WaylandCallBuilder.Create(this, 1))
        {
            builder.Invoke();
        }
    }

    #region Infrastructure

    private WpTearingControlV1(WlProxyCreationContext context) : base(context)
    {
    }

    public static WpTearingControlV1 Import(WlDisplay display, IWlTargetQueue queue, nint handle, bool ownsHandle, IWlEventsListener listener)
    {
        return (WpTearingControlV1)Import(ProxyType, display, queue, handle, ownsHandle, listener);
    }

    public static WpTearingControlV1 Bind(WlRegistry registry, uint name, uint version, Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null)
    {
        return registry.Bind<WpTearingControlV1>(name, version, eventsListener, dispatchOnQueue);
    }

    /// <summary>
    /// Message order defines the opcodes, so reordering these entries would break both the client
    /// calls and the server dispatch.
    /// </summary>
    public static WlProxyTypeDescriptor ProxyType { get; } = new WlProxyTypeDescriptor(
        interfaceDescription: WlInterfaceDescription.Create("wp_tearing_control_v1", 1)
            .AddMethod(WlMessageDescription.Create("set_presentation_hint")
                .Add(WlMessageArgumentDescription.UInt32)
                .Build())
            .AddMethod(WlMessageDescription.Create("destroy")
                .IsDestructor()
                .Build())
            .Build(),
        type: typeof(WpTearingControlV1),
        factory: static ctx => new WpTearingControlV1(ctx),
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
        public static WlProxyTypeDescriptor ProxyType => WpTearingControlV1.ProxyType;

        internal Server(WlResourceCreationContext context) : base(context)
        {
        }
    }

    public abstract class ServerListener : IWlEventsListener
    {
        protected abstract void SetPresentationHint(Server resource, [NativeTypeName("enum wp_tearing_control_v1_presentation_hint")] PresentationHintEnum hint);

        protected abstract void Destroy(Server resource);

        void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
        {
            // An opcode with no matching case calls no handler.
            switch (arguments.Opcode)
            {
                case 0:
                    {
                        // Reverses the client's conversion: a received 1 becomes Async and 0
                        // becomes Vsync.
                        this.SetPresentationHint((Server)arguments.Sender, (PresentationHintEnum)(int)(arguments.GetUInt32(0)));
                        break;
                    }

                case 1:
                    {
                        this.Destroy((Server)arguments.Sender);
                        break;
                    }
            }
        }

        protected ServerListener()
        {
        }
    }
}
