namespace NWayland.Protocols.CursorShapeV1
{
    using NWayland.Interop;
    using NWayland.Protocols.Wayland;
    using NWayland.Server;
    using System;

    /// <summary>
    /// manage cursor shape devices
    /// 
    /// This global offers an alternative, optional way to set cursor images. This
    /// new way uses enumerated cursors instead of a wl_surface like
    /// wl_pointer.set_cursor does.
    /// 
    /// Warning! The protocol described in this file is experimental and backward
    /// incompatible changes may be made. Backward compatible changes may be added
    /// together with the corresponding interface version bump.
    /// Backward incompatible changes are done by bumping the version number in
    /// the protocol and interface names and resetting the interface version.
    /// Once the protocol is to be declared stable, the 'z' prefix and the version
    /// number in the protocol and interface names are removed and the interface
    /// version number is reset.
    /// </summary>
    public sealed class WpCursorShapeManagerV1 :
        WlProxy,
        IWlProxyTypeDescriptorProvider
    {
        /// <summary>
        /// Binds a proxy to the specified registry in the target <see cref="WlRegistry"/>.
        /// </summary>
        /// <param name="registry">The target Wayland registry.</param>
        /// <param name="name">The name of the global in the registry.</param>
        /// <param name="version">The version of the interface to bind. Can NOT be higher than <see cref="WlProxy.Version"/>.</param>
        /// <param name="eventsListener">The listener for events. (Optonal, pass <see langword="null"/> to omit)</param>
        /// <param name="dispatchOnQueue">The target queue that handles events. (Optonal, pass <see langword="null"/> to use the default)</param>
        /// <returns>This proxy.</returns>
        public static WpCursorShapeManagerV1 Bind(
            WlRegistry registry,
            uint name,
            uint version,
            Listener eventsListener = default,
            IWlTargetQueue dispatchOnQueue = default)
        {
            // The interface description declares version 2, so a bind may request at most 2 and at
            // most what the compositor advertises.
            return registry.Bind<WpCursorShapeManagerV1>(name, version, eventsListener, dispatchOnQueue);
        }
        /// <summary>
        /// Invokes the request 'destroy'. Since this interface belongs to a global object, this object is automatically destroyed on call.
        /// </summary>
        /// <remarks>
        /// destroy the cursor shape manager
        ///
        /// 
        /// Destroy the cursor shape manager.
        /// </remarks>
        public void Destroy()
        {
            // Opcode 0 is "destroy", the first method in ProxyType; it is marked as a destructor
            // there.
            using var __builder = global::NWayland.Interop.WaylandCallBuilder.Create(this, 0);
            __builder.Invoke();
        }
        /// <summary>
        /// Invokes the request 'get_pointer'.
        /// </summary>
        /// <param name="eventsListener">The listener for events. (Optonal, pass <see langword="null"/> to omit)</param>
        /// <param name="dispatchOnQueue">The target queue that handles events. (Optonal, pass <see langword="null"/> to use the default)</param>
        /// <param name="pointer">pointer to obtain a device for</param>
        /// <returns>
        /// cursor shape device for the pointer
        /// </returns>
        /// <remarks>
        /// obtain a cursor shape device for a wl_pointer
        ///
        /// 
        /// Obtain a cursor shape device to set the cursor for a pointer device.
        /// 
        /// Some versions of cursors are animated (e.g. 'wait' or 'progress'). As these
        /// cursors don't have frame/callback events, clients can only show a static
        /// version of the animation.
        /// </remarks>
        public WpCursorShapeDeviceV1 GetPointer(WlPointer pointer, WpCursorShapeDeviceV1.Listener? eventsListener = default, IWlTargetQueue dispatchOnQueue = default)
        {
            // Opcode 1 is "get_pointer"; the new_id slot must be added before the pointer because
            // ProxyType lists the arguments in that order.
            using var __builder = global::NWayland.Interop.WaylandCallBuilder.Create(this, 1);
            // Reserves the new_id argument in position 0, matching the NewId entry that comes
            // first in the get_pointer description.
            __builder.ArgNewId();
            __builder.Arg(pointer);
            // The returned device proxy is created on the given queue, or the default one when
            // null is passed.
            return __builder.InvokeNewId<WpCursorShapeDeviceV1>(eventsListener, dispatchOnQueue);
        }
        /// <summary>
        /// Invokes the request 'get_tablet_tool_v2'.
        /// </summary>
        /// <param name="eventsListener">The listener for events. (Optonal, pass <see langword="null"/> to omit)</param>
        /// <param name="dispatchOnQueue">The target queue that handles events. (Optonal, pass <see langword="null"/> to use the default)</param>
        /// <param name="tabletTool">tablet tool to obtain a device for</param>
        /// <returns>
        /// cursor shape device for the tablet tool
        /// </returns>
        /// <remarks>
        /// obtain a cursor shape device for a zwp_tablet_tool_v2
        ///
        /// 
        /// Like get_pointer, but provides cursors for a zwp_tablet_tool_v2.
        /// </remarks>
        public WpCursorShapeDeviceV1 GetTabletToolV2(NWayland.Protocols.TabletV2.ZwpTabletToolV2 tabletTool, WpCursorShapeDeviceV1.Listener? eventsListener = default, IWlTargetQueue dispatchOnQueue = default)
        {
            // Opcode 2 is "get_tablet_tool_v2", the third method in ProxyType.
            using var __builder = global::NWayland.Interop.WaylandCallBuilder.Create(this, 2);
            // As with get_pointer, the new_id slot comes before the tablet tool argument to match
            // the declared argument order.
            __builder.ArgNewId();
            __builder.Arg(tabletTool);
            return __builder.InvokeNewId<WpCursorShapeDeviceV1>(eventsListener, dispatchOnQueue);
        }
        private WpCursorShapeManagerV1(WlProxyCreationContext context) : base(context) { }
        public static WpCursorShapeManagerV1 Import(WlDisplay display, IWlTargetQueue queue, IntPtr handle, bool ownsHandle, IWlEventsListener listener)
            => (WpCursorShapeManagerV1)WlProxy.Import(ProxyType, display, queue, handle, ownsHandle, listener);
        /// <summary>
        /// Method order defines the opcodes shared by the client calls above and the server
        /// dispatch below.
        /// </summary>
        public static WlProxyTypeDescriptor ProxyType { get; }
            = new WlProxyTypeDescriptor(
                    WlInterfaceDescription.Create("wp_cursor_shape_manager_v1", 2)
                        .AddMethod(
                                WlMessageDescription.Create("destroy")
                                .IsDestructor()
                                .Build())
                        .AddMethod(
                                WlMessageDescription.Create("get_pointer")
                                            .Add(WlMessageArgumentDescription.NewId(WpCursorShapeDeviceV1.ProxyType))
                                            .Add(WlMessageArgumentDescription.Object(WlPointer.ProxyType))
                                .Build())
                        .AddMethod(
                                WlMessageDescription.Create("get_tablet_tool_v2")
                                            .Add(WlMessageArgumentDescription.NewId(WpCursorShapeDeviceV1.ProxyType))
                                            .Add(WlMessageArgumentDescription.Object(NWayland.Protocols.TabletV2.ZwpTabletToolV2.ProxyType))
                                .Build())
                        .Build(),
                    typeof(WpCursorShapeManagerV1),
                    static ctx => new WpCursorShapeManagerV1(ctx),
                    false,
                    typeof(Server),
                    static ctx => new Server(ctx));

        /// <summary>
        /// Represents a receiver of events on an <see cref="WpCursorShapeManagerV1"/> instance.
        /// </summary>
        public abstract class Listener : IWlEventsListener
        {
            /// <summary>
            /// The manager has no events, so any incoming opcode is dropped.
            /// </summary>
            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                switch (arguments.Opcode)
                {
                    default: break;
                }
            }

            /// <summary>
            /// Represents a relay that redirects incoming events from an <see cref="WpCursorShapeManagerV1"/> proxy to a user-defined callback.
            /// </summary>
            public sealed class Relay(
                ) : Listener
            {
            }
        }

        /// <summary>
        /// Represents the resource factory of <see cref="WpCursorShapeManagerV1"/>.
        /// </summary>
        public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider
        {
            internal Server(WlResourceCreationContext context) : base(context) { }

            /// <inheritdoc/>
            new public static WlProxyTypeDescriptor ProxyType => WpCursorShapeManagerV1.ProxyType;

        }

        /// <summary>
        /// Represents a receiver of events on an <see cref="WpCursorShapeManagerV1"/> instance.
        /// </summary>
        public abstract class ServerListener : IWlEventsListener
        {
            /// <summary>
            /// Handles an incoming request 'destroy'.
            /// </summary>
            /// <param name="resource">The target object.</param>
            /// <remarks>
            /// destroy the cursor shape manager
            ///
            /// 
            /// Destroy the cursor shape manager.
            /// </remarks>
            protected abstract void Destroy(Server resource);
            /// <summary>
            /// Handles an incoming request 'get_pointer'.
            /// </summary>
            /// <param name="resource">The target object.</param>
            /// <param name="cursorShapeDevice">cursor shape device for the pointer</param>
            /// <param name="pointer">pointer to obtain a device for</param>
            /// <remarks>
            /// obtain a cursor shape device for a wl_pointer
            ///
            /// 
            /// Obtain a cursor shape device to set the cursor for a pointer device.
            /// 
            /// Some versions of cursors are animated (e.g. 'wait' or 'progress'). As these
            /// cursors don't have frame/callback events, clients can only show a static
            /// version of the animation.
            /// </remarks>
            protected abstract void GetPointer(Server resource, NewId<WpCursorShapeDeviceV1.Server, WpCursorShapeDeviceV1.ServerListener> cursorShapeDevice, WlPointer.Server pointer);
            /// <summary>
            /// Handles an incoming request 'get_tablet_tool_v2'.
            /// </summary>
            /// <param name="resource">The target object.</param>
            /// <param name="cursorShapeDevice">cursor shape device for the tablet tool</param>
            /// <param name="tabletTool">tablet tool to obtain a device for</param>
            /// <remarks>
            /// obtain a cursor shape device for a zwp_tablet_tool_v2
            ///
            /// 
            /// Like get_pointer, but provides cursors for a zwp_tablet_tool_v2.
            /// </remarks>
            protected abstract void GetTabletToolV2(Server resource, NewId<WpCursorShapeDeviceV1.Server, WpCursorShapeDeviceV1.ServerListener> cursorShapeDevice, NWayland.Protocols.TabletV2.ZwpTabletToolV2.Server tabletTool);

            /// <summary>
            /// Opcodes 0, 1 and 2 follow the ProxyType method order; argument 0 is the new device
            /// id and argument 1 is the input object.
            /// </summary>
            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                switch (arguments.Opcode)
                {
                    case 0: Destroy((Server)arguments.Sender); break;
                    // The new id is delivered as a NewId so the handler decides when and with
                    // which listener the device resource is created.
                    case 1: GetPointer((Server)arguments.Sender, arguments.GetServerNewId<WpCursorShapeDeviceV1.Server, WpCursorShapeDeviceV1.ServerListener>(0), arguments.GetServerResource<WlPointer.Server>(1)); break;
                    case 2: GetTabletToolV2((Server)arguments.Sender, arguments.GetServerNewId<WpCursorShapeDeviceV1.Server, WpCursorShapeDeviceV1.ServerListener>(0), arguments.GetServerResource<NWayland.Protocols.TabletV2.ZwpTabletToolV2.Server>(1)); break;
                }
            }
        }
    }
}
