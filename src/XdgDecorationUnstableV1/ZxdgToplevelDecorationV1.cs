using System;
using System.Diagnostics.CodeAnalysis;
using NWayland.Interop;
using NWayland.Server;
using NWayland.Protocols.Wayland;
using NWayland.Protocols.XdgShell;

namespace NWayland.Protocols.XdgDecorationUnstableV1
{
    /// <summary>
    ///     <para>
    ///       The decoration object allows the compositor to toggle server-side window
    ///       decorations for a toplevel surface. The client can request to switch to
    ///       another mode.
    ///     
    ///       The xdg_toplevel_decoration object must be destroyed before its
    ///       xdg_toplevel.
    ///     </para>
    /// </summary>
    [SuppressMessage("Maintainability", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "Instantiated by WlProxy.")]
    public sealed class ZxdgToplevelDecorationV1 : WlProxy, IWlProxyTypeDescriptorProvider
    {
        /// <summary>
        ///     <para>Binds a new, client-created zxdg_toplevel_decoration_v1 to the server.</para>
        /// </summary>
        public static ZxdgToplevelDecorationV1 Bind(WlRegistry registry, uint name, uint version, Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null) => registry.Bind<ZxdgToplevelDecorationV1>(name, version, eventsListener, dispatchOnQueue);

        /// <summary>
        ///     <para>
        ///       Switch back to a mode without any server-side decorations at the next
        ///       commit, unless a new xdg_toplevel_decoration is created for the surface
        ///       first.
        ///     </para>
        /// </summary>
        public void Destroy()
        {
            using var _builder = WaylandCallBuilder.Create(this, 0);
            _builder.Invoke();
        }

        /// <summary>
        ///     <para>
        ///       Set the toplevel surface decoration mode. This informs the compositor
        ///       that the client prefers the provided decoration mode.
        ///     
        ///       After requesting a decoration mode, the compositor will respond by
        ///       emitting an xdg_surface.configure event. The client should then update
        ///       its content, drawing it without decorations if the received mode is
        ///       server-side decorations. The client must also acknowledge the configure
        ///       when committing the new content (see xdg_surface.ack_configure).
        ///     
        ///       The compositor can decide not to use the client's mode and enforce a
        ///       different mode instead.
        ///     
        ///       Clients whose decoration mode depend on the xdg_toplevel state may send
        ///       a set_mode request in response to an xdg_surface.configure event and wait
        ///       for the next xdg_surface.configure event to prevent unwanted state.
        ///       Such clients are responsible for preventing configure loops and must
        ///       make sure not to send multiple successive set_mode requests with the
        ///       same decoration mode.
        ///     
        ///       If an invalid mode is supplied by the client, the invalid_mode protocol
        ///       error is raised by the compositor.
        ///     </para>
        /// </summary>
        public void SetMode(ModeEnum mode)
        {
            using var _builder = WaylandCallBuilder.Create(this, 1);
            _builder.Arg((uint)mode);
            _builder.Invoke();
        }

        /// <summary>
        ///     <para>
        ///       Unset the toplevel surface decoration mode. This informs the compositor
        ///       that the client doesn't prefer a particular decoration mode.
        ///     
        ///       This request has the same semantics as set_mode.
        ///     </para>
        /// </summary>
        public void UnsetMode()
        {
            using var _builder = WaylandCallBuilder.Create(this, 2);
            _builder.Invoke();
        }

        public enum ErrorEnum : int
        {
            /// <summary>xdg_toplevel has a buffer attached before configure</summary>
            UnconfiguredBuffer = 0,
            /// <summary>xdg_toplevel already has a decoration object</summary>
            AlreadyConstructed = 1,
            /// <summary>xdg_toplevel destroyed before the decoration object</summary>
            Orphaned = 2,
            /// <summary>invalid mode</summary>
            InvalidMode = 3,
        }

        /// <summary>
        ///     <para>
        ///       These values describe window decoration modes.
        ///     </para>
        /// </summary>
        public enum ModeEnum : int
        {
            /// <summary>no server-side window decoration</summary>
            ClientSide = 1,
            /// <summary>server-side window decoration</summary>
            ServerSide = 2,
        }

        private ZxdgToplevelDecorationV1(WlProxyCreationContext context)
            : base(context)
        {
        }

        /// <inheritdoc />
        public static ZxdgToplevelDecorationV1 Import(WlDisplay display, IWlTargetQueue queue, nint handle, bool ownsHandle, IWlEventsListener listener) => (ZxdgToplevelDecorationV1)Import(ProxyType, display, queue, handle, ownsHandle, listener);

        public abstract class Listener : IWlEventsListener
        {
            /// <summary>
            ///     <para>
            ///       The configure event configures the effective decoration mode. The
            ///       configured state should not be applied immediately. Clients must send an
            ///       ack_configure in response to this event. See xdg_surface.configure and
            ///       xdg_surface.ack_configure for details.
            ///     
            ///       A configure event can be sent at any time. The specified mode must be
            ///       obeyed by the client.
            ///     </para>
            /// </summary>
            protected virtual void Configure(ZxdgToplevelDecorationV1 eventSender, ModeEnum mode)
            {
            }

            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                switch (arguments.Opcode)
                {
                    case 0:
                        Configure((ZxdgToplevelDecorationV1)arguments.Sender, (ModeEnum)arguments.GetUInt32(0));
                        break;
                }
            }

            protected Listener()
            {
            }

            /// <summary>
            ///     <para>A listener that invokes the delegates it was given.</para>
            /// </summary>
            public sealed class Relay : Listener
            {
                public delegate void ConfigureDelegate(ZxdgToplevelDecorationV1 eventSender, ModeEnum mode);

                public ConfigureDelegate? OnConfigure { get; init; }

                protected override void Configure(ZxdgToplevelDecorationV1 eventSender, ModeEnum mode) => OnConfigure?.Invoke(eventSender, mode);
            }
        }

        /// <inheritdoc />
        public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider
        {
            internal Server(WlResourceCreationContext context)
                : base(context)
            {
            }

            /// <inheritdoc />
            public static new WlProxyTypeDescriptor ProxyType => ZxdgToplevelDecorationV1.ProxyType;

            public void PostError(ErrorEnum code, string? message = null) => base.PostError((uint)code, message);

            /// <summary>
            ///     <para>Sends the configure event with the effective decoration mode.</para>
            /// </summary>
            public void Configure(ModeEnum mode)
            {
                using var _builder = WaylandCallBuilder.Create(this, 0);
                _builder.Arg((uint)mode);
                _builder.Invoke();
            }
        }

        public abstract class ServerListener : IWlEventsListener
        {
            /// <summary>
            ///     <para>destroy the decoration object</para>
            /// </summary>
            protected abstract void Destroy(Server resource);

            /// <summary>
            ///     <para>set the decoration mode</para>
            /// </summary>
            protected abstract void SetMode(Server resource, ModeEnum mode);

            /// <summary>
            ///     <para>unset the decoration mode</para>
            /// </summary>
            protected abstract void UnsetMode(Server resource);

            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                switch (arguments.Opcode)
                {
                    case 0:
                        Destroy((Server)arguments.Sender);
                        break;
                    case 1:
                        SetMode((Server)arguments.Sender, (ModeEnum)arguments.GetUInt32(0));
                        break;
                    case 2:
                        UnsetMode((Server)arguments.Sender);
                        break;
                }
            }

            protected ServerListener()
            {
            }
        }

        /// <inheritdoc />
        public static new WlProxyTypeDescriptor ProxyType { get; } = new WlProxyTypeDescriptor(
            WlInterfaceDescription.Create("zxdg_toplevel_decoration_v1", 2)
                .AddMethod(WlMessageDescription.Create("destroy").IsDestructor().Build())
                .AddMethod(WlMessageDescription.Create("set_mode")
                    .Add(WlMessageArgumentDescription.UInt32)
                    .Build())
                .AddMethod(WlMessageDescription.Create("unset_mode").Build())
                .AddEvent(WlMessageDescription.Create("configure")
                    .Add(WlMessageArgumentDescription.UInt32)
                    .Build())
                .AddError((uint)ErrorEnum.UnconfiguredBuffer, "unconfigured_buffer", "xdg_toplevel has a buffer attached before configure")
                .AddError((uint)ErrorEnum.AlreadyConstructed, "already_constructed", "xdg_toplevel already has a decoration object")
                .AddError((uint)ErrorEnum.Orphaned, "orphaned", "xdg_toplevel destroyed before the decoration object")
                .AddError((uint)ErrorEnum.InvalidMode, "invalid_mode", "invalid mode")
                .Build(),
            typeof(ZxdgToplevelDecorationV1),
            ctx => new ZxdgToplevelDecorationV1(ctx),
            false,
            typeof(Server),
            ctx => new Server(ctx));
    }
}
