using System.Diagnostics.CodeAnalysis;
using NWayland.Interop;
using NWayland.Protocols.Wayland;

namespace NWayland.Protocols.ColorManagementV1
{
    /// <summary>
    /// <para>Provides a way to create image description objects based on ICC</para>
    /// <para>profiles. ICC profiles are open standard color management documents. See [1]</para>
    /// <para>for details.</para>
    /// <para>[1] https://www.color.org/specification/ICC.2-2019.pdf</para>
    /// </summary>
    [SuppressMessage("ReSharper", "BuiltInTypeReferenceStyle")]
    [SuppressMessage("ReSharper", "SuggestVarOrType_Elsewhere")]
    [SuppressMessage("ReSharper", "SuggestVarOrType_BuiltInTypes")]
    [SuppressMessage("ReSharper", "SuggestVarOrType_SimpleTypes")]
    public sealed class WpImageDescriptionCreatorIccV1 : WlProxy, IWlProxyTypeDescriptorProvider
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
        public static WpImageDescriptionCreatorIccV1 Bind(WlRegistry registry, uint name, uint version, Listener eventsListener = null, IWlTargetQueue dispatchOnQueue = null)
        {
#pragma warning disable CS0618
            return registry.Bind<WpImageDescriptionCreatorIccV1>(name, version, eventsListener, dispatchOnQueue);
#pragma warning restore CS0618
        }

        /// <summary>
        /// <para>Creates an image description object based on an ICC profile. Sending this</para>
        /// <para>request is invalid unless set_icc_file has been</para>
        /// <para>issued.</para>
        /// </summary>
        /// <param name="eventsListener">Events listener</param>
        /// <param name="dispatchOnQueue">Queue to bind with</param>
        /// <returns>Created proxy</returns>
        public unsafe WpImageDescriptionV1 Create(WpImageDescriptionV1.Listener eventsListener = null, IWlTargetQueue dispatchOnQueue = null)
        {
            using var _builder = WaylandCallBuilder.Create(this, 0);
            _builder.ArgNewId();
            return _builder.InvokeNewId<WpImageDescriptionV1>(eventsListener, dispatchOnQueue);
        }

        public unsafe void SetIccFile(int iccProfile, uint offset, uint length)
        {
            using var _builder = WaylandCallBuilder.Create(this, 1);
            _builder.Arg(iccProfile);
            _builder.Arg(offset);
            _builder.Arg(length);
            _builder.Invoke();
        }

        private WpImageDescriptionCreatorIccV1(WlProxyCreationContext context) : base(context)
        {
        }

        public static WpImageDescriptionCreatorIccV1 Import(WlDisplay display, IWlTargetQueue queue, nint handle, bool ownsHandle, IWlEventsListener listener)
        {
            return (WpImageDescriptionCreatorIccV1)Import(ProxyType, display, queue, handle, ownsHandle, listener);
        }

        public abstract class Listener : IWlEventsListener
        {
            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {

                switch (arguments.Opcode)
                {
                    default: return;
                }
            }

            public sealed class Relay : Listener
            {
            }
        }

        public enum ErrorEnum
        {
            IncompleteSet = 0,
            AlreadySet = 1,
            BadFd = 2,
            BadSize = 3,
            OutOfFile = 4,
        }

        public sealed class Server : NWayland.Server.WlResource, IWlProxyTypeDescriptorProvider
        {
            public static WlProxyTypeDescriptor ProxyType => WpImageDescriptionCreatorIccV1.ProxyType;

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
        }

        /// <summary>
        /// Event listener base class for <see cref="WpImageDescriptionCreatorIccV1"/>.
        /// </summary>
        public abstract class ServerListener : NWayland.Interop.IWlEventsListener
        {
            /// <summary>
            /// <para>Creates an image description object based on an ICC profile. Sending this</para>
            /// <para>request is invalid unless set_icc_file has been</para>
            /// <para>issued.</para>
            /// </summary>
            /// <param name="imageDescription">resource id for the new image description</param>
            protected abstract void Create(Server resource, NewId<WpImageDescriptionV1.Server, WpImageDescriptionV1.ServerListener> imageDescription);
            protected abstract void SetIccFile(Server resource, WaylandFd iccProfile, uint offset, uint length);

            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                switch (arguments.Opcode)
                {
                    case 0:
                        Create((Server)arguments.Sender, arguments.GetServerNewId<WpImageDescriptionV1.Server, WpImageDescriptionV1.ServerListener>(0));
                        return;
                    case 1:
                        SetIccFile((Server)arguments.Sender, arguments.GetFd(0), arguments.GetUInt32(1), arguments.GetUInt32(2));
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
            WlInterfaceDescription.Create("wp_image_description_creator_icc_v1", 2).AddMethod(WlMessageDescription.Create("create").IsDestructor().Add(WlMessageArgumentDescription.NewId(WpImageDescriptionV1.ProxyType)).Build()).AddMethod(WlMessageDescription.Create("set_icc_file").Add(WlMessageArgumentDescription.FileDescriptor).Add(WlMessageArgumentDescription.UInt32).Add(WlMessageArgumentDescription.UInt32).Build()).AddError((uint)ErrorEnum.IncompleteSet, "incomplete_set", "incomplete parameter set").AddError((uint)ErrorEnum.AlreadySet, "already_set", "property already set").AddError((uint)ErrorEnum.BadFd, "bad_fd", "fd not seekable and readable").AddError((uint)ErrorEnum.BadSize, "bad_size", "no or too much data").AddError((uint)ErrorEnum.OutOfFile, "out_of_file", "offset + length exceeds file size").Build(),
            typeof(WpImageDescriptionCreatorIccV1),
            ctx => new WpImageDescriptionCreatorIccV1(ctx),
            false,
            typeof(Server),
            ctx => new Server(ctx)
        );
    }
}
