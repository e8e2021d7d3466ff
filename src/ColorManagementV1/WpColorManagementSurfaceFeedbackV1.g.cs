using System.Diagnostics.CodeAnalysis;
using NWayland.Interop;
using NWayland.Protocols.Wayland;

namespace NWayland.Protocols.ColorManagementV1
{
    /// <summary>
    /// <para>Extends the wl_surface interface with support for per-surface</para>
    /// <para>color management. See the color-management-v1 protocol description for details.</para>
    /// </summary>
    [SuppressMessage("ReSharper", "BuiltInTypeReferenceStyle")]
    [SuppressMessage("ReSharper", "SuggestVarOrType_Elsewhere")]
    [SuppressMessage("ReSharper", "SuggestVarOrType_BuiltInTypes")]
    [SuppressMessage("ReSharper", "SuggestVarOrType_SimpleTypes")]
    public sealed class WpColorManagementSurfaceFeedbackV1 : WlProxy, IWlProxyTypeDescriptorProvider
    {
        /// <summary>
        /// It may fail if the requested object is no longer available.
        /// Do NOT call Dispose afterwards.
        /// </summary>
        /// <param name="registry">WlRegistry proxy</param>
        /// <param name="name">Globals name</param>
        /// <param name="version">Globals version</param>
        /// <param name="eventsListener">Events listener</param>
        /// <param name="dispatchOnQueue">Queue to bind with</param>
        /// <returns>Created proxy</returns>
        public static WpColorManagementSurfaceFeedbackV1 Bind(WlRegistry registry, uint name, uint version, Listener eventsListener = null, IWlTargetQueue dispatchOnQueue = null)
        {
#pragma warning disable CS0618
            return registry.Bind<WpColorManagementSurfaceFeedbackV1>(name, version, eventsListener, dispatchOnQueue);
#pragma warning restore CS0618
        }

        /// <summary>
        /// <para>Destroy this	<see cref="WpColorManagementSurfaceFeedbackV1"/>.</para>
        /// </summary>
        public unsafe void Destroy()
        {
            using var _builder = WaylandCallBuilder.Create(this, 0);
            _builder.Invoke();
        }

        /// <summary>
        /// <para>Create a new image description object associated with the</para>
        /// <para>current surface preferred image description. If the	<see cref="WpColorManagementSurfaceFeedbackV1"/></para>
        /// <para>object is no longer valid, the image description will be inert.</para>
        /// </summary>
        /// <param name="eventsListener">Events listener</param>
        /// <param name="dispatchOnQueue">Queue to bind with</param>
        /// <returns>Created proxy</returns>
        public unsafe WpImageDescriptionV1 GetPreferred(WpImageDescriptionV1.Listener eventsListener = null, IWlTargetQueue dispatchOnQueue = null)
        {
            using var _builder = WaylandCallBuilder.Create(this, 1);
            _builder.ArgNewId();
            return _builder.InvokeNewId<WpImageDescriptionV1>(eventsListener, dispatchOnQueue);
        }

        /// <summary>
        /// <para>Create a new image description object associated with the</para>
        /// <para>current surface preferred image description. If the	<see cref="WpColorManagementSurfaceFeedbackV1"/></para>
        /// <para>object is no longer valid, the image description will be inert.</para>
        /// </summary>
        /// <param name="eventsListener">Events listener</param>
        /// <param name="dispatchOnQueue">Queue to bind with</param>
        /// <returns>Created proxy</returns>
        public unsafe WpImageDescriptionV1 GetPreferredParametric(WpImageDescriptionV1.Listener eventsListener = null, IWlTargetQueue dispatchOnQueue = null)
        {
            using var _builder = WaylandCallBuilder.Create(this, 2);
            _builder.ArgNewId();
            return _builder.InvokeNewId<WpImageDescriptionV1>(eventsListener, dispatchOnQueue);
        }

        public bool IsPreferredChanged2EventAvailable => Version >= 2;

        private WpColorManagementSurfaceFeedbackV1(WlProxyCreationContext context) : base(context)
        {
        }

        public static WpColorManagementSurfaceFeedbackV1 Import(WlDisplay display, IWlTargetQueue queue, nint handle, bool ownsHandle, IWlEventsListener listener)
        {
            return (WpColorManagementSurfaceFeedbackV1)Import(ProxyType, display, queue, handle, ownsHandle, listener);
        }

        public abstract class Listener : IWlEventsListener
        {
            protected virtual void PreferredChanged(WpColorManagementSurfaceFeedbackV1 eventSender, uint identity)
            {
            }

            protected virtual void PreferredChanged2(WpColorManagementSurfaceFeedbackV1 eventSender, uint identityHi,
                uint identityLo)
            {
            }

            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                switch (arguments.Opcode)
                {
                    case 0:
                        PreferredChanged((WpColorManagementSurfaceFeedbackV1)arguments.Sender, arguments.GetUInt32(0));
                        break;
                    case 1:
                        PreferredChanged2((WpColorManagementSurfaceFeedbackV1)arguments.Sender, arguments.GetUInt32(0), arguments.GetUInt32(1));
                        break;
                    default: return;
                }
            }

            public sealed class Relay : Listener
            {
                public delegate void PreferredChangedDelegate(WpColorManagementSurfaceFeedbackV1 eventSender, uint identity);
                public PreferredChangedDelegate OnPreferredChanged { get; init; }
                protected override void PreferredChanged(WpColorManagementSurfaceFeedbackV1 eventSender, uint identity)
                {
                    OnPreferredChanged?.Invoke(eventSender, identity);
                }
                public delegate void PreferredChanged2Delegate(WpColorManagementSurfaceFeedbackV1 eventSender, uint identityHi, uint identityLo);
                public PreferredChanged2Delegate OnPreferredChanged2 { get; init; }
                protected override void PreferredChanged2(WpColorManagementSurfaceFeedbackV1 eventSender, uint identityHi, uint identityLo)
                {
                    OnPreferredChanged2?.Invoke(eventSender, identityHi, identityLo);
                }
            }
        }

        public enum ErrorEnum
        {
            Inert = 0,
            UnsupportedFeature = 1,
        }

        public sealed class Server : NWayland.Server.WlResource, IWlProxyTypeDescriptorProvider
        {
            public static WlProxyTypeDescriptor ProxyType => WpColorManagementSurfaceFeedbackV1.ProxyType;

            internal Server(NWayland.Server.WlResourceCreationContext context) : base(context)
            {
            }

            /// <summary>
            /// Post a fatal error to the client and disconnect them.
            /// </summary>
            /// <param name="code">Error code.</param>
            /// <param name="message">Additional string message describing the error.</param>
            public void PostError(ErrorEnum code, string message = null)
            {
                base.PostError((uint)code, message);
            }

            /// <summary>
            /// <para>Sent whenever the preferred image description has changed. For surfaces</para>
            /// <para>that don't have a feedback	<see cref="WpColorManagementSurfaceFeedbackV1"/></para>
            /// <para>that will never occur.</para>
            /// </summary>
            /// <param name="identity">the preferred identity</param>
            public void PreferredChanged(uint identity)
            {
                using var _builder = WaylandCallBuilder.Create(this, 0);
                _builder.Arg(identity);
                _builder.Invoke();
            }

            /// <summary>
            /// <para>Sent whenever the preferred image description has changed. For surfaces</para>
            /// <para>that don't have a feedback	<see cref="WpColorManagementSurfaceFeedbackV1"/></para>
            /// <para>that will never occur.</para>
            /// </summary>
            /// <param name="identityHi">high 32 bits of the preferred identity number</param>
            /// <param name="identityLo">low 32 bits of the preferred identity number</param>
            public void PreferredChanged2(uint identityHi, uint identityLo)
            {
                using var _builder = WaylandCallBuilder.Create(this, 1);
                _builder.Arg(identityHi);
                _builder.Arg(identityLo);
                _builder.Invoke();
            }
        }

        /// <summary>
        /// Event listener base class for <see cref="WpColorManagementSurfaceFeedbackV1"/>.
        /// </summary>
        public abstract class ServerListener : NWayland.Interop.IWlEventsListener
        {
            /// <summary>
            /// <para>Destroy this	<see cref="WpColorManagementSurfaceFeedbackV1"/>.</para>
            /// </summary>
            protected abstract void Destroy(Server resource);
            /// <summary>
            /// <para>Create a new image description object associated with the</para>
            /// <para>current surface preferred image description. If the	<see cref="WpColorManagementSurfaceFeedbackV1"/></para>
            /// <para>object is no longer valid, the image description will be inert.</para>
            /// </summary>
            /// <param name="imageDescription">resource id for the new image description</param>
            protected abstract void GetPreferred(Server resource, NewId<WpImageDescriptionV1.Server, WpImageDescriptionV1.ServerListener> imageDescription);
            /// <summary>
            /// <para>Create a new image description object associated with the</para>
            /// <para>current surface preferred image description. If the	<see cref="WpColorManagementSurfaceFeedbackV1"/></para>
            /// <para>object is no longer valid, the image description will be inert.</para>
            /// </summary>
            /// <param name="imageDescription">resource id for the new image description</param>
            protected abstract void GetPreferredParametric(Server resource, NewId<WpImageDescriptionV1.Server, WpImageDescriptionV1.ServerListener> imageDescription);

            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                switch (arguments.Opcode)
                {
                    case 0:
                        Destroy((Server)arguments.Sender);
                        return;
                    case 1:
                        GetPreferred((Server)arguments.Sender, arguments.GetServerNewId<WpImageDescriptionV1.Server, WpImageDescriptionV1.ServerListener>(0));
                        return;
                    case 2:
                        GetPreferredParametric((Server)arguments.Sender, arguments.GetServerNewId<WpImageDescriptionV1.Server, WpImageDescriptionV1.ServerListener>(0));
                        return;
                    default: return;
                }
            }
        }

        /// <summary>
        /// <see cref="WlProxyTypeDescriptor"/> of this proxy object.
        /// </summary>
        [SuppressMessage("ReSharper", "BuiltInTypeReferenceStyle")]
        [SuppressMessage("ReSharper", "SuggestVarOrType_Elsewhere")]
        [SuppressMessage("ReSharper", "SuggestVarOrType_BuiltInTypes")]
        [SuppressMessage("ReSharper", "SuggestVarOrType_SimpleTypes")]
        public static WlProxyTypeDescriptor ProxyType { get; } = new WlProxyTypeDescriptor(
            WlInterfaceDescription.Create("wp_color_management_surface_feedback_v1", 2).AddMethod(WlMessageDescription.Create("destroy").IsDestructor().Build()).AddMethod(WlMessageDescription.Create("get_preferred").Add(WlMessageArgumentDescription.NewId(WpImageDescriptionV1.ProxyType)).Build()).AddMethod(WlMessageDescription.Create("get_preferred_parametric").Add(WlMessageArgumentDescription.NewId(WpImageDescriptionV1.ProxyType)).Build()).AddEvent(WlMessageDescription.Create("preferred_changed").Add(WlMessageArgumentDescription.UInt32).Build()).AddEvent(WlMessageDescription.Create("preferred_changed2").SinceVersion(2).Add(WlMessageArgumentDescription.UInt32).Add(WlMessageArgumentDescription.UInt32).Build()).AddError((uint)ErrorEnum.Inert, "inert", "forbidden request on inert object").AddError((uint)ErrorEnum.UnsupportedFeature, "unsupported_feature", "attempted to use an unsupported feature").Build(),
            typeof(WpColorManagementSurfaceFeedbackV1),
            ctx => new WpColorManagementSurfaceFeedbackV1(ctx),
            false,
            typeof(Server),
            ctx => new Server(ctx)
        );
    }
}
