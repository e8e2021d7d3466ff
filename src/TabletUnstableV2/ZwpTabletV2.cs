using NWayland.Interop;
using NWayland.Protocols.Wayland;
using System;

namespace NWayland.Protocols.TabletUnstableV2;

/// <summary>
///     This interface represents a graphics tablet with a defined, fixed set
///     of physical capabilities, e.g. pen hardware capable of pressure or
///     tilt axes. The information is sufficient to be able to reliably write a
///     kernel driver working with a tablet, so that e.g. libinput can operate
///     it without further information from userspace.
///     
///     Once a capability of the tablet is discovered through the events sent
///     to this interface, that capability must not disappear from the
///     hardware.
///     
///     The immutable capabilities are announced right when the interface is
///     first bound. Dynamically appearing and disappearing input devices can
///     be supported by announcing such tool and pad singleton interfaces at
///     any point.
/// </summary>
public sealed class ZwpTabletV2 : WlProxy
{
    /// <summary>
    ///     Binds the wl_registry proxy to the specified name.
    /// </summary>
    /// <param name="registry">Registry to which to bind.</param>
    /// <param name="name">Name to bind to.</param>
    /// <param name="version">Version to request from wl_registry.</param>
    /// <param name="eventsListener">Listener to send events to.</param>
    /// <param name="dispatchOnQueue">
    ///     Event queue on which the events will be dispatched.<br />
    ///     If set to <see langword="null"/>, events will be dispatched on the default queue.
    /// </param>
    /// <exception cref="WaylandProtocolException">
    ///     Failed to bind to specified global.
    /// </exception>
    public static ZwpTabletV2 Bind(
        WlRegistry registry,
        uint name, uint version, Listener? eventsListener = null, WlEventQueue? dispatchOnQueue = null
    ) => registry.Bind<ZwpTabletV2>(name, ProxyType, version, eventsListener, dispatchOnQueue);
    /// <summary>
    ///     This destroys the client's resource for this tablet object.
    /// </summary>
    public void Destroy()
    {
        // Opcode 0 is the index of "destroy" among this type's methods in ProxyType; the two lists
        // must stay in the same order.
        using (var call = WaylandCallBuilder.Create(this, 0))
        {
            call.Invoke();
        }
    }
    /// <summary>
    /// Private so that instances come only from the ProxyType factory, through Bind, Import or the
    /// runtime.
    /// </summary>
    private ZwpTabletV2(WlProxyCreationContext context)
        : base(context)
    {
    }
    /// <summary>
    /// Override only the events you need; every handler defaults to doing nothing.
    /// </summary>
    public abstract class Listener
        : IWlEventsListener
    {
        /// <summary>
        ///     This event is sent in the initial burst of events before the
        ///     &lt;see cref="ZwpTabletV2.Listener.Done"/&gt; event. It provides the human-readable
        ///     tablet device name as advertised by the kernel and/or the hardware
        ///     itself.
        /// </summary>
        protected virtual void Name(
            ZwpTabletV2 eventSender,
            string name
        ) { }
        /// <summary>
        ///     This event is sent in the initial burst of events before the
        ///     &lt;see cref="ZwpTabletV2.Listener.Done"/&gt; event. It provides the USB vendor
        ///     and product ID of the tablet, if those are a valid description for
        ///     the hardware.
        ///     
        ///     It should only ever be sent once, if the tablet has a vendor/product
        ///     pair assigned. If it is sent, the values must match the "product"
        ///     and "vendor" in the &apos;uevent&apos; file for this input device as
        ///     found in /sys.
        /// </summary>
        protected virtual void Id(
            ZwpTabletV2 eventSender,
            uint vid, uint pid
        ) { }
        /// <summary>
        ///     This event is sent in the initial burst of events before the done
        ///     event. It identifies a path that serves as a hint which device in
        ///     /sys corresponds to this tablet; it may be matched with the
        ///     &apos;libinput_path&apos; udev tag or the &apos;path&apos; key in a
        ///     udev_device_get_property_value() call.
        /// </summary>
        protected virtual void Path(
            ZwpTabletV2 eventSender,
            string path
        ) { }
        /// <summary>
        ///     This event is sent immediately to signal the end of the initial
        ///     burst of descriptive events. A client will consider the capabilities
        ///     of this tablet as valid only after receiving this event.
        /// </summary>
        protected virtual void Done(
            ZwpTabletV2 eventSender
        ) { }
        /// <summary>
        ///     Sent when the tablet has been removed from the system. When a tablet
        ///     is removed, some tools may be removed.
        /// </summary>
        protected virtual void Removed(
            ZwpTabletV2 eventSender
        ) { }
        /// <summary>
        /// The opcode is the event's position in the AddEvent list of ProxyType: name 0, id 1, path
        /// 2, done 3, removed 4. Reordering either side sends arguments to the wrong handler.
        /// </summary>
        void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
        {
            // An opcode with no case, such as one from a newer interface version, is dropped
            // without error.
            switch (arguments.Opcode)
            {
                // Name, id and path arrive before done, so store them and act on them only once
                // Done runs.
                case 0:
                    Name(
                        (ZwpTabletV2)arguments.Sender,
                        arguments.GetString(0)
                    );
                    break;
                // Vendor first, then product, in the order given by the two UInt32 entries of the
                // "id" event description.
                case 1:
                    Id(
                        (ZwpTabletV2)arguments.Sender,
                        arguments.GetUInt32(0), arguments.GetUInt32(1)
                    );
                    break;
                case 2:
                    Path(
                        (ZwpTabletV2)arguments.Sender,
                        arguments.GetString(0)
                    );
                    break;
                // Done closes the initial burst; treat the tablet's capabilities as valid only
                // after this.
                case 3:
                    Done(
                        (ZwpTabletV2)arguments.Sender
                    );
                    break;
                // After removal the proxy still exists on the client side; Destroy releases it.
                case 4:
                    Removed(
                        (ZwpTabletV2)arguments.Sender
                    );
                    break;
            }
        }
        /// <summary>
        ///     Relay for events raised on a <see cref="ZwpTabletV2"/>.
        /// </summary>
        public sealed class Relay
            : Listener
        {
            /// <summary>
            /// Init-only, so the handler set is fixed once the relay is built. A null delegate
            /// drops the event.
            /// </summary>
            public NameDelegate? OnName { get; init; }
            protected override void Name(
                ZwpTabletV2 eventSender,
                string name
            ) => OnName?.Invoke(
                eventSender,
                name
            );
            public IdDelegate? OnId { get; init; }
            protected override void Id(
                ZwpTabletV2 eventSender,
                uint vid, uint pid
            ) => OnId?.Invoke(
                eventSender,
                vid, pid
            );
            public PathDelegate? OnPath { get; init; }
            protected override void Path(
                ZwpTabletV2 eventSender,
                string path
            ) => OnPath?.Invoke(
                eventSender,
                path
            );
            public DoneDelegate? OnDone { get; init; }
            protected override void Done(
                ZwpTabletV2 eventSender
            ) => OnDone?.Invoke(
                eventSender
            );
            public RemovedDelegate? OnRemoved { get; init; }
            protected override void Removed(
                ZwpTabletV2 eventSender
            ) => OnRemoved?.Invoke(
                eventSender
            );
            public delegate void NameDelegate(
                ZwpTabletV2 eventSender,
                string name
            );
            public delegate void IdDelegate(
                ZwpTabletV2 eventSender,
                uint vid, uint pid
            );
            public delegate void PathDelegate(
                ZwpTabletV2 eventSender,
                string path
            );
            public delegate void DoneDelegate(
                ZwpTabletV2 eventSender
            );
            public delegate void RemovedDelegate(
                ZwpTabletV2 eventSender
            );
        }
    }
    /// <summary>
    /// Message and argument order here fixes the wire opcodes and the argument indices read in
    /// DispatchEvent. Version 1 is the highest version this description declares.
    /// </summary>
    public static WlProxyTypeDescriptor ProxyType { get; } = new(
        WlInterfaceDescription.Create("zwp_tablet_v2", version: 1)
        .AddMethod(WlMessageDescription.Create("destroy")
            .IsDestructor()
            .Build())
        .AddEvent(WlMessageDescription.Create("name")
            .Add(WlMessageArgumentDescription.String)
            .Build())
        .AddEvent(WlMessageDescription.Create("id")
            .Add(WlMessageArgumentDescription.UInt32)
            .Add(WlMessageArgumentDescription.UInt32)
            .Build())
        .AddEvent(WlMessageDescription.Create("path")
            .Add(WlMessageArgumentDescription.String)
            .Build())
        .AddEvent(WlMessageDescription.Create("done")
            .Build())
        .AddEvent(WlMessageDescription.Create("removed")
            .Build())
        .Build(),
        typeof(ZwpTabletV2),
        context => new ZwpTabletV2(context)
    );
    /// <summary>
    /// ownsHandle decides whether the returned proxy takes over the lifetime of the native handle.
    /// The result is null when WlProxy.Import returns null.
    /// </summary>
    public static ZwpTabletV2? Import(
        WlDisplay display, WlEventQueue? queue,
        nint handle, bool ownsHandle,
        IWlEventsListener? listener
    ) => (ZwpTabletV2?)WlProxy.Import(ProxyType, display, queue, handle, ownsHandle, listener);
}
