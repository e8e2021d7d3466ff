namespace NWayland.Protocols.ExtImageCopyCaptureV1;
using global::NWayland.Protocols.ExtImageCaptureSourceV1;
using System;
using System.Collections.Concurrent;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using global::NWayland.Interop;
using global::NWayland.Protocols.Wayland;
using global::NWayland.Server;

/// <summary>
/// <para>
/// This interface is a manager that allows creating per-session capture objects.
/// </para>
/// <para>
/// After a session is created, the client is responsible for driving the capture by sending
/// ext_image_copy_capture_session_v1.create_frame requests and attaching buffers, damaging and
/// capturing as needed.
/// </para>
/// <para>
/// The compositor responsibility is to send the ext_image_copy_capture_session_v1.buffer_size,
/// ext_image_copy_capture_session_v1.shm_format and ext_image_copy_capture_session_v1.dmabuf_*
/// events, informing the client how big the buffers should be and what formats are supported.
/// After ext_image_copy_capture_session_v1.done lands, clients should allocate appropriate
/// buffers and then request a frame.
/// </para>
/// <para>
/// Once ext_image_copy_capture_session_v1.ready is returned the client is free to re-use the frame
/// and request a new one.
/// </para>
/// </summary>
/// <remarks>
/// interface: ext_image_copy_capture_manager_v1
/// </remarks>
public sealed class ExtImageCopyCaptureManagerV1 : WlProxy, IWlProxyTypeDescriptorProvider
{
    /// <remarks>
    /// interface: ext_image_copy_capture_manager_v1
    /// enum values: 1
    /// </remarks>
    public enum ErrorEnum : int
    {
        /// <remarks>
        /// enum value: 1
        /// </remarks>
        InvalidOption = 1,
    }
    /// <remarks>
    /// interface: ext_image_copy_capture_manager_v1
    /// enum values: 1
    /// </remarks>
    [Flags]
    public enum OptionsEnum : int
    {
        /// <summary>
        /// capture the Cursor image
        /// </summary>
        /// <remarks>
        /// enum value: 1
        /// </remarks>
        PaintCursors = 1,
    }
    /// <summary>
    /// Binds the capture manager global. The manager has no events, so the listener receives
    /// nothing.
    /// </summary>
    public static ExtImageCopyCaptureManagerV1 Bind(WlRegistry registry, uint name, uint version, Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null)
    {
        return registry.Bind<ExtImageCopyCaptureManagerV1>(name, version, eventsListener, dispatchOnQueue);
    }

    /// <summary>
    /// Create a capture session object for a capture source.
    /// <para>
    /// If an invalid option bit-field is provided then the invalid_option protocol error will be
    /// raised.
    /// </para>
    /// </summary>
    /// <param name="options">bit-field of capture options</param>
    /// <remarks>
    /// request: create_session
    /// </remarks>
    public ExtImageCopyCaptureSessionV1 CreateSession(ExtImageCaptureSourceV1 source, OptionsEnum options, ExtImageCopyCaptureSessionV1.Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null)
    {
        // Opcode 0 is "create_session". The arguments must be added as new_id, source, then
        // options, matching the descriptor.
        using var builder = WaylandCallBuilder.Create(this, 0U);
        builder.ArgNewId();
        builder.Arg(source);
        // The flags are sent as a uint32. Per the request description above, a bit other than
        // PaintCursors raises the invalid_option protocol error, which ends the client's
        // connection. A value of 0 requests no options.
        builder.Arg((UInt32)options);
        return builder.InvokeNewId<ExtImageCopyCaptureSessionV1>(eventsListener, dispatchOnQueue);
    }

    /// <summary>
    /// Create a pointer capture session object for a given capture source and pointer.
    /// </summary>
    /// <remarks>
    /// request: create_pointer_cursor_session
    /// </remarks>
    public ExtImageCopyCaptureCursorSessionV1 CreatePointerCursorSession(ExtImageCaptureSourceV1 source, WlPointer pointer, ExtImageCopyCaptureCursorSessionV1.Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null)
    {
        // Opcode 1 is "create_pointer_cursor_session". Its arguments are new_id, source and
        // pointer, in that order.
        using var builder = WaylandCallBuilder.Create(this, 1U);
        builder.ArgNewId();
        builder.Arg(source);
        builder.Arg(pointer);
        return builder.InvokeNewId<ExtImageCopyCaptureCursorSessionV1>(eventsListener, dispatchOnQueue);
    }

    /// <summary>
    /// Destroy the manager. This doesn&apos;t destroy objects created with the manager.
    /// </summary>
    /// <remarks>
    /// request: destroy
    /// type: destructor
    /// </remarks>
    public void Destroy()
    {
        // Opcode 2 is "destroy". Sessions already created are not destroyed with the manager.
        using var builder = WaylandCallBuilder.Create(this, 2U);
        builder.Invoke();
    }

    /// <remarks>
    /// interface: ext_image_copy_capture_manager_v1
    /// </remarks>
    public abstract class Listener : IWlEventsListener
    {
        /// <summary>
        /// The interface defines no events, so the dispatcher deliberately does nothing.
        /// </summary>
        void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
        {
        }

        protected Listener()
        {
        }

        public sealed class Relay : Listener
        {
        }
    }

    /// <remarks>
    /// interface: ext_image_copy_capture_manager_v1
    /// </remarks>
    public abstract class ServerListener : IWlEventsListener
    {
        void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
        {
            switch (arguments.Opcode)
            {
                case 0:
                    {
                        // The options value is cast to the enum without checking it. A
                        // ServerListener implementation is therefore responsible for rejecting
                        // unknown bits with PostError(ErrorEnum.InvalidOption).
                        this.CreateSession((Server)arguments.Sender, arguments.GetServerNewId<ExtImageCopyCaptureSessionV1.Server, ExtImageCopyCaptureSessionV1.ServerListener>(0), arguments.GetServerResource<ExtImageCaptureSourceV1.Server>(1), (OptionsEnum)arguments.GetUInt32(2));
                        return;
                    }

                case 1:
                    {
                        this.CreatePointerCursorSession((Server)arguments.Sender, arguments.GetServerNewId<ExtImageCopyCaptureCursorSessionV1.Server, ExtImageCopyCaptureCursorSessionV1.ServerListener>(0), arguments.GetServerResource<ExtImageCaptureSourceV1.Server>(1), arguments.GetServerResource<WlPointer.Server>(2));
                        return;
                    }

                case 2:
                    {
                        this.Destroy((Server)arguments.Sender);
                        return;
                    }
            }
        }

        protected ServerListener()
        {
        }

        protected abstract void CreateSession(Server resource, NewId<ExtImageCopyCaptureSessionV1.Server, ExtImageCopyCaptureSessionV1.ServerListener> session, ExtImageCaptureSourceV1.Server source, OptionsEnum options);

        protected abstract void CreatePointerCursorSession(Server resource, NewId<ExtImageCopyCaptureCursorSessionV1.Server, ExtImageCopyCaptureCursorSessionV1.ServerListener> session, ExtImageCaptureSourceV1.Server source, WlPointer.Server pointer);

        protected abstract void Destroy(Server resource);
    }

    public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider
    {
        public static WlProxyTypeDescriptor ProxyType => ExtImageCopyCaptureManagerV1.ProxyType;
        internal Server(WlResourceCreationContext context)
            : base(context)
        {
        }

        /// <summary>
        /// Converts the typed error to the numeric code registered by AddError in ProxyType.
        /// InvalidOption maps to 1, the code the descriptor declares as "invalid_option".
        /// </summary>
        public void PostError(ErrorEnum code, string? message = default) 
        => base.PostError((uint)code, message);
    }

    public static ExtImageCopyCaptureManagerV1 Import(WlDisplay display, IWlTargetQueue? queue, nint handle, bool ownsHandle, IWlEventsListener? listener)
    =>(ExtImageCopyCaptureManagerV1)WlProxy.Import(ProxyType, display, queue, handle, ownsHandle, listener);

    /// <summary>
    /// Methods are numbered 0 to 2 in the order they are added here, and the requests above depend
    /// on that numbering. The single error code is 1.
    /// </summary>
    public static WlProxyTypeDescriptor ProxyType { get; } = new WlProxyTypeDescriptor(WlInterfaceDescription.Create("ext_image_copy_capture_manager_v1", 1)
            .AddMethod(WlMessageDescription.Create("create_session").Add(WlMessageArgumentDescription.NewId(ExtImageCopyCaptureSessionV1.ProxyType)).Add(WlMessageArgumentDescription.Object(ExtImageCaptureSourceV1.ProxyType)).Add(WlMessageArgumentDescription.UInt32).Build())
            .AddMethod(WlMessageDescription.Create("create_pointer_cursor_session").Add(WlMessageArgumentDescription.NewId(ExtImageCopyCaptureCursorSessionV1.ProxyType)).Add(WlMessageArgumentDescription.Object(ExtImageCaptureSourceV1.ProxyType)).Add(WlMessageArgumentDescription.Object(WlPointer.ProxyType)).Build())
            .AddMethod(WlMessageDescription.Create("destroy").IsDestructor().Build())
            .AddError(1U, "invalid_option", "invalid option flag")
            .Build(),
        typeof(ExtImageCopyCaptureManagerV1),
        ctx => new ExtImageCopyCaptureManagerV1(ctx),
        false,
        typeof(Server),
        ctx => new Server(ctx)
        );
    private ExtImageCopyCaptureManagerV1(WlProxyCreationContext context)
        : base(context)
    {
    }
}
