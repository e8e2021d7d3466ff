/*
 * Wraps the wl_registry interface for both the client and the compositor side. A client calls
 * Bind, which sends request 0 and returns a typed proxy for the chosen global. Incoming events 0
 * and 1 reach a Listener, which routes them to overridable Global and GlobalRemove methods, or
 * through Relay to optional delegates. On the compositor side, Server sends those same two events
 * by opcode, and ServerListener decodes request 0 into an abstract Bind. ProxyType ties these
 * together: its message order fixes the opcodes that every switch and call builder here uses, and
 * it supplies the factories for both the proxy and the Server resource.
 */
using System;
using NWayland;
using NWayland.Interop;
using NWayland.Server;
namespace NWayland.Protocols.Wayland
{
    /// <summary>
    /// global registry object
    ///
    /// The singleton global registry object. The server has a number of global objects that are
    /// available to all clients; the global event announces each and Bind makes a proxy for one.
    /// </summary>
    public sealed unsafe class WlRegistry : WlProxy, IWlProxyTypeDescriptorProvider
    {
        /// <summary>
        /// Opcode 0, bind. Binds the global <paramref name="name"/> as a proxy of class T at
        /// <paramref name="version"/>; the untyped new_id goes out as interface name, version, id.
        /// </summary>
        /// <exception cref="ArgumentOutOfRangeException">The version is above the one T supports.</exception>
        public T Bind<T>(uint name, uint version, IWlEventsListener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null)
            where T : WlProxy, IWlProxyTypeDescriptorProvider
        {
            // A version above the one T's descriptor declares is rejected before anything is sent.
            // For example, asking for a seat at 11 when its descriptor says 10 throws, while 10 or
            // lower passes.
            if (version > T.ProxyType.Version)
                throw new ArgumentOutOfRangeException(nameof(version), version, $"{T.ProxyType.Name} is supported up to version {T.ProxyType.Version}");
            // Opcode 0 is bind, the only AddMethod in ProxyType; the using declaration disposes
            // the builder when the method exits.
            using var methodBuilder = WaylandCallBuilder.Create(this, 0);
            methodBuilder.Arg(name);
            // The interface name is sent because bind's new_id is untyped (NewId(null) in the
            // descriptor), so the receiver learns the type from this string and the version that
            // follows. The argument order uint, string, uint, new_id matches the descriptor.
            methodBuilder.Arg(T.ProxyType.Name);
            methodBuilder.Arg(version);
            methodBuilder.ArgNewId();
            // The requested version is passed along with the listener and queue to create the new
            // proxy.
            return methodBuilder.InvokeNewId<T>(eventsListener, dispatchOnQueue, version);
        }

        /// <summary>
        /// Private, so instances come only from the factory lambda in ProxyType, including through
        /// Import.
        /// </summary>
        WlRegistry(WlProxyCreationContext context)
            : base(context)
        {
        }

        public static WlRegistry Import(WlDisplay display, IWlTargetQueue queue, IntPtr handle, bool ownsHandle, IWlEventsListener listener)
        {
            // The cast relies on the registry factory registered in ProxyType, which builds a
            // WlRegistry.
            return (WlRegistry)WlProxy.Import(ProxyType, display, queue, handle, ownsHandle, listener);
        }

        /// <summary>
        /// Request bind (0); events global (0) and global_remove (1).
        /// </summary>
        public static WlProxyTypeDescriptor ProxyType { get; } =
            new(
                WlInterfaceDescription
                .Create("wl_registry", 1)
                .AddMethod(
                    WlMessageDescription
                    .Create("bind")
                    .Add(WlMessageArgumentDescription.UInt32)
                    .Add(WlMessageArgumentDescription.String)
                    .Add(WlMessageArgumentDescription.UInt32)
                    .Add(WlMessageArgumentDescription.NewId(null))
                    .Build()
                )
                .AddEvent(
                    WlMessageDescription
                    .Create("global")
                    .Add(WlMessageArgumentDescription.UInt32)
                    .Add(WlMessageArgumentDescription.String)
                    .Add(WlMessageArgumentDescription.UInt32)
                    .Build()
                )
                .AddEvent(
                    WlMessageDescription
                    .Create("global_remove")
                    .Add(WlMessageArgumentDescription.UInt32)
                    .Build()
                )
            .Build(), typeof(WlRegistry), (ctx) => new WlRegistry(ctx)
            , false, typeof(Server), (ctx) => new Server(ctx));

        public abstract class Listener : IWlEventsListener
        {
            /// <summary>announce global object</summary>
            protected virtual void Global(WlRegistry eventSender, uint name, string @interface, uint version) { }
            /// <summary>announce removal of global object</summary>
            protected virtual void GlobalRemove(WlRegistry eventSender, uint name) { }

            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                // Opcodes follow the AddEvent order, 0 for global and 1 for global_remove; any
                // other opcode matches no case and is dropped.
                switch (arguments.Opcode)
                {
                    // Argument indexes 0 to 2 match the global event's uint, string, uint layout.
                    case 0: this.Global((WlRegistry)arguments.Sender, arguments.GetUInt32(0), arguments.GetString(1), arguments.GetUInt32(2)); break;
                    case 1: this.GlobalRemove((WlRegistry)arguments.Sender, arguments.GetUInt32(0)); break;
                }
            }

            /// <summary>
            /// Each override forwards to a delegate set at initialization; through ?.Invoke, an
            /// unset delegate makes that event do nothing.
            /// </summary>
            public sealed class Relay : WlRegistry.Listener
            {
                public delegate void GlobalDelegate(WlRegistry eventSender, uint name, string @interface, uint version);
                public GlobalDelegate? OnGlobal { get; init; }
                protected override void Global(WlRegistry eventSender, uint name, string @interface, uint version) => OnGlobal?.Invoke(eventSender, name, @interface, version);
                public delegate void GlobalRemoveDelegate(WlRegistry eventSender, uint name);
                public GlobalRemoveDelegate? OnGlobalRemove { get; init; }
                protected override void GlobalRemove(WlRegistry eventSender, uint name) => OnGlobalRemove?.Invoke(eventSender, name);
            }
        }

        /// <summary>
        /// A client's registry. libwayland-server makes and serves it itself.
        /// </summary>
        public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider
        {
            /// <summary>
            /// Reuses the client descriptor, so opcodes and argument layouts are identical on both
            /// sides.
            /// </summary>
            public static WlProxyTypeDescriptor ProxyType => WlRegistry.ProxyType;

            internal Server(WlResourceCreationContext context)
                : base(context)
            {
            }

            /// <summary>
            /// Sends event 0 with name, interface, version in the order that Listener reads them
            /// back at indexes 0 to 2.
            /// </summary>
            public void Global(uint name, string @interface, uint version)
            {
                using var methodBuilder = WaylandCallBuilder.Create(this, 0);
                methodBuilder.Arg(name);
                methodBuilder.Arg(@interface);
                methodBuilder.Arg(version);
                methodBuilder.Invoke();
            }

            /// <summary>
            /// Sends event 1, which carries only the global's name.
            /// </summary>
            public void GlobalRemove(uint name)
            {
                using var methodBuilder = WaylandCallBuilder.Create(this, 1);
                methodBuilder.Arg(name);
                methodBuilder.Invoke();
            }
        }

        public abstract class ServerListener : IWlEventsListener
        {
            protected abstract void Bind(Server resource, uint name, string @interface, uint version, uint id);

            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                switch (arguments.Opcode)
                {
                    // The untyped new_id arrives as an interface string, a version and a raw uint
                    // id at index 3, so the handler gets the plain id rather than a NewId wrapper.
                    case 0: this.Bind((Server)arguments.Sender, arguments.GetUInt32(0), arguments.GetString(1), arguments.GetUInt32(2), arguments.GetUInt32(3)); break;
                }
            }
        }
    }
}
