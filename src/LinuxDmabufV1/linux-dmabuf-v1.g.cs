namespace NWayland.Protocols.LinuxDmabufV1;

using NWayland.Interop;
using NWayland.Protocols.Wayland;
using NWayland.Server;


/// <summary>
/// <para>Following the interfaces from:
/// https://www.khronos.org/registry/egl/extensions/EXT/EGL_EXT_image_dma_buf_import.txt
/// and the Linux DRM sub-system's AddFb2 IOCTL interface.</para>
/// <para>Clients can use this interface to get a list of formats and modifiers that the compositor supports.</para>
/// <para>Clients can use the available list to allocate buffers that the compositor will be able to use, and to
/// import external wl_buffer objects using protocols such as linux-dmabuf or EGL.</para>
/// </summary>
public sealed class ZwpLinuxDmabufV1 : WlProxy, IWlProxyTypeDescriptorProvider
{
    public static ZwpLinuxDmabufV1 Bind(WlRegistry registry, uint name, uint version, Listener eventsListener = default, IWlTargetQueue dispatchOnQueue = default)
        => registry.Bind<ZwpLinuxDmabufV1>(name, version, eventsListener, dispatchOnQueue);
    
    // request destroy
    /// <summary>
    /// <para>Using this request a client can tell the server that it is not going to
    /// use the wl_linux_dmabuf object anymore.</para>
    /// </summary>
    public void Destroy()
    {
        using var call = WaylandCallBuilder.Create(this, 0);
        call.Invoke();
    }
    
    // end request destroy

    /// <summary>
    /// <para>This request creates a new wl_buffer_params
    /// object.</para>
    /// </summary>
    /// <returns>
    /// <para>the new temporary wl_buffer_params object</para>
    /// </returns>
    public ZwpLinuxBufferParamsV1 CreateParams(ZwpLinuxBufferParamsV1.Listener eventsListener = default, IWlTargetQueue dispatchOnQueue = default)
    {
        using var call = WaylandCallBuilder.Create(this, 1);
        call.ArgNewId();
        return call.InvokeNewId<ZwpLinuxBufferParamsV1>(eventsListener, dispatchOnQueue);
    }

    /// <summary>Since version 4</summary>
    public bool IsGetDefaultFeedbackAvailable => Version >= 4;
    /// <summary>
    /// <para>This request creates a new wp_linux_dmabuf_feedback object not bound to a
    /// particular surface. This object will deliver feedback about dmabuf parameters
    /// to use if the client doesn't support per-surface feedback
    /// (see get_surface_feedback).</para>
    /// </summary>
    /// <returns>
    /// <para>the new feedback object</para>
    /// </returns>
    public ZwpLinuxDmabufFeedbackV1 GetDefaultFeedback(ZwpLinuxDmabufFeedbackV1.Listener eventsListener = default, IWlTargetQueue dispatchOnQueue = default)
    {
        using var call = WaylandCallBuilder.Create(this, 2);
        call.ArgNewId();
        return call.InvokeNewId<ZwpLinuxDmabufFeedbackV1>(eventsListener, dispatchOnQueue);
    }

    /// <summary>Since version 4</summary>
    public bool IsGetSurfaceFeedbackAvailable => Version >= 4;
    /// <summary>
    /// <para>This request creates a new wp_linux_dmabuf_feedback object for the specified
    /// wl_surface. This object will deliver feedback about dmabuf parameters to use for
    /// buffers attached to this surface.</para>
    /// </summary>
    /// <returns>
    /// <para>the new feedback object</para>
    /// </returns>
    public ZwpLinuxDmabufFeedbackV1 GetSurfaceFeedback(WlSurface surface, ZwpLinuxDmabufFeedbackV1.Listener eventsListener = default, IWlTargetQueue dispatchOnQueue = default)
    {
        using var call = WaylandCallBuilder.Create(this, 3);
        call.ArgNewId();
        call.Arg(surface);
        return call.InvokeNewId<ZwpLinuxDmabufFeedbackV1>(eventsListener, dispatchOnQueue);
    }

    /// <summary>Since version 3</summary>
    public bool IsModifierEventAvailable => Version >= 3;

    private ZwpLinuxDmabufV1(WlProxyCreationContext context) : base(context)
    {
    }

    public static ZwpLinuxDmabufV1 Import(WlDisplay display, IWlTargetQueue queue, nint handle, bool ownsHandle, IWlEventsListener listener)
        => (ZwpLinuxDmabufV1) Import(ProxyType, display, queue, handle, ownsHandle, listener);

    // type descriptor
    public static WlProxyTypeDescriptor ProxyType { get; } = new(
        WlInterfaceDescription
            .Create("zwp_linux_dmabuf_v1", 5)
            .AddMethod(WlMessageDescription.Create("destroy")
                .IsDestructor()
                .Build())
            .AddMethod(WlMessageDescription.Create("create_params")
                .Add(WlMessageArgumentDescription.NewId(ZwpLinuxBufferParamsV1.ProxyType))
                .Build())
            .AddMethod(WlMessageDescription.Create("get_default_feedback")
                .SinceVersion(4)
                .Add(WlMessageArgumentDescription.NewId(ZwpLinuxDmabufFeedbackV1.ProxyType))
                .Build())
            .AddMethod(WlMessageDescription.Create("get_surface_feedback")
                .SinceVersion(4)
                .Add(WlMessageArgumentDescription.NewId(ZwpLinuxDmabufFeedbackV1.ProxyType))
                .Add(WlMessageArgumentDescription.Object(WlSurface.ProxyType))
                .Build())
            .AddEvent(WlMessageDescription.Create("format")
                .Add(WlMessageArgumentDescription.UInt32)
                .Build())
            .AddEvent(WlMessageDescription.Create("modifier")
                .SinceVersion(3)
                .Add(WlMessageArgumentDescription.UInt32)
                .Add(WlMessageArgumentDescription.UInt32)
                .Add(WlMessageArgumentDescription.UInt32)
                .Build())
            .Build(),
        typeof(ZwpLinuxDmabufV1),
        ctx => new ZwpLinuxDmabufV1(ctx),
        false,
        typeof(Server),
        ctx => new Server(ctx)
    );
    // end type descriptor

    public abstract class Listener : IWlEventsListener
    {
        // event format
        /// <summary>
        /// <para>This event advertises one format that the server supports. All
        /// the supported modifiers for this format are announced with
        /// modifier events.</para>
        /// </summary>
        /// <param name="format">
        /// <para>DRM_FORMAT code</para>
        /// </param>
        protected virtual void Format(ZwpLinuxDmabufV1 eventSender, uint format)
        {
        }
        // end event format
        // event modifier
        /// <summary>
        /// <para>This event advertises the formats that the server supports, along with
        /// the modifiers supported for each format. All formats that support
        /// modifiers must be announced via this event at least once.
        /// Compositors can use DRM_IOCTL_MODE_ADDFB2 to figure out which
        /// modifiers are supported for which format.</para>
        /// </summary>
        /// <param name="format">
        /// <para>DRM format code</para>
        /// </param>
        /// <param name="modifierHi">
        /// <para>high 32 bits of layout modifier</para>
        /// </param>
        /// <param name="modifierLo">
        /// <para>low 32 bits of layout modifier</para>
        /// </param>
        protected virtual void Modifier(ZwpLinuxDmabufV1 eventSender, uint format, uint modifierHi, uint modifierLo)
        {
        }
        // end event modifier

        void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
        {
            switch (arguments.Opcode)
            {
                case 0: Format((ZwpLinuxDmabufV1) arguments.Sender, arguments.GetUInt32(0)); break;
                case 1: Modifier((ZwpLinuxDmabufV1) arguments.Sender, arguments.GetUInt32(0), arguments.GetUInt32(1), arguments.GetUInt32(2)); break;
            }
        }

        public sealed class Relay : Listener
        {
            public delegate void FormatDelegate(ZwpLinuxDmabufV1 eventSender, uint format);
            public FormatDelegate OnFormat { get; init; }
            protected override void Format(ZwpLinuxDmabufV1 eventSender, uint format) => OnFormat?.Invoke(eventSender, format);
            
            public delegate void ModifierDelegate(ZwpLinuxDmabufV1 eventSender, uint format, uint modifierHi, uint modifierLo);
            public ModifierDelegate OnModifier { get; init; }
            protected override void Modifier(ZwpLinuxDmabufV1 eventSender, uint format, uint modifierHi, uint modifierLo) => OnModifier?.Invoke(eventSender, format, modifierHi, modifierLo);
        }
    }
    
    
    
    
    public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider
    {
        public static new WlProxyTypeDescriptor ProxyType => ZwpLinuxDmabufV1.ProxyType;
        internal Server(WlResourceCreationContext context) : base(context)
        {
        }
        
        // event format
        /// <summary>
        /// <para>This event advertises one format that the server supports. All
        /// the supported modifiers for this format are announced with
        /// modifier events.</para>
        /// </summary>
        /// <param name="format">
        /// <para>DRM_FORMAT code</para>
        /// </param>
        public void Format(uint format)
        {
            using var call = WaylandCallBuilder.Create(this, 0);
            call.Arg(format);
            call.Invoke();
        }
        // end event format
        // event modifier
        /// <summary>
        /// <para>This event advertises the formats that the server supports, along with
        /// the modifiers supported for each format. All formats that support
        /// modifiers must be announced via this event at least once.
        /// Compositors can use DRM_IOCTL_MODE_ADDFB2 to figure out which
        /// modifiers are supported for which format.</para>
        /// </summary>
        /// <param name="format">
        /// <para>DRM format code</para>
        /// </param>
        /// <param name="modifierHi">
        /// <para>high 32 bits of layout modifier</para>
        /// </param>
        /// <param name="modifierLo">
        /// <para>low 32 bits of layout modifier</para>
        /// </param>
        public void Modifier(uint format, uint modifierHi, uint modifierLo)
        {
            using var call = WaylandCallBuilder.Create(this, 1);
            call.Arg(format);
            call.Arg(modifierHi);
            call.Arg(modifierLo);
            call.Invoke();
        }
        // end event modifier
    }

    public abstract class ServerListener : IWlEventsListener
    {
        protected abstract void Destroy(Server resource);
        protected abstract void CreateParams(Server resource, NewId<ZwpLinuxBufferParamsV1.Server, ZwpLinuxBufferParamsV1.ServerListener> paramsId);
        protected abstract void GetDefaultFeedback(Server resource, NewId<ZwpLinuxDmabufFeedbackV1.Server, ZwpLinuxDmabufFeedbackV1.ServerListener> id);
        protected abstract void GetSurfaceFeedback(Server resource, NewId<ZwpLinuxDmabufFeedbackV1.Server, ZwpLinuxDmabufFeedbackV1.ServerListener> id, WlSurface.Server surface);

        void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
        {
            switch (arguments.Opcode)
            {
                case 0: Destroy((Server) arguments.Sender); break;
                case 1: CreateParams((Server) arguments.Sender, arguments.GetServerNewId<ZwpLinuxBufferParamsV1.Server, ZwpLinuxBufferParamsV1.ServerListener>(0)); break;
                case 2: GetDefaultFeedback((Server) arguments.Sender, arguments.GetServerNewId<ZwpLinuxDmabufFeedbackV1.Server, ZwpLinuxDmabufFeedbackV1.ServerListener>(0)); break;
                case 3: GetSurfaceFeedback((Server) arguments.Sender, arguments.GetServerNewId<ZwpLinuxDmabufFeedbackV1.Server, ZwpLinuxDmabufFeedbackV1.ServerListener>(0), arguments.GetServerResource<WlSurface.Server>(1)); break;
            }
        }
    }
}
