/*
 * Binds the wl_shell global and asks it to give a surface a shell surface on both sides of a
 * Wayland connection. On the client, a WlShell proxy sends get_shell_surface and gets back a new
 * WlShellSurface proxy. On the server, the interface has no events, so only requests flow: a
 * ServerListener receives get_shell_surface and Server posts the role error. ProxyType is shared
 * by both sides. Its factories build the client proxy and the Server resource, and its message
 * order fixes the opcodes used here.
 */
using JetBrains.Annotations;
using System;
using NWayland.Interop;
using NWayland.Server;

// NOLINTBEGIN
namespace NWayland.Protocols.Wayland
{
[UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
[NWayland.Interop.ProtocolName("wl_shell")]
public sealed class WlShell : WlProxy, IWlProxyTypeDescriptorProvider
{
    [NotNull]
    public static WlShell Bind(WlRegistry registry, uint name, uint version, Listener eventsListener = null, IWlTargetQueue dispatchOnQueue = null)
    {
        return registry.Bind<WlShell>(name, version, eventsListener, dispatchOnQueue);
    }

    [NotNull]
    public WlShellSurface GetShellSurface(WlSurface surface, WlShellSurface.Listener eventsListener = null, IWlTargetQueue dispatchOnQueue = null)
    {
        // Arguments are added in the order ProxyType declares them for opcode 0: the new_id slot
        // first, then the surface. InvokeNewId then creates the WlShellSurface proxy for that slot
        // and attaches the given listener and queue to it.
        using var __wlBuilder = NWayland.Interop.WaylandCallBuilder.Create(this, 0);
        __wlBuilder.ArgNewId();
        __wlBuilder.Arg(surface);
        return __wlBuilder.InvokeNewId<WlShellSurface>(eventsListener, dispatchOnQueue);
    }


    private WlShell([NotNull] WlProxyCreationContext context)
        : base(context)
    {
        // Empty
    }

    [NotNull]
    public static new WlShell Import(
        [NotNull] WlDisplay display,
        IWlTargetQueue queue,
        nint handle,
        bool ownsHandle,
        IWlEventsListener listener)
    {
        // The base Import builds an object through ProxyType's client factory, so the cast to
        // WlShell matches that factory's result.
        return (WlShell)Import(ProxyType, display, queue, handle, ownsHandle, listener);
    }

    /// <summary>
    /// Version 1 with one request at opcode 0 and no events. Error code 0 here is the number that
    /// ErrorEnum.Role and Server.PostError send.
    /// </summary>
    [NotNull]
    public static WlProxyTypeDescriptor ProxyType { get; } = new WlProxyTypeDescriptor(
        WlInterfaceDescription
            .Create("wl_shell", 1)
            .AddMethod(WlMessageDescription
                .Create("get_shell_surface")
                .Add(WlMessageArgumentDescription.NewId(WlShellSurface.ProxyType))
                .Add(WlMessageArgumentDescription.Object(WlSurface.ProxyType))
                .Build()
            )
            .AddError(0, "role", "given wl_surface has another role")
            .Build(),
        type: typeof(WlShell),
        factory: ctx => new WlShell(ctx),
        false,
        typeof(Server),
        ctx => new Server(ctx)
    );

    public enum ErrorEnum
    {
        Role = 0
    }

    public abstract class Listener : IWlEventsListener
    {
        /// <summary>
        /// wl_shell declares no events, so there is nothing to dispatch.
        /// </summary>
        void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
        {
            // Empty
        }

        public sealed class Relay :
            Listener
        {
        }
    }

    [UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
    [NWayland.Interop.ProtocolName("wl_shell")]
    public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider
    {
        [NotNull]
        public new static WlProxyTypeDescriptor ProxyType => WlShell.ProxyType;

        internal Server([NotNull] WlResourceCreationContext context)
            : base(context)
        {
        }

        public void PostError(
            ErrorEnum code,
            [CanBeNull] string message = null)
        {
            // The enum is cast to its raw code, so Role goes on the wire as 0.
            PostError((uint)code, message);
        }
    }

    public abstract class ServerListener :
        IWlEventsListener
    {
        protected abstract void GetShellSurface(Server resource, NewId<WlShellSurface.Server, WlShellSurface.ServerListener> id, WlSurface.Server surface);

        protected ServerListener()
        {
        }

        void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
        {
            // Opcode 0 is get_shell_surface. Its argument 0 is the new_id, built as a
            // WlShellSurface.Server, and argument 1 is the surface resource. Any other opcode is
            // ignored.
            switch (arguments.Opcode)
            {
            case 0:
                GetShellSurface(
                    (Server)arguments.Sender,
                    arguments.GetServerNewId<WlShellSurface.Server, WlShellSurface.ServerListener>(0),
                    arguments.GetServerResource<WlSurface.Server>(1));
                break;
            }
        }
    }
}
}
// NOLINTEND
