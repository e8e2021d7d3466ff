using System;
using NWayland.Interop;
using NWayland.Protocols.Wayland;

namespace NWayland.Protocols.ColorRepresentationV1;

public sealed partial class WpColorRepresentationManagerV1 : WlProxy, IWlProxyTypeDescriptorProvider
{
    private WpColorRepresentationManagerV1(WlProxyCreationContext context) : base(context) { }

    /// <summary>
    /// A factory for color representation objects.
    /// 
    /// This global factory interface allows creating wp_color_representation_surface_v1 color
    /// representation objects.
    /// </summary>
    public static WpColorRepresentationManagerV1 Bind(WlRegistry registry, uint name, uint version, Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null)
        => registry.Bind<WpColorRepresentationManagerV1>(name, version, eventsListener, dispatchOnQueue);

    /// <summary>
    /// destroy the factory object
    /// </summary>
    public void Destroy()
    {
        // Opcode 0 is destroy here, unlike the timer, where destroy is opcode 1. Opcodes are
        // positional for each interface.
        using var call = WaylandCallBuilder.Create(this, 0);
        call.Invoke();
    }

    /// <summary>
    /// create a color representation for a given surface
    /// </summary>
    public WpColorRepresentationSurfaceV1 GetSurface(WlSurface surface, WpColorRepresentationSurfaceV1.Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null)
    {
        // The new object id is argument 0 and the surface is argument 1, mirroring the get_surface
        // description in ProxyType.
        using var call = WaylandCallBuilder.Create(this, 1);
        call.ArgNewId();
        call.Arg(surface);
        // The returned proxy gets its own listener and queue; the manager's listener does not
        // receive its events.
        return call.InvokeNewId<WpColorRepresentationSurfaceV1>(eventsListener, dispatchOnQueue, null);
    }

    /// <summary>
    /// The cast is valid only for handles whose interface is wp_color_representation_manager_v1.
    /// </summary>
    public static WpColorRepresentationManagerV1 Import(WlDisplay display, IWlTargetQueue queue, nint handle, bool ownsHandle, IWlEventsListener listener)
        => (WpColorRepresentationManagerV1)WlProxy.Import(ProxyType, display, queue, handle, ownsHandle, listener);

    /// <summary>
    /// Provides type descriptor required by the WlClient communication channel.
    /// </summary>
    public static WlProxyTypeDescriptor ProxyType { get; } = new WlProxyTypeDescriptor(
        WlInterfaceDescription.Create("wp_color_representation_manager_v1", 1)
            .AddMethod(WlMessageDescription.Create("destroy")
                .IsDestructor()
                .Build())
            .AddMethod(WlMessageDescription.Create("get_surface")
                .Add(WlMessageArgumentDescription.NewId(WpColorRepresentationSurfaceV1.ProxyType))
                .Add(WlMessageArgumentDescription.Object(WlSurface.ProxyType))
                .Build())
            .AddEvent(WlMessageDescription.Create("supported_alpha_mode")
                .Add(WlMessageArgumentDescription.UInt32)
                .Build())
            .AddEvent(WlMessageDescription.Create("supported_coefficients_and_ranges")
                .Add(WlMessageArgumentDescription.UInt32)
                .Add(WlMessageArgumentDescription.UInt32)
                .Build())
            .AddEvent(WlMessageDescription.Create("done")
                .Build())
            .AddError(1, "surface_exists", "color representation surface exists already")
            .Build(),
            typeof(WpColorRepresentationManagerV1),
            static ctx => new WpColorRepresentationManagerV1(ctx),
            false, // Version is not used in the ctor so no point in passing it along.
            typeof(Server),
            static ctx => new Server(ctx));    

    /// <summary>
    /// The numbering starts at 1 because that is the only code registered with AddError; there is
    /// no value 0.
    /// </summary>
    public enum ErrorEnum
    {
        SurfaceExists = 1,
    }

    /// <summary>
    /// A factory for color representation objects.
    /// 
    /// This global factory interface allows creating wp_color_representation_surface_v1 color
    /// representation objects.
    /// </summary>
    public abstract class Listener : IWlEventsListener
    {
        protected Listener() { }

        /// <summary>
        /// supported alpha mode
        /// </summary>
        /// 
        /// <remarks>
        /// This event advertises which alpha modes the renderer supports.
        /// 
        /// This event can be emitted multiple times.
        /// </remarks>
        protected virtual void SupportedAlphaMode(WpColorRepresentationManagerV1 eventSender, WpColorRepresentationSurfaceV1.AlphaModeEnum alphaMode) { }

        /// <summary>
        /// supported range, coefficients pair
        /// </summary>
        /// 
        /// <remarks>
        /// This event advertises which combinations of coefficients and color range
        /// are supported by the renderer.
        /// 
        /// The pair described by an event is supported.
        /// 
        /// This event can be emitted multiple times.
        /// </remarks>
        protected virtual void SupportedCoefficientsAndRanges(WpColorRepresentationManagerV1 eventSender, WpColorRepresentationSurfaceV1.CoefficientsEnum coefficients, WpColorRepresentationSurfaceV1.RangeEnum range) { }

        /// <summary>
        /// supported capabilities announcement completed
        /// </summary>
        /// 
        /// <remarks>
        /// This event is used to signal that all supported
        /// capabilities has been announced. The client can assume that whatever
        /// was not advertised is not supported.
        /// </remarks>
        protected virtual void Done(WpColorRepresentationManagerV1 eventSender) { }

        /// <summary>
        /// Event opcodes follow the AddEvent order: supported_alpha_mode, then
        /// supported_coefficients_and_ranges, then done. Unknown opcodes are dropped.
        /// </summary>
        void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
        {
            switch (arguments.Opcode)
            {
                case 0: // supported_alpha_mode
                    // The raw uint is cast straight to the enum without a range check, so a value
                    // outside AlphaModeEnum arrives here as an undefined enum value.
                    SupportedAlphaMode((WpColorRepresentationManagerV1)arguments.Sender, (WpColorRepresentationSurfaceV1.AlphaModeEnum)arguments.GetUInt32(0));
                    break;
                case 1: // supported_coefficients_and_ranges
                    // Argument 0 is the coefficients and argument 1 is the range. Swapping them
                    // would still compile, because both casts accept any uint.
                    SupportedCoefficientsAndRanges((WpColorRepresentationManagerV1)arguments.Sender, (WpColorRepresentationSurfaceV1.CoefficientsEnum)arguments.GetUInt32(0), (WpColorRepresentationSurfaceV1.RangeEnum)arguments.GetUInt32(1));
                    break;
                case 2: // done
                    // Done follows the capability events, so it is the point at which the
                    // advertised set can be treated as complete.
                    Done((WpColorRepresentationManagerV1)arguments.Sender);
                    break;
            }

        }

        /// <summary>
        /// A factory for color representation objects.
        /// 
        /// This global factory interface allows creating wp_color_representation_surface_v1 color
        /// representation objects.
        /// </summary>
        public sealed class Relay : Listener
        {
            /// <summary>
            /// Each callback is init-only and optional; when a callback is null, its event is
            /// silently discarded.
            /// </summary>
            public delegate void SupportedAlphaModeDelegate(WpColorRepresentationManagerV1 eventSender, WpColorRepresentationSurfaceV1.AlphaModeEnum alphaMode);
            public SupportedAlphaModeDelegate? OnSupportedAlphaMode { get; init; }
            protected override void SupportedAlphaMode(WpColorRepresentationManagerV1 eventSender, WpColorRepresentationSurfaceV1.AlphaModeEnum alphaMode) => OnSupportedAlphaMode?.Invoke(eventSender, alphaMode);

            public delegate void SupportedCoefficientsAndRangesDelegate(WpColorRepresentationManagerV1 eventSender, WpColorRepresentationSurfaceV1.CoefficientsEnum coefficients, WpColorRepresentationSurfaceV1.RangeEnum range);
            public SupportedCoefficientsAndRangesDelegate? OnSupportedCoefficientsAndRanges { get; init; }
            protected override void SupportedCoefficientsAndRanges(WpColorRepresentationManagerV1 eventSender, WpColorRepresentationSurfaceV1.CoefficientsEnum coefficients, WpColorRepresentationSurfaceV1.RangeEnum range) => OnSupportedCoefficientsAndRanges?.Invoke(eventSender, coefficients, range);

            public delegate void DoneDelegate(WpColorRepresentationManagerV1 eventSender);
            public DoneDelegate? OnDone { get; init; }
            protected override void Done(WpColorRepresentationManagerV1 eventSender) => OnDone?.Invoke(eventSender);
        }
    }
}
