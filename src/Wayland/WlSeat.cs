using System;
using NWayland;
using NWayland.Interop;
using NWayland.Server;
namespace NWayland.Protocols.Wayland
{
    /// <summary>
    /// group of input devices
    /// </summary>
    public sealed unsafe class WlSeat : WlProxy, IWlProxyTypeDescriptorProvider
    {
        public static WlSeat Bind(WlRegistry registry, uint name, uint version, WlSeat.Listener eventsListener = null, IWlTargetQueue dispatchOnQueue = null)
        {
            return registry.Bind<WlSeat>(name, version, eventsListener, dispatchOnQueue);
        }

        /// <summary>
        /// return pointer object. Request opcode 0.
        /// </summary>
        public WlPointer GetPointer(WlPointer.Listener eventsListener = null, IWlTargetQueue dispatchOnQueue = null)
        {
            using var methodBuilder = WaylandCallBuilder.Create(this, 0);
            methodBuilder.ArgNewId();
            return methodBuilder.InvokeNewId<WlPointer>(eventsListener, dispatchOnQueue);
        }

        /// <summary>
        /// return keyboard object. Request opcode 1.
        /// </summary>
        public WlKeyboard GetKeyboard(WlKeyboard.Listener eventsListener = null, IWlTargetQueue dispatchOnQueue = null)
        {
            using var methodBuilder = WaylandCallBuilder.Create(this, 1);
            methodBuilder.ArgNewId();
            return methodBuilder.InvokeNewId<WlKeyboard>(eventsListener, dispatchOnQueue);
        }

        /// <summary>
        /// return touch object. Request opcode 2.
        /// </summary>
        public WlTouch GetTouch(WlTouch.Listener eventsListener = null, IWlTargetQueue dispatchOnQueue = null)
        {
            using var methodBuilder = WaylandCallBuilder.Create(this, 2);
            methodBuilder.ArgNewId();
            return methodBuilder.InvokeNewId<WlTouch>(eventsListener, dispatchOnQueue);
        }

        /// <summary>
        /// release the seat object. Request opcode 3, a destructor, since version 5.
        /// </summary>
        public void Release()
        {
            using var methodBuilder = WaylandCallBuilder.Create(this, 3);
            methodBuilder.Invoke();
        }

        /// Availability flags for the messages that have a `since` version: true when this object's
        /// version is at least that version. Each threshold equals the SinceVersion in ProxyType.
        public bool IsReleaseAvailable => this.Version >= 5;
        public bool IsNameEventAvailable => this.Version >= 2;

        WlSeat(WlProxyCreationContext context)
            : base(context)
        {
        }

        public static WlSeat Import(WlDisplay display, IWlTargetQueue queue, IntPtr handle, bool ownsHandle, IWlEventsListener listener)
        {
            return (WlSeat)WlProxy.Import(ProxyType, display, queue, handle, ownsHandle, listener);
        }

        /// <summary>
        /// Advertised interface version is 10. Requests are listed in opcode order 0 to 3, then events 0 to 1.
        /// </summary>
        public static WlProxyTypeDescriptor ProxyType { get; } =
            new(
                WlInterfaceDescription
                .Create("wl_seat", 10)
                .AddMethod(
                    WlMessageDescription
                    .Create("get_pointer")
                    .Add(WlMessageArgumentDescription.NewId(WlPointer.ProxyType))
                    .Build()
                )
                .AddMethod(
                    WlMessageDescription
                    .Create("get_keyboard")
                    .Add(WlMessageArgumentDescription.NewId(WlKeyboard.ProxyType))
                    .Build()
                )
                .AddMethod(
                    WlMessageDescription
                    .Create("get_touch")
                    .Add(WlMessageArgumentDescription.NewId(WlTouch.ProxyType))
                    .Build()
                )
                .AddMethod(
                    WlMessageDescription
                    .Create("release")
                    .SinceVersion(5)
                    .IsDestructor()
                    .Build()
                )
                .AddEvent(
                    WlMessageDescription
                    .Create("capabilities")
                    .Add(WlMessageArgumentDescription.UInt32)
                    .Build()
                )
                .AddEvent(
                    WlMessageDescription
                    .Create("name")
                    .SinceVersion(2)
                    .Add(WlMessageArgumentDescription.String)
                    .Build()
                )
                .AddError(0, "missing_capability", "get_pointer, get_keyboard or get_touch called on seat without the matching capability")
            .Build(), typeof(WlSeat), (ctx) => new WlSeat(ctx)
            , false, typeof(Server), (ctx) => new Server(ctx));

        /// <summary>
        /// Override only the events you need; unknown opcodes are ignored.
        /// </summary>
        public abstract class Listener : IWlEventsListener
        {
            /// <summary>
            /// seat capabilities changed.
            /// </summary>
            protected virtual void Capabilities(WlSeat eventSender, WlSeat.CapabilityEnum capabilities) { }
            /// <summary>
            /// unique identifier for this seat.
            /// </summary>
            protected virtual void Name(WlSeat eventSender, string name) { }
            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                switch (arguments.Opcode)
                {
                    case 0: this.Capabilities((WlSeat)arguments.Sender, (WlSeat.CapabilityEnum)arguments.GetUInt32(0)); break;
                    case 1: this.Name((WlSeat)arguments.Sender, arguments.GetString(0)); break;
                }
            }

            /// <summary>
            /// Delegate-based listener; an unset delegate makes that event a no-op.
            /// </summary>
            public sealed class Relay : WlSeat.Listener
            {
                public delegate void CapabilitiesDelegate(WlSeat eventSender, WlSeat.CapabilityEnum capabilities);
                public CapabilitiesDelegate OnCapabilities { get; init; }
                protected override void Capabilities(WlSeat eventSender, WlSeat.CapabilityEnum capabilities) { OnCapabilities?.Invoke(eventSender, capabilities); }
                public delegate void NameDelegate(WlSeat eventSender, string name);
                public NameDelegate OnName { get; init; }
                protected override void Name(WlSeat eventSender, string name) { OnName?.Invoke(eventSender, name); }
            }
        }

        /// <summary>
        /// Compositor-side resource. Each method sends the event whose opcode is its index among the
        /// AddEvent calls in ProxyType.
        /// </summary>
        public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider
        {
            public static WlProxyTypeDescriptor ProxyType => WlSeat.ProxyType;

            internal Server(WlResourceCreationContext context)
                : base(context)
            {
            }

            /// <summary>
            /// seat capabilities changed. Event opcode 0.
            /// </summary>
            public void Capabilities(WlSeat.CapabilityEnum capabilities)
            {
                using var eventBuilder = WaylandCallBuilder.Create(this, 0);
                eventBuilder.Arg((uint)capabilities);
                eventBuilder.Invoke();
            }

            /// <summary>
            /// unique identifier for this seat. Event opcode 1, since version 2.
            /// </summary>
            public void Name(string name)
            {
                using var eventBuilder = WaylandCallBuilder.Create(this, 1);
                eventBuilder.Arg(name);
                eventBuilder.Invoke();
            }

            /// <summary>
            /// Typed overload that sends the enum as its uint code.
            /// </summary>
            public void PostError(ErrorEnum code, string? message = null) => base.PostError((uint)code, message);
        }

        /// <summary>
        /// Receives client requests, dispatched by opcode in descriptor order. Other opcodes are ignored.
        /// </summary>
        public abstract class ServerListener : IWlEventsListener
        {
            /// <summary>
            /// return pointer object.
            /// </summary>
            protected abstract void GetPointer(Server resource, NewId<WlPointer.Server, WlPointer.ServerListener> id);
            /// <summary>
            /// return keyboard object.
            /// </summary>
            protected abstract void GetKeyboard(Server resource, NewId<WlKeyboard.Server, WlKeyboard.ServerListener> id);
            /// <summary>
            /// return touch object.
            /// </summary>
            protected abstract void GetTouch(Server resource, NewId<WlTouch.Server, WlTouch.ServerListener> id);
            /// <summary>
            /// release the seat object. The resource is destroyed once this returns.
            /// </summary>
            protected abstract void Release(Server resource);

            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                switch (arguments.Opcode)
                {
                    case 0: this.GetPointer((Server)arguments.Sender, arguments.GetServerNewId<WlPointer.Server, WlPointer.ServerListener>(0)); break;
                    case 1: this.GetKeyboard((Server)arguments.Sender, arguments.GetServerNewId<WlKeyboard.Server, WlKeyboard.ServerListener>(0)); break;
                    case 2: this.GetTouch((Server)arguments.Sender, arguments.GetServerNewId<WlTouch.Server, WlTouch.ServerListener>(0)); break;
                    case 3: this.Release((Server)arguments.Sender); break;
                }
            }
        }

        /// <summary>
        /// seat capability bitmask
        /// </summary>
        [Flags]
        public enum CapabilityEnum : uint
        {
            /// <summary>
            /// the seat has pointer devices
            /// </summary>
            Pointer = 1,
            /// <summary>
            /// the seat has one or more keyboards
            /// </summary>
            Keyboard = 2,
            /// <summary>
            /// the seat has touch devices
            /// </summary>
            Touch = 4,
        }

        /// <summary>
        /// wl_seat error values. Values equal the codes passed to AddError in ProxyType.
        /// </summary>
        public enum ErrorEnum : uint
        {
            /// <summary>
            /// get_pointer, get_keyboard or get_touch called on seat without the matching capability
            /// </summary>
            MissingCapability = 0,
        }
    }
}
