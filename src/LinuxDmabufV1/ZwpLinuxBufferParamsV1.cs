namespace NWayland.Protocols.LinuxDmabufV1;

using System;
using NWayland.Interop;
using NWayland.Protocols.Wayland;
using NWayland.Server;


/// <summary>
/// <para>This temporary object is a collection of dmabufs and other
/// parameters that together form a single logical buffer. The temporary
/// object may eventually create one wl_buffer unless cancelled by
/// destroying it before requesting 'create'.</para>
/// <para>Single-planar formats only require one dmabuf, however
/// multi-planar formats may require more than one dmabuf. For all
/// formats, an 'add' request must be called once per plane (even if the
/// underlying dmabuf fd is identical).</para>
/// <para>You must use consecutive plane indices ('plane_idx' argument for 'add')
/// from zero to the number of planes used by the drm_fourcc format code.
/// All planes required by the format must be given exactly once, but can
/// be given in any order. Each plane index can only be set once; subsequent
/// calls with a plane index which has already been set will result in a
/// plane_set error being generated.</para>
/// </summary>
public sealed class ZwpLinuxBufferParamsV1 : WlProxy, IWlProxyTypeDescriptorProvider
{
    public static ZwpLinuxBufferParamsV1 Bind(WlRegistry registry, uint name, uint version, Listener eventsListener = default, IWlTargetQueue dispatchOnQueue = default)
        => registry.Bind<ZwpLinuxBufferParamsV1>(name, version, eventsListener, dispatchOnQueue);

    public enum ErrorEnum : int
    {
        /// <summary>the dmabuf_batch object has already been used to create a wl_buffer</summary>
        AlreadyUsed = 0,
        /// <summary>plane index out of bounds</summary>
        PlaneIdx = 1,
        /// <summary>the plane index was already set</summary>
        PlaneSet = 2,
        /// <summary>missing or too many planes to create a buffer</summary>
        Incomplete = 3,
        /// <summary>format not supported</summary>
        InvalidFormat = 4,
        /// <summary>invalid width or height</summary>
        InvalidDimensions = 5,
        /// <summary>offset + stride * height goes out of dmabuf bounds</summary>
        OutOfBounds = 6,
        /// <summary>invalid wl_buffer resulted from importing dmabufs via the create_immed request on given buffer_params</summary>
        InvalidWlBuffer = 7,
    }

    [Flags]
    public enum FlagsEnum : int
    {
        /// <summary>contents are y-inverted</summary>
        YInvert = 1,
        /// <summary>content is interlaced</summary>
        Interlaced = 2,
        /// <summary>bottom field first</summary>
        BottomFirst = 4,
    }

    // request destroy
    /// <summary>
    /// <para>Cleans up the temporary data sent to the server for dmabuf-based
    /// wl_buffer creation.</para>
    /// </summary>
    public void Destroy()
    {
        using var call = WaylandCallBuilder.Create(this, 0);
        call.Invoke();
    }
    // end request destroy

    /// <summary>
    /// <para>This request adds one dmabuf to the set in this
    /// zwp_linux_buffer_params_v1.</para>
    /// <para>The 64-bit unsigned value combined from modifier_hi and modifier_lo
    /// is the dmabuf layout modifier. DRM AddFB2 ioctl calls this the
    /// fb modifier, which is defined in drm_mode.h of Linux UAPI.
    /// This is an opaque token. Drivers use this token to express tiling,
    /// compression, etc. driver-specific modifications to the base format
    /// defined by the DRM fourcc code.</para>
    /// <para>Starting from version 4, the invalid_format protocol error is sent if
    /// the format + modifier pair was not advertised as supported.</para>
    /// <para>Starting from version 5, the invalid_format protocol error is sent if
    /// all planes don't use the same modifier.</para>
    /// <para>This request raises the PLANE_IDX error if plane_idx is too large.
    /// The error PLANE_SET is raised if attempting to set a plane that
    /// was already set.</para>
    /// </summary>
    /// <param name="fd">dmabuf fd</param>
    /// <param name="planeIdx">plane index</param>
    /// <param name="offset">offset in bytes</param>
    /// <param name="stride">stride in bytes</param>
    /// <param name="modifierHi">high 32 bits of layout modifier</param>
    /// <param name="modifierLo">low 32 bits of layout modifier</param>
    public void Add(int fd, uint planeIdx, uint offset, uint stride, uint modifierHi, uint modifierLo)
    {
        using var call = WaylandCallBuilder.Create(this, 1);
        call.Arg(fd);
        call.Arg(planeIdx);
        call.Arg(offset);
        call.Arg(stride);
        call.Arg(modifierHi);
        call.Arg(modifierLo);
        call.Invoke();
    }

    /// <summary>
    /// <para>This asks for creation of a wl_buffer from the added dmabuf
    /// buffers. The wl_buffer is not created immediately but returned via
    /// the 'created' event if the dmabuf sharing succeeds. The sharing
    /// may fail at runtime for reasons a client cannot predict, in
    /// which case the 'failed' event is triggered.</para>
    /// <para>The 'format' argument is a DRM_FORMAT code, as defined by the
    /// libdrm's drm_fourcc.h. The Linux kernel's DRM sub-system is the
    /// authoritative source on how the format codes should work.</para>
    /// <para>The 'flags' is a bitfield of the flags defined in enum "flags".
    /// 'y_invert' means the that the image needs to be y-flipped.</para>
    /// <para>Any argument errors, including non-positive width or height,
    /// mismatch between the number of planes and the format, bad
    /// format, bad offset or stride, may be indicated by fatal protocol
    /// errors: INCOMPLETE, INVALID_FORMAT, INVALID_DIMENSIONS,
    /// OUT_OF_BOUNDS.</para>
    /// <para>Dmabuf import errors in the server that are not obvious client
    /// bugs are returned via the 'failed' event as non-fatal. This
    /// allows attempting dmabuf sharing and falling back in the client
    /// if it fails.</para>
    /// <para>This request can be sent only once in the object's lifetime, after
    /// which the only legal request is destroy. This object should be
    /// destroyed after issuing a 'create' request. Attempting to use this
    /// object after issuing 'create' raises ALREADY_USED protocol error.</para>
    /// <para>It is not mandatory to issue 'create'. If a client wants to
    /// cancel the buffer creation, it can just destroy this object.</para>
    /// </summary>
    /// <param name="width">base plane width in pixels</param>
    /// <param name="height">base plane height in pixels</param>
    /// <param name="format">DRM_FORMAT code</param>
    /// <param name="flags">see enum flags</param>
    public void Create(int width, int height, uint format, FlagsEnum flags)
    {
        using var call = WaylandCallBuilder.Create(this, 2);
        call.Arg(width);
        call.Arg(height);
        call.Arg(format);
        call.Arg((uint)flags);
        call.Invoke();
    }

    /// <summary>Since version 2</summary>
    public bool IsCreateImmedAvailable => Version >= 2;
    /// <summary>
    /// <para>This asks for immediate creation of a wl_buffer by importing the
    /// added dmabufs.</para>
    /// <para>In case of import success, no event is sent from the server, and the
    /// wl_buffer is ready to be used by the client.</para>
    /// <para>Upon import failure, either the client is terminated with one of the
    /// fatal protocol errors INCOMPLETE, INVALID_FORMAT, INVALID_DIMENSIONS,
    /// OUT_OF_BOUNDS or INVALID_WL_BUFFER, or the server creates an invalid
    /// wl_buffer, marks it as failed and sends a 'failed' event to the client.</para>
    /// <para>This takes the same arguments as a 'create' request, and obeys the
    /// same restrictions.</para>
    /// </summary>
    /// <param name="width">base plane width in pixels</param>
    /// <param name="height">base plane height in pixels</param>
    /// <param name="format">DRM_FORMAT code</param>
    /// <param name="flags">see enum flags</param>
    /// <returns>
    /// <para>id for the newly created wl_buffer</para>
    /// </returns>
    public WlBuffer CreateImmed(int width, int height, uint format, FlagsEnum flags, WlBuffer.Listener eventsListener = default, IWlTargetQueue dispatchOnQueue = default)
    {
        using var call = WaylandCallBuilder.Create(this, 3);
        call.ArgNewId();
        call.Arg(width);
        call.Arg(height);
        call.Arg(format);
        call.Arg((uint)flags);
        return call.InvokeNewId<WlBuffer>(eventsListener, dispatchOnQueue);
    }

    private ZwpLinuxBufferParamsV1(WlProxyCreationContext context) : base(context)
    {
    }

    public static ZwpLinuxBufferParamsV1 Import(WlDisplay display, IWlTargetQueue queue, nint handle, bool ownsHandle, IWlEventsListener listener)
        => (ZwpLinuxBufferParamsV1) Import(ProxyType, display, queue, handle, ownsHandle, listener);

    // type descriptor
    public static WlProxyTypeDescriptor ProxyType { get; } = new(
        WlInterfaceDescription
            .Create("zwp_linux_buffer_params_v1", 5)
            .AddMethod(WlMessageDescription.Create("destroy")
                .IsDestructor()
                .Build())
            .AddMethod(WlMessageDescription.Create("add")
                .Add(WlMessageArgumentDescription.FileDescriptor)
                .Add(WlMessageArgumentDescription.UInt32)
                .Add(WlMessageArgumentDescription.UInt32)
                .Add(WlMessageArgumentDescription.UInt32)
                .Add(WlMessageArgumentDescription.UInt32)
                .Add(WlMessageArgumentDescription.UInt32)
                .Build())
            .AddMethod(WlMessageDescription.Create("create")
                .Add(WlMessageArgumentDescription.Int32)
                .Add(WlMessageArgumentDescription.Int32)
                .Add(WlMessageArgumentDescription.UInt32)
                .Add(WlMessageArgumentDescription.UInt32)
                .Build())
            .AddMethod(WlMessageDescription.Create("create_immed")
                .SinceVersion(2)
                .Add(WlMessageArgumentDescription.NewId(WlBuffer.ProxyType))
                .Add(WlMessageArgumentDescription.Int32)
                .Add(WlMessageArgumentDescription.Int32)
                .Add(WlMessageArgumentDescription.UInt32)
                .Add(WlMessageArgumentDescription.UInt32)
                .Build())
            .AddEvent(WlMessageDescription.Create("created")
                .Add(WlMessageArgumentDescription.NewId(WlBuffer.ProxyType))
                .Build())
            .AddEvent(WlMessageDescription.Create("failed")
                .Build())
            .AddError(0, "already_used", "the dmabuf_batch object has already been used to create a wl_buffer")
            .AddError(1, "plane_idx", "plane index out of bounds")
            .AddError(2, "plane_set", "the plane index was already set")
            .AddError(3, "incomplete", "missing or too many planes to create a buffer")
            .AddError(4, "invalid_format", "format not supported")
            .AddError(5, "invalid_dimensions", "invalid width or height")
            .AddError(6, "out_of_bounds", "offset + stride * height goes out of dmabuf bounds")
            .AddError(7, "invalid_wl_buffer", "invalid wl_buffer resulted from importing dmabufs via the create_immed request on given buffer_params")
            .Build(),
        typeof(ZwpLinuxBufferParamsV1),
        ctx => new ZwpLinuxBufferParamsV1(ctx),
        false,
        typeof(Server),
        ctx => new Server(ctx)
    );
    // end type descriptor

    public abstract class Listener : IWlEventsListener
    {
        // event created
        /// <summary>
        /// <para>This event indicates that the attempted buffer creation was
        /// successful. It provides the new wl_buffer referencing the dmabuf(s).</para>
        /// <para>Upon receiving this event, the client should destroy the
        /// zwp_linux_buffer_params_v1 object.</para>
        /// </summary>
        /// <param name="buffer">
        /// <para>the newly created wl_buffer</para>
        /// </param>
        protected virtual void Created(ZwpLinuxBufferParamsV1 eventSender, NewId<WlBuffer, WlBuffer.Listener> buffer)
        {
        }
        // end event created
        // event failed
        /// <summary>
        /// <para>This event indicates that the attempted buffer creation has
        /// failed. It usually means that one of the dmabuf constraints
        /// has not been fulfilled.</para>
        /// <para>Upon receiving this event, the client should destroy the
        /// zwp_linux_buffer_params_v1 object.</para>
        /// </summary>
        protected virtual void Failed(ZwpLinuxBufferParamsV1 eventSender)
        {
        }
        // end event failed

        void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
        {
            switch (arguments.Opcode)
            {
                case 0: Created((ZwpLinuxBufferParamsV1) arguments.Sender, arguments.GetNewId<WlBuffer, WlBuffer.Listener>(0)); break;
                case 1: Failed((ZwpLinuxBufferParamsV1) arguments.Sender); break;
            }
        }

        public sealed class Relay : Listener
        {
            public delegate void CreatedDelegate(ZwpLinuxBufferParamsV1 eventSender, NewId<WlBuffer, WlBuffer.Listener> buffer);
            public CreatedDelegate OnCreated { get; init; }
            protected override void Created(ZwpLinuxBufferParamsV1 eventSender, NewId<WlBuffer, WlBuffer.Listener> buffer) => OnCreated?.Invoke(eventSender, buffer);

            public delegate void FailedDelegate(ZwpLinuxBufferParamsV1 eventSender);
            public FailedDelegate OnFailed { get; init; }
            protected override void Failed(ZwpLinuxBufferParamsV1 eventSender) => OnFailed?.Invoke(eventSender);
        }
    }




    public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider
    {
        public static new WlProxyTypeDescriptor ProxyType => ZwpLinuxBufferParamsV1.ProxyType;
        internal Server(WlResourceCreationContext context) : base(context)
        {
        }

        public void PostError(ErrorEnum code, string message = null)
        {
            PostError((uint)code, message);
        }

        // event created
        /// <summary>
        /// <para>This event indicates that the attempted buffer creation was
        /// successful. It provides the new wl_buffer referencing the dmabuf(s).</para>
        /// </summary>
        /// <returns>
        /// <para>the newly created wl_buffer</para>
        /// </returns>
        public WlBuffer.Server Created(WlBuffer.ServerListener requestsListener = default)
        {
            using var call = WaylandCallBuilder.Create(this, 0);
            call.ArgNewId();
            return call.InvokeNewId<WlBuffer.Server>(requestsListener);
        }
        // end event created
        // event failed
        /// <summary>
        /// <para>This event indicates that the attempted buffer creation has
        /// failed. It usually means that one of the dmabuf constraints
        /// has not been fulfilled.</para>
        /// </summary>
        public void Failed()
        {
            using var call = WaylandCallBuilder.Create(this, 1);
            call.Invoke();
        }
        // end event failed
    }

    public abstract class ServerListener : IWlEventsListener
    {
        protected abstract void Destroy(Server resource);
        protected abstract void Add(Server resource, WaylandFd fd, uint planeIdx, uint offset, uint stride, uint modifierHi, uint modifierLo);
        protected abstract void Create(Server resource, int width, int height, uint format, FlagsEnum flags);
        protected abstract void CreateImmed(Server resource, NewId<WlBuffer.Server, WlBuffer.ServerListener> bufferId, int width, int height, uint format, FlagsEnum flags);

        void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
        {
            switch (arguments.Opcode)
            {
                case 0: Destroy((Server) arguments.Sender); break;
                case 1: Add((Server) arguments.Sender, arguments.GetFd(0), arguments.GetUInt32(1), arguments.GetUInt32(2), arguments.GetUInt32(3), arguments.GetUInt32(4), arguments.GetUInt32(5)); break;
                case 2: Create((Server) arguments.Sender, arguments.GetInt32(0), arguments.GetInt32(1), arguments.GetUInt32(2), (FlagsEnum) arguments.GetUInt32(3)); break;
                case 3: CreateImmed((Server) arguments.Sender, arguments.GetServerNewId<WlBuffer.Server, WlBuffer.ServerListener>(0), arguments.GetInt32(1), arguments.GetInt32(2), arguments.GetUInt32(3), (FlagsEnum) arguments.GetUInt32(4)); break;
            }
        }
    }
}
