/*
 * Client and server bindings for two interfaces. wp_security_context_manager_v1 creates a security
 * context from a listening socket fd and a close fd. wp_security_context_v1 takes sandbox engine,
 * app id and instance id strings, followed by a commit. The manager's CreateListener reserves a
 * new_id and returns the resulting WpSecurityContextV1 proxy, and the metadata setters are then
 * called on that proxy before Commit. On the server side, each ServerListener switches on the
 * opcode and unpacks arguments by index into abstract handlers, and each Server exposes PostError
 * for its own error enum.
 */
namespace NWayland.Protocols.SecurityContextV1;

using NWayland.Interop;
using NWayland.Numerics;
using NWayland.Protocols.Wayland;
using NWayland.Server;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Versioning;

public sealed unsafe class WpSecurityContextManagerV1 : WlProxy, IWlProxyTypeDescriptorProvider
{
    /// <summary>
    /// These codes start at 1, and both are registered in ProxyType with their wire names and
    /// descriptions.
    /// </summary>
    [NativeTypeName("enum wp_security_context_manager_v1_error")]
    public enum ErrorEnum
    {
        InvalidListenFd = 1,

        Nested = 2,
    }

    /// <summary>
    /// Opcode 0, the destructor; no arguments are sent.
    /// </summary>
    public void Destroy()
    {
        using (WaylandCallBuilder builder = WaylandCallBuilder.Create(this, 0))
        {
            builder.Invoke();
        }
    }

    /// <summary>
    /// Opcode 1 reserves the new_id, then sends listenFd and closeFd as file-descriptor arguments
    /// in the order the create_listener description lists them.
    /// </summary>
    public WpSecurityContextV1 CreateListener(int listenFd, int closeFd, WpSecurityContextV1.Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null)
    {
        using (WaylandCallBuilder builder = WaylandCallBuilder.Create(this, 1))
        {
            builder.ArgNewId();
            builder.Arg(listenFd);
            builder.Arg(closeFd);
            // The returned context proxy receives the optional listener and queue.
            return builder.InvokeNewId<WpSecurityContextV1>(eventsListener, dispatchOnQueue);
        }
    }

    #region Infrastructure

    private WpSecurityContextManagerV1(WlProxyCreationContext context) : base(context)
    {
    }

    /// <summary>
    /// Wraps an existing native handle as a manager proxy, with ownsHandle passed through.
    /// </summary>
    public static WpSecurityContextManagerV1 Import(WlDisplay display, IWlTargetQueue queue, nint handle, bool ownsHandle, IWlEventsListener listener)
    {
        return (WpSecurityContextManagerV1)Import(ProxyType, display, queue, handle, ownsHandle, listener);
    }

    public static WpSecurityContextManagerV1 Bind(WlRegistry registry, uint name, uint version, Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null)
    {
        return registry.Bind<WpSecurityContextManagerV1>(name, version, eventsListener, dispatchOnQueue);
    }

    /// <summary>
    /// destroy is opcode 0 and create_listener is opcode 1; the ServerListener switch uses the same
    /// numbering.
    /// </summary>
    public static WlProxyTypeDescriptor ProxyType { get; } = new WlProxyTypeDescriptor(
        interfaceDescription: WlInterfaceDescription.Create("wp_security_context_manager_v1", 1)
            .AddMethod(WlMessageDescription.Create("destroy")
                .IsDestructor()
                .Build())
            .AddMethod(WlMessageDescription.Create("create_listener")
                .Add(WlMessageArgumentDescription.NewId(WpSecurityContextV1.ProxyType))
                .Add(WlMessageArgumentDescription.FileDescriptor)
                .Add(WlMessageArgumentDescription.FileDescriptor)
                .Build())
            .AddError((uint)(WpSecurityContextManagerV1.ErrorEnum.InvalidListenFd), "invalid_listen_fd", "listening socket FD is invalid")
            .AddError((uint)(WpSecurityContextManagerV1.ErrorEnum.Nested), "nested", "nested security contexts are forbidden")
            .Build(),
        type: typeof(WpSecurityContextManagerV1),
        factory: static ctx => new WpSecurityContextManagerV1(ctx),
        isFrozen: false,
        serverType: typeof(Server),
        serverFactory: static ctx => new Server(ctx));
    #endregion

    public abstract class Listener : IWlEventsListener
    {
        /// <summary>
        /// Empty because the manager declares no events.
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
        public static WlProxyTypeDescriptor ProxyType => WpSecurityContextManagerV1.ProxyType;

        internal Server(WlResourceCreationContext context) : base(context)
        {
        }

        /// <summary>
        /// Converts the enum to its numeric code before forwarding it with the optional message;
        /// for example, Nested is sent as 2 and InvalidListenFd as 1.
        /// </summary>
        public void PostError([NativeTypeName("enum wp_security_context_manager_v1_error")] ErrorEnum code, string? message = null)
        {
            this.PostError((uint)(int)(code), message);
        }
    }

    public abstract class ServerListener : IWlEventsListener
    {
        protected abstract void Destroy(Server resource);

        protected abstract void CreateListener(Server resource, NewId<WpSecurityContextV1.Server, WpSecurityContextV1.ServerListener> id, WaylandFd listenFd, WaylandFd closeFd);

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
                        // Index 0 is the new_id, and indices 1 and 2 are the listen and close
                        // descriptors, delivered as WaylandFd values.
                        this.CreateListener((Server)arguments.Sender, arguments.GetServerNewId<WpSecurityContextV1.Server, WpSecurityContextV1.ServerListener>(0), arguments.GetFd(1), arguments.GetFd(2));
                        break;
                    }
            }
        }

        protected ServerListener()
        {
        }
    }
}

/// <summary>
/// A single security context, obtained from WpSecurityContextManagerV1.CreateListener. Its metadata
/// setters and Commit are sent as separate requests on this proxy.
/// </summary>
public sealed unsafe class WpSecurityContextV1 : WlProxy, IWlProxyTypeDescriptorProvider
{
    /// <summary>
    /// These values map to codes 1, 2 and 3. The descriptions registered in ProxyType tie them to a
    /// context that has already been committed, metadata that has already been set, and metadata
    /// that is invalid.
    /// </summary>
    [NativeTypeName("enum wp_security_context_v1_error")]
    public enum ErrorEnum
    {
        AlreadyUsed = 1,

        AlreadySet = 2,

        InvalidMetadata = 3,
    }

    public void Destroy()
    {
        using (WaylandCallBuilder builder = WaylandCallBuilder.Create(this, 0))
        {
            builder.Invoke();
        }
    }

    /// <summary>
    /// Opcode 1; each metadata setter sends exactly one string argument.
    /// </summary>
    public void SetSandboxEngine(string name)
    {
        using (WaylandCallBuilder builder = WaylandCallBuilder.Create(this, 1))
        {
            builder.Arg(name);
            builder.Invoke();
        }
    }

    /// <summary>
    /// Opcode 2, which carries the app id string.
    /// </summary>
    public void SetAppId(string appId)
    {
        using (WaylandCallBuilder builder = WaylandCallBuilder.Create(this, 2))
        {
            builder.Arg(appId);
            builder.Invoke();
        }
    }

    /// <summary>
    /// Opcode 3, which carries the instance id string.
    /// </summary>
    public void SetInstanceId(string instanceId)
    {
        using (WaylandCallBuilder builder = WaylandCallBuilder.Create(this, 3))
        {
            builder.Arg(instanceId);
            builder.Invoke();
        }
    }

    /// <summary>
    /// Opcode 4, with no arguments. The registered already_used error describes a context that has
    /// already been committed.
    /// </summary>
    public void Commit()
    {
        using (WaylandCallBuilder builder = WaylandCallBuilder.Create(this, 4))
        {
            builder.Invoke();
        }
    }

    #region Infrastructure

    private WpSecurityContextV1(WlProxyCreationContext context) : base(context)
    {
    }

    public static WpSecurityContextV1 Import(WlDisplay display, IWlTargetQueue queue, nint handle, bool ownsHandle, IWlEventsListener listener)
    {
        return (WpSecurityContextV1)Import(ProxyType, display, queue, handle, ownsHandle, listener);
    }

    /// <summary>
    /// Delegates to the registry's generic Bind for this type, passing the optional listener and
    /// queue.
    /// </summary>
    public static WpSecurityContextV1 Bind(WlRegistry registry, uint name, uint version, Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null)
    {
        return registry.Bind<WpSecurityContextV1>(name, version, eventsListener, dispatchOnQueue);
    }

    /// <summary>
    /// Opcodes follow message position: destroy is 0, set_sandbox_engine 1, set_app_id 2,
    /// set_instance_id 3 and commit 4.
    /// </summary>
    public static WlProxyTypeDescriptor ProxyType { get; } = new WlProxyTypeDescriptor(
        interfaceDescription: WlInterfaceDescription.Create("wp_security_context_v1", 1)
            .AddMethod(WlMessageDescription.Create("destroy")
                .IsDestructor()
                .Build())
            .AddMethod(WlMessageDescription.Create("set_sandbox_engine")
                .Add(WlMessageArgumentDescription.String)
                .Build())
            .AddMethod(WlMessageDescription.Create("set_app_id")
                .Add(WlMessageArgumentDescription.String)
                .Build())
            .AddMethod(WlMessageDescription.Create("set_instance_id")
                .Add(WlMessageArgumentDescription.String)
                .Build())
            .AddMethod(WlMessageDescription.Create("commit")
                .Build())
            .AddError((uint)(WpSecurityContextV1.ErrorEnum.AlreadyUsed), "already_used", "security context has already been committed")
            .AddError((uint)(WpSecurityContextV1.ErrorEnum.AlreadySet), "already_set", "metadata has already been set")
            .AddError((uint)(WpSecurityContextV1.ErrorEnum.InvalidMetadata), "invalid_metadata", "metadata is invalid")
            .Build(),
        type: typeof(WpSecurityContextV1),
        factory: static ctx => new WpSecurityContextV1(ctx),
        isFrozen: false,
        serverType: typeof(Server),
        serverFactory: static ctx => new Server(ctx));
    #endregion

    public abstract class Listener : IWlEventsListener
    {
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
        public static WlProxyTypeDescriptor ProxyType => WpSecurityContextV1.ProxyType;

        internal Server(WlResourceCreationContext context) : base(context)
        {
        }

        /// <summary>
        /// Converts the enum to its numeric code; for example, AlreadySet is sent as 2 and
        /// InvalidMetadata as 3.
        /// </summary>
        public void PostError([NativeTypeName("enum wp_security_context_v1_error")] ErrorEnum code, string? message = null)
        {
            this.PostError((uint)(int)(code), message);
        }
    }

    public abstract class ServerListener : IWlEventsListener
    {
        protected abstract void Destroy(Server resource);

        protected abstract void SetSandboxEngine(Server resource, string name);

        protected abstract void SetAppId(Server resource, string appId);

        protected abstract void SetInstanceId(Server resource, string instanceId);

        protected abstract void Commit(Server resource);

        void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
        {
            // Cases 1 to 3 each read one string at index 0; cases 0 and 4 take no arguments.
            switch (arguments.Opcode)
            {
                case 0:
                    {
                        this.Destroy((Server)arguments.Sender);
                        break;
                    }

                case 1:
                    {
                        this.SetSandboxEngine((Server)arguments.Sender, arguments.GetString(0));
                        break;
                    }

                case 2:
                    {
                        this.SetAppId((Server)arguments.Sender, arguments.GetString(0));
                        break;
                    }

                case 3:
                    {
                        this.SetInstanceId((Server)arguments.Sender, arguments.GetString(0));
                        break;
                    }

                case 4:
                    {
                        this.Commit((Server)arguments.Sender);
                        break;
                    }
            }
        }

        protected ServerListener()
        {
        }
    }
}
