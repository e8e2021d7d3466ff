/*
 * Client and server bindings for the wp_linux_drm_syncobj_manager_v1 interface, version 1. Each
 * client call builds a message with WaylandCallBuilder, using the opcode that matches the method's
 * position in ProxyType. GetSurface and ImportTimeline each return a new child proxy created from
 * the reserved new_id. On the compositor side, ServerListener receives the same opcodes and
 * unpacks arguments by index into abstract handlers, and Server lets a handler report one of the
 * two declared errors. The interface declares no events, so the client Listener does nothing with
 * what it receives.
 */
namespace NWayland.Protocols.LinuxDrmSyncobjV1;

using NWayland.Interop;
using NWayland.Numerics;
using NWayland.Protocols.Wayland;
using NWayland.Server;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Versioning;

public sealed unsafe class WpLinuxDrmSyncobjManagerV1 : WlProxy, IWlProxyTypeDescriptorProvider
{
    /// <summary>
    /// These values are the protocol error codes sent as unsigned integers, and ProxyType registers
    /// each one with its wire name, so renumbering them changes what peers see.
    /// </summary>
    [NativeTypeName("enum wp_linux_drm_syncobj_manager_v1_error")]
    public enum ErrorEnum
    {
        SurfaceExists = 0,

        InvalidTimeline = 1,
    }

    /// <summary>
    /// Opcode 0, which ProxyType declares as the destructor; no arguments are sent.
    /// </summary>
    public void Destroy()
    {
        using (WaylandCallBuilder builder = WaylandCallBuilder.Create(this, 0))
        {
            builder.Invoke();
        }
    }

    public WpLinuxDrmSyncobjSurfaceV1 GetSurface(WlSurface surface, WpLinuxDrmSyncobjSurfaceV1.Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null)
    {
        using (WaylandCallBuilder builder = WaylandCallBuilder.Create(this, 1))
        {
            // The new_id slot is reserved first because ProxyType lists the NewId argument before
            // the surface; swapping these calls would misalign the arguments with the description.
            builder.ArgNewId();
            builder.Arg((WlProxy)(surface));
            // Creates the child proxy from the reserved id and attaches the optional listener and
            // queue to it.
            return builder.InvokeNewId<WpLinuxDrmSyncobjSurfaceV1>(eventsListener, dispatchOnQueue);
        }
    }

    /// <summary>
    /// Sends fd as a file-descriptor argument under opcode 2 and returns the timeline proxy created
    /// for the reserved new_id.
    /// </summary>
    public WpLinuxDrmSyncobjTimelineV1 ImportTimeline(int fd, WpLinuxDrmSyncobjTimelineV1.Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null)
    {
        using (WaylandCallBuilder builder = WaylandCallBuilder.Create(this, 2))
        {
            builder.ArgNewId();
            builder.Arg(fd);
            return builder.InvokeNewId<WpLinuxDrmSyncobjTimelineV1>(eventsListener, dispatchOnQueue);
        }
    }

    #region Infrastructure

    private WpLinuxDrmSyncobjManagerV1(WlProxyCreationContext context) : base(context)
    {
    }

    /// <summary>
    /// Wraps an existing native proxy handle, passing ownsHandle through, and casts the result of
    /// the shared descriptor-based import to this type.
    /// </summary>
    public static WpLinuxDrmSyncobjManagerV1 Import(WlDisplay display, IWlTargetQueue queue, nint handle, bool ownsHandle, IWlEventsListener listener)
    {
        return (WpLinuxDrmSyncobjManagerV1)Import(ProxyType, display, queue, handle, ownsHandle, listener);
    }

    public static WpLinuxDrmSyncobjManagerV1 Bind(WlRegistry registry, uint name, uint version, Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null)
    {
        return registry.Bind<WpLinuxDrmSyncobjManagerV1>(name, version, eventsListener, dispatchOnQueue);
    }

    /// <summary>
    /// Message order defines the opcodes: destroy is 0, get_surface is 1 and import_timeline is 2.
    /// The client methods and the ServerListener switch both depend on this order.
    /// </summary>
    public static WlProxyTypeDescriptor ProxyType { get; } = new WlProxyTypeDescriptor(
        interfaceDescription: WlInterfaceDescription.Create("wp_linux_drm_syncobj_manager_v1", 1)
            .AddMethod(WlMessageDescription.Create("destroy")
                .IsDestructor()
                .Build())
            .AddMethod(WlMessageDescription.Create("get_surface")
                .Add(WlMessageArgumentDescription.NewId(WpLinuxDrmSyncobjSurfaceV1.ProxyType))
                .Add(WlMessageArgumentDescription.Object(WlSurface.ProxyType))
                .Build())
            .AddMethod(WlMessageDescription.Create("import_timeline")
                .Add(WlMessageArgumentDescription.NewId(WpLinuxDrmSyncobjTimelineV1.ProxyType))
                .Add(WlMessageArgumentDescription.FileDescriptor)
                .Build())
            .AddError((uint)(WpLinuxDrmSyncobjManagerV1.ErrorEnum.SurfaceExists), "surface_exists", "the surface already has a synchronization object associated")
            .AddError((uint)(WpLinuxDrmSyncobjManagerV1.ErrorEnum.InvalidTimeline), "invalid_timeline", "the timeline object could not be imported")
            .Build(),
        type: typeof(WpLinuxDrmSyncobjManagerV1),
        factory: static ctx => new WpLinuxDrmSyncobjManagerV1(ctx),
        isFrozen: false,
        serverType: typeof(Server),
        serverFactory: static ctx => new Server(ctx));
    #endregion

    public abstract class Listener : IWlEventsListener
    {
        /// <summary>
        /// Empty because the interface declares no events.
        /// </summary>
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
        public static WlProxyTypeDescriptor ProxyType => WpLinuxDrmSyncobjManagerV1.ProxyType;

        internal Server(WlResourceCreationContext context) : base(context)
        {
        }

        /// <summary>
        /// Converts the enum to its numeric code and forwards it to the base PostError with the
        /// optional message; for example, InvalidTimeline is sent as 1.
        /// </summary>
        public void PostError([NativeTypeName("enum wp_linux_drm_syncobj_manager_v1_error")] ErrorEnum code, string? message = null)
        {
            this.PostError((uint)(int)(code), message);
        }
    }

    public abstract class ServerListener : IWlEventsListener
    {
        protected abstract void Destroy(Server resource);

        protected abstract void GetSurface(Server resource, NewId<WpLinuxDrmSyncobjSurfaceV1.Server, WpLinuxDrmSyncobjSurfaceV1.ServerListener> id, WlSurface.Server surface);

        protected abstract void ImportTimeline(Server resource, NewId<WpLinuxDrmSyncobjTimelineV1.Server, WpLinuxDrmSyncobjTimelineV1.ServerListener> id, WaylandFd fd);

        void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
        {
            // An opcode with no matching case calls no handler.
            switch (arguments.Opcode)
            {
                case 0:
                    {
                        this.Destroy((Server)arguments.Sender);
                        break;
                    }

                case 1:
                    {
                        // Index 0 holds the new_id and index 1 the surface resource, matching the
                        // order in the get_surface description.
                        this.GetSurface((Server)arguments.Sender, arguments.GetServerNewId<WpLinuxDrmSyncobjSurfaceV1.Server, WpLinuxDrmSyncobjSurfaceV1.ServerListener>(0), arguments.GetServerResource<WlSurface.Server>(1));
                        break;
                    }

                case 2:
                    {
                        this.ImportTimeline((Server)arguments.Sender, arguments.GetServerNewId<WpLinuxDrmSyncobjTimelineV1.Server, WpLinuxDrmSyncobjTimelineV1.ServerListener>(0), arguments.GetFd(1));
                        break;
                    }
            }
        }

        protected ServerListener()
        {
        }
    }
}
