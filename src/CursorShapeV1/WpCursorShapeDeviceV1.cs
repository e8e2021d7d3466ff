namespace NWayland.Protocols.CursorShapeV1
{
    using NWayland.Interop;
    using NWayland.Protocols.Wayland;
    using NWayland.Server;
    using System;

    /// <summary>
    /// cursor shape device
    /// 
    /// This interface allows setting the cursor shape for a pointer device.
    /// </summary>
    public sealed class WpCursorShapeDeviceV1 :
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
        public static WpCursorShapeDeviceV1 Bind(
            WlRegistry registry,
            uint name,
            uint version,
            Listener eventsListener = default,
            IWlTargetQueue dispatchOnQueue = default)
        {
            // The interface description declares version 2, which caps the version that may be
            // requested.
            return registry.Bind<WpCursorShapeDeviceV1>(name, version, eventsListener, dispatchOnQueue);
        }
        /// <summary>
        /// Invokes the request 'destroy'.
        /// </summary>
        /// <remarks>destroy the cursor shape device</remarks>
        public void Destroy()
        {
            // Opcode 0 is the destructor declared first in ProxyType.
            using var __builder = global::NWayland.Interop.WaylandCallBuilder.Create(this, 0);
            __builder.Invoke();
        }
        /// <summary>
        /// Invokes the request 'set_shape'.
        /// </summary>
        /// <param name="serial">serial of the enter event</param>
        /// <param name="shape">cursor shape</param>
        /// <remarks>
        /// set device cursor to the shape
        ///
        /// 
        /// Sets the device cursor to the specified shape. The compositor will change the
        /// cursor image based on the specified shape.
        /// 
        /// The cursor actually changes only if the device has an enter event with
        /// the matching serial. Otherwise the compositor will wait for new enter event
        /// from this device to update the cursor.
        /// 
        /// Requests to set the shape for a certain device are identified by the serial
        /// number of its enter event, thus consumers have to make sure it corresponds
        /// to the most recent enter event of that device.
        /// 
        /// Serial parameter is used mainly to keep track of the most recent pointer
        /// enter event for a given device in order to check if the request is valid
        /// (see explanation above).
        /// 
        /// Warning! The protocol described in this file is experimental and
        /// backward incompatible changes may be made. Backward compatible changes
        /// may be added together with the corresponding interface version bump.
        /// Backward incompatible changes are done by bumping the version number in
        /// the protocol and interface names and resetting the interface version.
        /// Once the protocol is to be declared stable, the 'z' prefix and the
        /// version number in the protocol and interface names are removed and the
        /// interface version number is reset.
        /// </remarks>
        public void SetShape(uint serial, ShapeEnum shape)
        {
            // Opcode 1 is "set_shape"; serial must come before shape to match the two UInt32
            // arguments declared in that order.
            using var __builder = global::NWayland.Interop.WaylandCallBuilder.Create(this, 1);
            __builder.Arg(serial);
            // The shape is sent as a raw uint, so values outside ShapeEnum are not rejected here;
            // the compositor may answer with invalid_shape.
            __builder.Arg((uint)shape);
            __builder.Invoke();
        }
        private WpCursorShapeDeviceV1(WlProxyCreationContext context) : base(context) { }
        public static WpCursorShapeDeviceV1 Import(WlDisplay display, IWlTargetQueue queue, IntPtr handle, bool ownsHandle, IWlEventsListener listener)
            => (WpCursorShapeDeviceV1)WlProxy.Import(ProxyType, display, queue, handle, ownsHandle, listener);
        /// <summary>
        /// The invalid_shape error is declared with code 1, matching ErrorEnum.InvalidShape.
        /// </summary>
        public static WlProxyTypeDescriptor ProxyType { get; }
            = new WlProxyTypeDescriptor(
                    WlInterfaceDescription.Create("wp_cursor_shape_device_v1", 2)
                        .AddMethod(
                                WlMessageDescription.Create("destroy")
                                .IsDestructor()
                                .Build())
                        .AddMethod(
                                WlMessageDescription.Create("set_shape")
                                            .Add(WlMessageArgumentDescription.UInt32)
                                            .Add(WlMessageArgumentDescription.UInt32)
                                .Build())
                        .AddError(1, "invalid_shape", "the specified shape value is invalid")
                        .Build(),
                    typeof(WpCursorShapeDeviceV1),
                    static ctx => new WpCursorShapeDeviceV1(ctx),
                    false,
                    typeof(Server),
                    static ctx => new Server(ctx));

        /// <summary>
        /// Represents a receiver of events on an <see cref="WpCursorShapeDeviceV1"/> instance.
        /// </summary>
        public abstract class Listener : IWlEventsListener
        {
            /// <summary>
            /// The device has no events, so dispatch ignores every opcode.
            /// </summary>
            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                switch (arguments.Opcode)
                {
                    default: break;
                }
            }

            /// <summary>
            /// Represents a relay that redirects incoming events from an <see cref="WpCursorShapeDeviceV1"/> proxy to a user-defined callback.
            /// </summary>
            public sealed class Relay(
                ) : Listener
            {
            }
        }

        /// <summary>
        /// Represents the resource factory of <see cref="WpCursorShapeDeviceV1"/>.
        /// </summary>
        public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider
        {
            internal Server(WlResourceCreationContext context) : base(context) { }

            /// <inheritdoc/>
            new public static WlProxyTypeDescriptor ProxyType => WpCursorShapeDeviceV1.ProxyType;

            /// <summary>
            /// Posts an error event 'ErrorEnum' to the corresponding client proxy.
            /// </summary>
            /// <param name="code">The error code.</param>
            /// <param name="message">The message. ('invalid_shape' : 'the specified shape value is invalid')</param>
            public void PostError(ErrorEnum code, string message = default)
            {
                // The enum value is sent as the raw protocol error code.
                PostError((uint)code, message);
            }
        }

        /// <summary>
        /// Represents a receiver of events on an <see cref="WpCursorShapeDeviceV1"/> instance.
        /// </summary>
        public abstract class ServerListener : IWlEventsListener
        {
            /// <summary>
            /// Handles an incoming request 'destroy'.
            /// </summary>
            /// <param name="resource">The target object.</param>
            /// <remarks>destroy the cursor shape device</remarks>
            protected abstract void Destroy(Server resource);
            /// <summary>
            /// Handles an incoming request 'set_shape'.
            /// </summary>
            /// <param name="resource">The target object.</param>
            /// <param name="serial">serial of the enter event</param>
            /// <param name="shape">cursor shape</param>
            /// <remarks>
            /// set device cursor to the shape
            ///
            /// 
            /// Sets the device cursor to the specified shape. The compositor will change the
            /// cursor image based on the specified shape.
            /// 
            /// The cursor actually changes only if the device has an enter event with
            /// the matching serial. Otherwise the compositor will wait for new enter event
            /// from this device to update the cursor.
            /// 
            /// Requests to set the shape for a certain device are identified by the serial
            /// number of its enter event, thus consumers have to make sure it corresponds
            /// to the most recent enter event of that device.
            /// 
            /// Serial parameter is used mainly to keep track of the most recent pointer
            /// enter event for a given device in order to check if the request is valid
            /// (see explanation above).
            /// 
            /// Warning! The protocol described in this file is experimental and
            /// backward incompatible changes may be made. Backward compatible changes
            /// may be added together with the corresponding interface version bump.
            /// Backward incompatible changes are done by bumping the version number in
            /// the protocol and interface names and resetting the interface version.
            /// Once the protocol is to be declared stable, the 'z' prefix and the
            /// version number in the protocol and interface names are removed and the
            /// interface version number is reset.
            /// </remarks>
            protected abstract void SetShape(Server resource, uint serial, ShapeEnum shape);

            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                switch (arguments.Opcode)
                {
                    case 0: Destroy((Server)arguments.Sender); break;
                    // The shape is cast from the wire without range checking, so handlers can
                    // receive values that are not named in ShapeEnum and should post InvalidShape
                    // for them.
                    case 1: SetShape((Server)arguments.Sender, arguments.GetUInt32(0), (ShapeEnum)arguments.GetUInt32(1)); break;
                }
            }
        }

        /// <summary>
        /// Represents an error that occurs can occur with the 'wp_cursor_shape_device_v1' interface.
        /// </summary>
        public enum ErrorEnum
        {
            /// <summary>
            /// Code 1 must stay equal to the code registered with AddError in ProxyType.
            /// </summary>
            InvalidShape = 1,
        }
        /// <summary>
        /// Represents the cursor shapes of the 'wp_cursor_shape_device_v1' interface.
        /// </summary>
        public enum ShapeEnum
        {
            /// <summary>
            /// Shape values start at 1 and are sent as their numeric value, so existing numbers
            /// must never change; zero is not a named shape.
            /// </summary>
            Default = 1,
            ContextMenu = 2,
            Help = 3,
            Pointer = 4,
            Progress = 5,
            Wait = 6,
            Cell = 7,
            Crosshair = 8,
            Text = 9,
            VerticalText = 10,
            Alias = 11,
            Copy = 12,
            Move = 13,
            NoDrop = 14,
            NotAllowed = 15,
            Grab = 16,
            Grabbing = 17,
            EResize = 18,
            NResize = 19,
            NeResize = 20,
            NwResize = 21,
            SResize = 22,
            SeResize = 23,
            SwResize = 24,
            WResize = 25,
            EwResize = 26,
            NsResize = 27,
            NeswResize = 28,
            NwseResize = 29,
            ColResize = 30,
            RowResize = 31,
            AllScroll = 32,
            ZoomIn = 33,
            ZoomOut = 34,
            DndAsk = 35,
            AllResize = 36,
        }
    }
}
