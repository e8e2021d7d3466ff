namespace NWayland.Protocols.CommitTimingV1
{
    using NWayland.Interop;
    using NWayland.Protocols.Wayland;
    using NWayland.Server;
    using System;

    /// <summary>
    /// timed wl_surface.commit
    /// 
    /// This interface allows a client to set a timestamp on commits to a wl_surface.
    /// Subsequent commits will be applied at the given timestamp instead of immediately
    /// as they usually would be without this extension.
    /// 
    /// 
    /// The timestamp is set on the wp_commit_timer object, see get_timer.
    /// </summary>
    public sealed class WpCommitTimingManagerV1 :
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
        public static WpCommitTimingManagerV1 Bind(
            WlRegistry registry,
            uint name,
            uint version,
            Listener eventsListener = default,
            IWlTargetQueue dispatchOnQueue = default)
        {
            // The interface description declares version 1, so only version 1 can be bound.
            return registry.Bind<WpCommitTimingManagerV1>(name, version, eventsListener, dispatchOnQueue);
        }
        /// <summary>
        /// Invokes the request 'destroy'. Since this interface belongs to a global object, this object is automatically destroyed on call.
        /// </summary>
        public void Destroy()
        {
            // Opcode 0 is "destroy", the first method in ProxyType.
            using var __builder = global::NWayland.Interop.WaylandCallBuilder.Create(this, 0);
            __builder.Invoke();
        }
        /// <summary>
        /// Invokes the request 'get_timer'.
        /// </summary>
        /// <param name="eventsListener">The listener for events. (Optonal, pass <see langword="null"/> to omit)</param>
        /// <param name="dispatchOnQueue">The target queue that handles events. (Optonal, pass <see langword="null"/> to use the default)</param>
        /// <param name="surface">target surface</param>
        /// <returns>
        /// the new temporal commit timer object
        /// </returns>
        /// <remarks>
        /// get commit timer for a wl_surface
        /// </remarks>
        public WpCommitTimerV1 GetTimer(WlSurface surface, WpCommitTimerV1.Listener? eventsListener = default, IWlTargetQueue dispatchOnQueue = default)
        {
            // Opcode 1 is "get_timer"; the new_id slot comes before the surface to match the
            // declared argument order.
            using var __builder = global::NWayland.Interop.WaylandCallBuilder.Create(this, 1);
            __builder.ArgNewId();
            __builder.Arg(surface);
            // Only one timer may exist per surface; a second request for the same surface can
            // raise commit_timer_exists.
            return __builder.InvokeNewId<WpCommitTimerV1>(eventsListener, dispatchOnQueue);
        }
        private WpCommitTimingManagerV1(WlProxyCreationContext context) : base(context) { }
        public static WpCommitTimingManagerV1 Import(WlDisplay display, IWlTargetQueue queue, IntPtr handle, bool ownsHandle, IWlEventsListener listener)
            => (WpCommitTimingManagerV1)WlProxy.Import(ProxyType, display, queue, handle, ownsHandle, listener);
        /// <summary>
        /// The commit_timer_exists error is registered with code 0, matching
        /// ErrorEnum.CommitTimerExists.
        /// </summary>
        public static WlProxyTypeDescriptor ProxyType { get; }
            = new WlProxyTypeDescriptor(
                    WlInterfaceDescription.Create("wp_commit_timing_manager_v1", 1)
                        .AddMethod(
                                WlMessageDescription.Create("destroy")
                                .IsDestructor()
                                .Build())
                        .AddMethod(
                                WlMessageDescription.Create("get_timer")
                                            .Add(WlMessageArgumentDescription.NewId(WpCommitTimerV1.ProxyType))
                                            .Add(WlMessageArgumentDescription.Object(WlSurface.ProxyType))
                                .Build())
                        .AddError(0, "commit_timer_exists", "commit timer already exists for surface")
                        .Build(),
                    typeof(WpCommitTimingManagerV1),
                    static ctx => new WpCommitTimingManagerV1(ctx),
                    false,
                    typeof(Server),
                    static ctx => new Server(ctx));

        /// <summary>
        /// Represents a receiver of events on an <see cref="WpCommitTimingManagerV1"/> instance.
        /// </summary>
        public abstract class Listener : IWlEventsListener
        {
            /// <summary>
            /// The manager has no events, so dispatch does nothing.
            /// </summary>
            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                switch (arguments.Opcode)
                {
                    default: break;
                }
            }

            /// <summary>
            /// Represents a relay that redirects incoming events from an <see cref="WpCommitTimingManagerV1"/> proxy to a user-defined callback.
            /// </summary>
            public sealed class Relay(
                ) : Listener
            {
            }
        }

        /// <summary>
        /// Represents the resource factory of <see cref="WpCommitTimingManagerV1"/>.
        /// </summary>
        public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider
        {
            internal Server(WlResourceCreationContext context) : base(context) { }

            /// <inheritdoc/>
            new public static WlProxyTypeDescriptor ProxyType => WpCommitTimingManagerV1.ProxyType;

            /// <summary>
            /// Posts an error event 'ErrorEnum' to the corresponding client proxy.
            /// </summary>
            /// <param name="code">The error code.</param>
            /// <param name="message">The message. ('commit_timer_exists' : 'commit timer already exists for surface')</param>
            public void PostError(ErrorEnum code, string message = default)
            {
                // The enum value is sent as the raw protocol error code.
                PostError((uint)code, message);
            }
        }

        /// <summary>
        /// Represents a receiver of events on an <see cref="WpCommitTimingManagerV1"/> instance.
        /// </summary>
        public abstract class ServerListener : IWlEventsListener
        {
            /// <summary>
            /// Handles an incoming request 'destroy'.
            /// </summary>
            /// <param name="resource">The target object.</param>
            protected abstract void Destroy(Server resource);
            /// <summary>
            /// Handles an incoming request 'get_timer'.
            /// </summary>
            /// <param name="resource">The target object.</param>
            /// <param name="id">the new temporal commit timer object</param>
            /// <param name="surface">target surface</param>
            /// <remarks>get commit timer for a wl_surface</remarks>
            protected abstract void GetTimer(Server resource, NewId<WpCommitTimerV1.Server, WpCommitTimerV1.ServerListener> id, WlSurface.Server surface);

            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                switch (arguments.Opcode)
                {
                    case 0: Destroy((Server)arguments.Sender); break;
                    // Handlers should post CommitTimerExists when the surface already has a timer,
                    // instead of creating a second one.
                    case 1: GetTimer((Server)arguments.Sender, arguments.GetServerNewId<WpCommitTimerV1.Server, WpCommitTimerV1.ServerListener>(0), arguments.GetServerResource<WlSurface.Server>(1)); break;
                }
            }
        }

        /// <summary>
        /// Represents an error that occurs can occur with the 'wp_commit_timing_manager_v1' interface.
        /// </summary>
        public enum ErrorEnum
        {
            /// <summary>
            /// commit timer already exists for surface
            /// </summary>
            CommitTimerExists = 0,
        }
    }
}
