/*
 * Describes the wl_subcompositor interface, whose client proxy can destroy itself or ask for a new
 * WlSubsurface for a surface and its parent. The get_subsurface request reserves a new-id slot and
 * returns the created child proxy, wired to an optional listener and queue. On the server,
 * ServerListener decodes both requests and hands the new id to the implementation together with
 * the two surface resources. Two protocol errors are registered in ProxyType and mirrored by
 * ErrorEnum, which Server.PostError accepts.
 */
using System;
using NWayland;
using NWayland.Interop;
using NWayland.Server;
namespace NWayland.Protocols.Wayland
{
    public sealed unsafe class WlSubcompositor : WlProxy, IWlProxyTypeDescriptorProvider
    {
        public static WlSubcompositor Bind(WlRegistry registry, uint name, uint version, WlSubcompositor.Listener eventsListener = null, IWlTargetQueue dispatchOnQueue = null)
        {
            return registry.Bind<WlSubcompositor>(name, version, eventsListener, dispatchOnQueue);
        }

        public void Destroy()
        {
            using var methodBuilder = WaylandCallBuilder.Create(this, 0);
            methodBuilder.Invoke();
        }
        /// <summary>
        /// The new-id slot is reserved first because get_subsurface lists its NewId argument before
        /// the two surfaces; InvokeNewId then returns the created WlSubsurface, using the given
        /// listener and queue when they are supplied.
        /// </summary>
        public WlSubsurface GetSubsurface(WlSurface surface, WlSurface parent, WlSubsurface.Listener eventsListener = null, IWlTargetQueue dispatchOnQueue = null)
        {
            using var methodBuilder = WaylandCallBuilder.Create(this, 1);
            methodBuilder.ArgNewId();
            methodBuilder.Arg(surface);
            methodBuilder.Arg(parent);
            return methodBuilder.InvokeNewId<WlSubsurface>(eventsListener, dispatchOnQueue);
        }

        /// <summary>
        /// Private; only the client factory lambda in ProxyType constructs instances.
        /// </summary>
        WlSubcompositor(WlProxyCreationContext context)
            : base(context)
        {
        }

        public static WlSubcompositor Import(WlDisplay display, IWlTargetQueue queue, IntPtr handle, bool ownsHandle, IWlEventsListener listener)
        {
            return (WlSubcompositor)WlProxy.Import(ProxyType, display, queue, handle, ownsHandle, listener);
        }

        /// <summary>
        /// Error codes 0 and 1 registered here must stay equal to ErrorEnum, which Server.PostError
        /// casts to uint.
        /// </summary>
        public static WlProxyTypeDescriptor ProxyType { get; } =
            new(
                WlInterfaceDescription
                .Create("wl_subcompositor", 1)
                .AddMethod(
                    WlMessageDescription
                    .Create("destroy")
                    .IsDestructor()
                    .Build()
                )
                .AddMethod(
                    WlMessageDescription
                    .Create("get_subsurface")
                    .Add(WlMessageArgumentDescription.NewId(WlSubsurface.ProxyType))
                    .Add(WlMessageArgumentDescription.Object(WlSurface.ProxyType))
                    .Add(WlMessageArgumentDescription.Object(WlSurface.ProxyType))
                    .Build()
                )
                .AddError(0, "bad_surface", "the to-be sub-surface is invalid")
                .AddError(1, "bad_parent", "the to-be sub-surface parent is invalid")
            .Build(), typeof(WlSubcompositor), (ctx) => new WlSubcompositor(ctx)
            , false, typeof(Server), (ctx) => new Server(ctx));

        public abstract class Listener : IWlEventsListener
        {
            /// <summary>
            /// No events are declared, so the switch has no cases.
            /// </summary>
            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                switch (arguments.Opcode)
                {
                }
            }
            public sealed class Relay : WlSubcompositor.Listener
            {
            }
        }

        public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider
        {
            public static WlProxyTypeDescriptor ProxyType => WlSubcompositor.ProxyType;

            internal Server(WlResourceCreationContext context)
                : base(context)
            {
            }
            /// <summary>
            /// Typed overload that casts the enum to uint and calls the base PostError; BadParent
            /// posts code 1 with the optional message.
            /// </summary>
            public void PostError(WlSubcompositor.ErrorEnum code, string message = null) => this.PostError((uint)code, message);
        }

        public abstract class ServerListener : IWlEventsListener
        {
            protected abstract void Destroy(Server resource);
            /// <summary>
            /// id wraps the new-id argument, typed with the subsurface's Server and ServerListener
            /// classes.
            /// </summary>
            protected abstract void GetSubsurface(Server resource, NewId<WlSubsurface.Server, WlSubsurface.ServerListener> id, WlSurface.Server surface, WlSurface.Server parent);
            
            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                switch (arguments.Opcode)
                {
                    case 0: this.Destroy((Server)arguments.Sender); break;
                    // Index 0 is the new id, and indices 1 and 2 are the surface and the parent,
                    // following the argument order in ProxyType.
                    case 1: this.GetSubsurface((Server)arguments.Sender, arguments.GetServerNewId<WlSubsurface.Server, WlSubsurface.ServerListener>(0), arguments.GetServerResource<WlSurface.Server>(1), arguments.GetServerResource<WlSurface.Server>(2)); break;
                }
            }
        }

        /// <summary>
        /// The numeric values equal the codes registered with AddError.
        /// </summary>
        public enum ErrorEnum
        {
            BadSurface = 0,
            BadParent = 1,
        }
    }
}
