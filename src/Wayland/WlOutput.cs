/*
 * Describes the wl_output interface for both ends of a connection. The client proxy has a single
 * request, release, and receives six events that Listener decodes by opcode into typed virtual
 * calls; Relay turns those calls into optional delegates. On the server, the Server resource emits
 * the same six events with matching argument order, and ServerListener decodes the release
 * request. Several messages exist only from a later interface version, and the Is...Available
 * properties repeat those version thresholds. The enums give typed form to integer arguments that
 * travel on the wire as Int32 or UInt32.
 */
using System;
using NWayland;
using NWayland.Interop;
using NWayland.Server;
namespace NWayland.Protocols.Wayland
{
    public sealed unsafe class WlOutput : WlProxy, IWlProxyTypeDescriptorProvider
    {
        public static WlOutput Bind(WlRegistry registry, uint name, uint version, WlOutput.Listener eventsListener = null, IWlTargetQueue dispatchOnQueue = null)
        {
            // Passes the listener and queue through unchanged; both default to null.
            return registry.Bind<WlOutput>(name, version, eventsListener, dispatchOnQueue);
        }

        public void Release()
        {
            // Opcode 0 is release, the only request; ProxyType gives it SinceVersion(3), the same
            // threshold IsReleaseAvailable checks.
            using var methodBuilder = WaylandCallBuilder.Create(this, 0);
            methodBuilder.Invoke();
        }

        /// Availablity flags for the messages that have `since` version number.
        /// Availability indicated `true` if this proxy object is created by the registry object that has same-or-newer version of this interface.
        /// Receiving a message that is described defined in newer-version of this interface would cause protocol error.
        /// Only request flags are useful in most of cases, because it's hard to check if your event listener set is compatible with all the newer-version of the interface.
        public bool IsReleaseAvailable => this.Version >= 3;
        /// <summary>
        /// Each threshold repeats a SinceVersion value from ProxyType: done and scale are version
        /// 2, name and description version 4, so a change to one must be made in both places.
        /// </summary>
        public bool IsDoneEventAvailable => this.Version >= 2;
        public bool IsScaleEventAvailable => this.Version >= 2;
        public bool IsNameEventAvailable => this.Version >= 4;
        public bool IsDescriptionEventAvailable => this.Version >= 4;

        /// <summary>
        /// Private; only the client factory lambda in ProxyType constructs instances.
        /// </summary>
        WlOutput(WlProxyCreationContext context)
            : base(context)
        {
        }

        public static WlOutput Import(WlDisplay display, IWlTargetQueue queue, IntPtr handle, bool ownsHandle, IWlEventsListener listener)
        {
            // The proxy returned for the handle is cast back to WlOutput, the client type
            // registered in ProxyType.
            return (WlOutput)WlProxy.Import(ProxyType, display, queue, handle, ownsHandle, listener);
        }

        /// <summary>
        /// Advertises version 4 and lists events in opcode order 0 to 5 (geometry, mode, done,
        /// scale, name, description), an order that both the client switch and the Server event
        /// methods hard-code.
        /// </summary>
        public static WlProxyTypeDescriptor ProxyType { get; } =
            new(
                WlInterfaceDescription
                .Create("wl_output", 4)
                .AddMethod(
                    WlMessageDescription
                    .Create("release")
                    .SinceVersion(3)
                    .IsDestructor()
                    .Build()
                )
                .AddEvent(
                    WlMessageDescription
                    .Create("geometry")
                    .Add(WlMessageArgumentDescription.Int32)
                    .Add(WlMessageArgumentDescription.Int32)
                    .Add(WlMessageArgumentDescription.Int32)
                    .Add(WlMessageArgumentDescription.Int32)
                    .Add(WlMessageArgumentDescription.Int32)
                    .Add(WlMessageArgumentDescription.String)
                    .Add(WlMessageArgumentDescription.String)
                    .Add(WlMessageArgumentDescription.Int32)
                    .Build()
                )
                .AddEvent(
                    WlMessageDescription
                    .Create("mode")
                    .Add(WlMessageArgumentDescription.UInt32)
                    .Add(WlMessageArgumentDescription.Int32)
                    .Add(WlMessageArgumentDescription.Int32)
                    .Add(WlMessageArgumentDescription.Int32)
                    .Build()
                )
                .AddEvent(
                    WlMessageDescription
                    .Create("done")
                    .SinceVersion(2)
                    .Build()
                )
                .AddEvent(
                    WlMessageDescription
                    .Create("scale")
                    .SinceVersion(2)
                    .Add(WlMessageArgumentDescription.Int32)
                    .Build()
                )
                .AddEvent(
                    WlMessageDescription
                    .Create("name")
                    .SinceVersion(4)
                    .Add(WlMessageArgumentDescription.String)
                    .Build()
                )
                .AddEvent(
                    WlMessageDescription
                    .Create("description")
                    .SinceVersion(4)
                    .Add(WlMessageArgumentDescription.String)
                    .Build()
                )
            .Build(), typeof(WlOutput), (ctx) => new WlOutput(ctx)
            , false, typeof(Server), (ctx) => new Server(ctx));

        /// <summary>
        /// Every handler is virtual with an empty body, so a subclass overrides only the events it
        /// needs and the rest are ignored.
        /// </summary>
        public abstract class Listener : IWlEventsListener
        {
            // Called by private member `DispatchEvent`.
            protected virtual void Geometry(WlOutput eventSender, System.Int32 x, System.Int32 y, System.Int32 physicalWidth, System.Int32 physicalHeight, WlOutput.SubpixelEnum subpixel, System.String make, System.String model, WlOutput.TransformEnum transform) { }
            protected virtual void Mode(WlOutput eventSender, WlOutput.ModeEnum flags, System.Int32 width, System.Int32 height, System.Int32 refresh) { }
            protected virtual void Done(WlOutput eventSender) { }
            protected virtual void Scale(WlOutput eventSender, System.Int32 factor) { }
            protected virtual void Name(WlOutput eventSender, System.String name) { }
            protected virtual void Description(WlOutput eventSender, System.String description) { }
            /// <summary>
            /// The opcode picks the handler, and arguments are read by index in description order.
            /// Integers for subpixel, transform and mode flags are cast straight to enums, so a
            /// number outside the declared members still arrives typed as that enum.
            /// </summary>
            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                switch (arguments.Opcode)
                {
                    // Geometry reads indices 0 to 7: five Int32 values, two strings, then one
                    // Int32; index 4 becomes subpixel and index 7 transform.
                    case 0: this.Geometry((WlOutput)arguments.Sender, arguments.GetInt32(0), arguments.GetInt32(1), arguments.GetInt32(2), arguments.GetInt32(3), (WlOutput.SubpixelEnum)arguments.GetInt32(4), arguments.GetString(5), arguments.GetString(6), (WlOutput.TransformEnum)arguments.GetInt32(7)); break;
                    // flags is read with GetUInt32 because mode's first argument is declared
                    // UInt32; for example 3 becomes Current | Preferred.
                    case 1: this.Mode((WlOutput)arguments.Sender, (WlOutput.ModeEnum)arguments.GetUInt32(0), arguments.GetInt32(1), arguments.GetInt32(2), arguments.GetInt32(3)); break;
                    case 2: this.Done((WlOutput)arguments.Sender); break;
                    case 3: this.Scale((WlOutput)arguments.Sender, arguments.GetInt32(0)); break;
                    case 4: this.Name((WlOutput)arguments.Sender, arguments.GetString(0)); break;
                    case 5: this.Description((WlOutput)arguments.Sender, arguments.GetString(0)); break;
                }
            }
            /// <summary>
            /// Relay forwards each event to a delegate property; a delegate left null turns that
            /// event into a no-op through ?.Invoke.
            /// </summary>
            public sealed class Relay : WlOutput.Listener
            {
                public delegate void GeometryDelegate(WlOutput eventSender, System.Int32 x, System.Int32 y, System.Int32 physicalWidth, System.Int32 physicalHeight, WlOutput.SubpixelEnum subpixel, System.String make, System.String model, WlOutput.TransformEnum transform);
                /// <summary>
                /// Init-only, so the handler is set in an object initializer and cannot be replaced
                /// after construction; the other On... properties follow the same rule.
                /// </summary>
                public GeometryDelegate OnGeometry { get; init; }
                // Called by private member `DispatchEvent`.
                protected override void Geometry(WlOutput eventSender, System.Int32 x, System.Int32 y, System.Int32 physicalWidth, System.Int32 physicalHeight, WlOutput.SubpixelEnum subpixel, System.String make, System.String model, WlOutput.TransformEnum transform) { OnGeometry?.Invoke(eventSender, x, y, physicalWidth, physicalHeight, subpixel, make, model, transform); }
                public delegate void ModeDelegate(WlOutput eventSender, WlOutput.ModeEnum flags, System.Int32 width, System.Int32 height, System.Int32 refresh);
                public ModeDelegate OnMode { get; init; }
                // Called by private member `DispatchEvent`.
                protected override void Mode(WlOutput eventSender, WlOutput.ModeEnum flags, System.Int32 width, System.Int32 height, System.Int32 refresh) { OnMode?.Invoke(eventSender, flags, width, height, refresh); }
                public delegate void DoneDelegate(WlOutput eventSender);
                public DoneDelegate OnDone { get; init; }
                // Called by private member `DispatchEvent`.
                protected override void Done(WlOutput eventSender) { OnDone?.Invoke(eventSender); }
                public delegate void ScaleDelegate(WlOutput eventSender, System.Int32 factor);
                public ScaleDelegate OnScale { get; init; }
                // Called by private member `DispatchEvent`.
                protected override void Scale(WlOutput eventSender, System.Int32 factor) { OnScale?.Invoke(eventSender, factor); }
                public delegate void NameDelegate(WlOutput eventSender, System.String name);
                public NameDelegate OnName { get; init; }
                // Called by private member `DispatchEvent`.
                protected override void Name(WlOutput eventSender, System.String name) { OnName?.Invoke(eventSender, name); }
                public delegate void DescriptionDelegate(WlOutput eventSender, System.String description);
                public DescriptionDelegate OnDescription { get; init; }
                // Called by private member `DispatchEvent`.
                protected override void Description(WlOutput eventSender, System.String description) { OnDescription?.Invoke(eventSender, description); }
            }
        }

        public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider
        {
            /// <summary>
            /// Forwards to the outer ProxyType, so client and server read one shared description.
            /// </summary>
            public static WlProxyTypeDescriptor ProxyType => WlOutput.ProxyType;

            internal Server(WlResourceCreationContext context)
                : base(context)
            {
            }
            /// <summary>
            /// Arguments are appended in the order of the geometry event description; the two enums
            /// are converted back to int to fill its Int32 slots.
            /// </summary>
            public void Geometry(System.Int32 x, System.Int32 y, System.Int32 physicalWidth, System.Int32 physicalHeight, WlOutput.SubpixelEnum subpixel, System.String make, System.String model, WlOutput.TransformEnum transform){ 
            using var eventBuilder = WaylandCallBuilder.Create(this, 0);
            eventBuilder.Arg(x);
            eventBuilder.Arg(y);
            eventBuilder.Arg(physicalWidth);
            eventBuilder.Arg(physicalHeight);
            eventBuilder.Arg((int)subpixel);
            eventBuilder.Arg(make);
            eventBuilder.Arg(model);
            eventBuilder.Arg((int)transform);
            eventBuilder.Invoke();
            }
            public void Mode(WlOutput.ModeEnum flags, System.Int32 width, System.Int32 height, System.Int32 refresh){ 
            using var eventBuilder = WaylandCallBuilder.Create(this, 1);
            // Cast to uint to fill mode's UInt32 first slot; Current | Preferred is sent as 3.
            eventBuilder.Arg((uint)flags);
            eventBuilder.Arg(width);
            eventBuilder.Arg(height);
            eventBuilder.Arg(refresh);
            eventBuilder.Invoke();
            }
            public void Done(){ 
            // Done has no arguments; opcode 2 is the third AddEvent entry.
            using var eventBuilder = WaylandCallBuilder.Create(this, 2);
            eventBuilder.Invoke();
            }
            public void Scale(System.Int32 factor){ 
            using var eventBuilder = WaylandCallBuilder.Create(this, 3);
            eventBuilder.Arg(factor);
            eventBuilder.Invoke();
            }
            public void Name(System.String name){ 
            // name and description are opcodes 4 and 5, both declared SinceVersion(4) in
            // ProxyType.
            using var eventBuilder = WaylandCallBuilder.Create(this, 4);
            eventBuilder.Arg(name);
            eventBuilder.Invoke();
            }
            public void Description(System.String description){ 
            using var eventBuilder = WaylandCallBuilder.Create(this, 5);
            eventBuilder.Arg(description);
            eventBuilder.Invoke();
            }
        }

        /// <summary>
        /// Receives client requests; release, opcode 0, is the only request, so Release is the one
        /// member an implementation must supply.
        /// </summary>
        public abstract class ServerListener : IWlEventsListener
        {
            protected abstract void Release(Server resource);
            
            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                switch (arguments.Opcode)
                {
                    // Any opcode other than 0 matches no case and produces no call.
                    case 0: this.Release((Server)arguments.Sender); break;
                }
            }
        }

        /// <summary>
        /// [Flags] lets the bits combine: Current (1) | Preferred (2) = 3 marks a mode as both.
        /// </summary>
        [Flags]
        public enum ModeEnum
        {
            Current = 1 << 0,
            Preferred = 1 << 1,
        }
        
        /// <summary>
        /// Values 0 to 5 travel as the Int32 at index 4 of the geometry event.
        /// </summary>
        public enum SubpixelEnum
        {
            Unknown = 0,
            None = 1,
            HorizontalRgb = 2,
            HorizontalBgr = 3,
            VerticalRgb = 4,
            VerticalBgr = 5,
        }
        
        /// <summary>
        /// Each Flipped value is Flipped (4) plus the matching rotation value, for example
        /// Flipped180 = 4 + k_180 (2) = 6; the whole range 0 to 7 travels as an Int32.
        /// </summary>
        public enum TransformEnum
        {
            Normal = 0,
            k_90 = 1,
            k_180 = 2,
            k_270 = 3,
            Flipped = 4,
            Flipped90 = 5,
            Flipped180 = 6,
            Flipped270 = 7,
        }
    }
}
