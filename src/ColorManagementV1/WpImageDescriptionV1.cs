using System;
using System.Runtime.CompilerServices;
using NWayland.Interop;
using NWayland.Protocols.Wayland;

namespace NWayland.Protocols.ColorManagementV1
{
    /// <summary>
    /// image description
    /// </summary>
    /// <remarks>
    /// An image description specifies a way to interpret color component values. In practice it means a color space, as well as reference lightness levels and mastering display properties if available.
    /// </remarks>
    public sealed class WpImageDescriptionV1 : WlProxy, IWlProxyTypeDescriptorProvider
    {
        /// <summary>
        /// Binds through the registry with the requested version; events reach the listener only if
        /// one is given, on the given queue or, by the descriptor's default, not the main queue.
        /// </summary>
        public static WpImageDescriptionV1 Bind(Protocols.Wayland.WlRegistry registry, uint name, uint version, Listener eventsListener = default, IWlTargetQueue dispatchOnQueue = default)
            => registry.Bind<WpImageDescriptionV1>(name, version, eventsListener, dispatchOnQueue);

        /// <summary>
        /// destroy the image description
        /// </summary>
        public void Destroy()
        {
            // Opcode 0 is the first method registered in ProxyType ("destroy"), which is marked as
            // a destructor, so the proxy must not be used after this call.
            using var builder = WaylandCallBuilder.Create(this, 0);
            builder.Invoke();
        }

        /// <summary>
        /// get information about the image description
        /// </summary>
        /// <remarks>
        /// This returns information about the image description. If the information is provided it can only be provided as events prior to the ready event from this request.
        /// 
        /// get_information can only be called once on an image description. Subsequent attempts to call it will result in a no_information protocol error.
        /// </remarks>
        public WpImageDescriptionInfoV1 GetInformation(WpImageDescriptionInfoV1.Listener eventsListener = default, IWlTargetQueue dispatchOnQueue = default)
        {
            // Opcode 1 matches "get_information" in ProxyType; the request and its opcode must
            // stay aligned with the order of AddMethod calls.
            using var builder = WaylandCallBuilder.Create(this, 1);
            // Reserves the new_id slot that the info object fills; InvokeNewId then creates the
            // proxy and attaches the listener and queue to it.
            builder.ArgNewId();
            return builder.InvokeNewId<WpImageDescriptionInfoV1>(eventsListener, dispatchOnQueue);
        }

        /// <summary>
        /// Whether the proxy can provide events associated with Ready2Event.
        /// </summary>
        public bool IsReady2EventAvailable => Version >= 2;

        /// <summary>
        /// Private so instances come only from the factory in ProxyType, from Bind, or from Import.
        /// </summary>
        private WpImageDescriptionV1(WlProxyCreationContext context) : base(context) { }

        /// <summary>
        /// Wraps an existing native handle; when ownsHandle is false the caller keeps
        /// responsibility for the handle's lifetime.
        /// </summary>
        public static new WpImageDescriptionV1 Import(WlDisplay display, IWlTargetQueue queue, nint handle, bool ownsHandle, IWlEventsListener listener)
            => (WpImageDescriptionV1)WlProxy.Import(ProxyType, display, queue, handle, ownsHandle, listener);

        /// <summary>
        /// Wire description of the interface at version 2. Method and event opcodes come from
        /// registration order, so destroy is 0 and get_information is 1; failed is 0, ready is 1
        /// and ready2 is 2. Reordering any entry breaks every switch and builder below.
        /// </summary>
        public static WlProxyTypeDescriptor ProxyType { get; } = new(
            WlInterfaceDescription
                .Create("wp_image_description_v1", 2)
                .AddMethod(
                    WlMessageDescription
                        .Create("destroy")
                        .IsDestructor()
                        .Build())
                .AddMethod(
                    WlMessageDescription
                        .Create("get_information")
                        .Add(WlMessageArgumentDescription.NewId(WpImageDescriptionInfoV1.ProxyType))
                        .Build())
                .AddEvent(
                    WlMessageDescription
                        .Create("failed")
                        .Add(WlMessageArgumentDescription.UInt32)
                        .Add(WlMessageArgumentDescription.String)
                        .Build())
                .AddEvent(
                    WlMessageDescription
                        .Create("ready")
                        .Add(WlMessageArgumentDescription.UInt32)
                        .Build())
                .AddEvent(
                    WlMessageDescription
                        .Create("ready2")
                        .SinceVersion(2)
                        .Add(WlMessageArgumentDescription.UInt32)
                        .Add(WlMessageArgumentDescription.UInt32)
                        .Build())
                .AddError((uint)ErrorEnum.NotReady, "not_ready", "attempted to use an object which is not ready")
                .AddError((uint)ErrorEnum.NoInformation, "no_information", "get_information not allowed")
                .Build(),
            typeof(WpImageDescriptionV1),
            ctx => new WpImageDescriptionV1(ctx),
            false,
            serverType: typeof(WpImageDescriptionV1.Server),
            serverFactory: static ctx => new Server(ctx));

        /// <summary>
        /// image description error
        /// </summary>
        /// <remarks>
        /// These errors can be emitted in response to wp_image_description_v1 requests.
        /// - not_ready: the user attempted to use an object which is not ready
        /// - no_information: get_information cannot be used by colorimetry management aware clients
        /// </remarks>
        public enum ErrorEnum : int
        {
            /// <summary>
            /// attempted to use an object which is not ready
            /// </summary>
            NotReady = 0,
            /// <summary>
            /// get_information not allowed
            /// </summary>
            NoInformation = 1,
        }
        /// <summary>
        /// Client-side event sink; override only the events of interest, since the unhandled ones
        /// default to doing nothing.
        /// </summary>
        public abstract class Listener : IWlEventsListener
        {
            /// <summary>
            /// image description failed
            /// </summary>
            /// <remarks>
            /// Reports that the image description could not be processed. Only one event of either ready or failed for an image description must be sent. See wp_image_description_v1_cause for the available failure reasons.
            /// 
            /// The output is not adjusted to compensate for events unless ready or ready2 is received.
            /// </remarks>
            /// <param name="cause"> reason why the image description is invalid </param>
            /// <param name="msg"> programmer oriented information</param>
            protected virtual void Failed(WpImageDescriptionV1 eventSender, CauseEnum cause, string msg)
            {
            }

            /// <summary>
            /// image description is ready
            /// </summary>
            /// <remarks>
            /// Reports that the image description is ready to use before a call to set_image_description. If creating the identity passes validation (i.e. does not cause an unsupported error), compositors should not later fail because of the image description itself. Clients do not have use for the identity and do not need to wait for it.
            /// 
            /// The output color-space is not adjusted by the image description unless ready or ready2 is received. While this design results in unspecified behavior for clients that don’t consider the identity, it allows some implementations to forgo the implementation of identities to conserve resources. Clients are strongly encouraged to use an image description that has been validated with the ready2 identity event if available.
            /// 
            /// The new identity can be used to check what image description the surface last preferred, using wp_color_management_surface_feedback_v1.get_preferred. Each identity value from a wp_image_description_v1 object that sends ready must be unique spatially and temporally in relation to all other wp_image_description_v1 objects sending ready. It is a protocol error to create an invalid identity. The identity must be sent even if it is not used.
            /// </remarks>
            protected virtual void Ready(WpImageDescriptionV1 eventSender, uint identity)
            {
            }

            /// <summary>
            /// use a compositor validated image description
            /// </summary>
            /// <remarks>
            /// Same as wp_image_description_v1.ready, except the new two-part identity is intended to be validated by the compositor. Once validated, the identity may still be provided with the set_image_description request to identify and check that the client is using the same color capabilities the compositor has advertised.
            /// 
            /// If creating the identity passes validation, compositors should not later fail because of the image description itself. Clients do not have use for the identity and do not need to wait for it.
            /// </remarks>
            protected virtual void Ready2(WpImageDescriptionV1 eventSender, uint identityHi, uint identityLo)
            {
            }
            /// <summary>
            /// Routes incoming events by opcode to the typed overrides; argument indexes follow the
            /// argument order declared in ProxyType.
            /// </summary>
            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                // Unknown opcodes fall through the switch and are ignored without error.
                switch (arguments.Opcode)
                {
                    // failed carries a uint cause and a string message. The cause is cast straight
                    // to CauseEnum, so values outside the enum arrive unchanged.
                    case 0:
                        this.Failed((WpImageDescriptionV1)arguments.Sender, (CauseEnum)arguments.GetUInt32(0), arguments.GetString(1));
                        break;
                    // ready carries a single 32-bit identity.
                    case 1:
                        this.Ready((WpImageDescriptionV1)arguments.Sender, arguments.GetUInt32(0));
                        break;
                    // ready2 exists only from version 2 (see IsReady2EventAvailable) and carries
                    // the identity split into high and low 32-bit halves.
                    case 2:
                        this.Ready2((WpImageDescriptionV1)arguments.Sender, arguments.GetUInt32(0), arguments.GetUInt32(1));
                        break;
                }
            }
            /// <summary>
            /// Protected so only subclasses such as Relay can be created.
            /// </summary>
            protected Listener() { }

            /// <summary>
            /// Listener that provides the <see cref="WpImageDescriptionV1"/> events through delegates.
            /// </summary>
            public sealed class Relay : Listener
            {
                /// <summary>
                /// image description failed
                /// </summary>
                /// <remarks>
                /// Reports that the image description could not be processed. Only one event of either ready or failed for an image description must be sent. See wp_image_description_v1_cause for the available failure reasons.
                /// 
                /// The output is not adjusted to compensate for events unless ready or ready2 is received.
                /// </remarks>
                /// <param name="cause"> reason why the image description is invalid </param>
                /// <param name="msg"> programmer oriented information</param>
                public delegate void FailedDelegate(WpImageDescriptionV1 eventSender, CauseEnum cause, string msg);
                /// <summary>
                /// Init-only, so the handler is fixed when the Relay is constructed; a null handler
                /// makes the event a no-op.
                /// </summary>
                public FailedDelegate OnFailed { get; init; }

                protected override void Failed(WpImageDescriptionV1 eventSender, CauseEnum cause, string msg)
                {
                    // A null-conditional call, so a missing handler is skipped rather than
                    // throwing.
                    OnFailed?.Invoke(eventSender, cause, msg);
                }
                /// <summary>
                /// image description is ready
                /// </summary>
                /// <remarks>
                /// Reports that the image description is ready to use before a call to set_image_description. If creating the identity passes validation (i.e. does not cause an unsupported error), compositors should not later fail because of the image description itself. Clients do not have use for the identity and do not need to wait for it.
                /// 
                /// The output color-space is not adjusted by the image description unless ready or ready2 is received. While this design results in unspecified behavior for clients that don’t consider the identity, it allows some implementations to forgo the implementation of identities to conserve resources. Clients are strongly encouraged to use an image description that has been validated with the ready2 identity event if available.
                /// 
                /// The new identity can be used to check what image description the surface last preferred, using wp_color_management_surface_feedback_v1.get_preferred. Each identity value from a wp_image_description_v1 object that sends ready must be unique spatially and temporally in relation to all other wp_image_description_v1 objects sending ready. It is a protocol error to create an invalid identity. The identity must be sent even if it is not used.
                /// </remarks>
                public delegate void ReadyDelegate(WpImageDescriptionV1 eventSender, uint identity);
                /// <summary>
                /// Leaving this unset drops ready events without any notice.
                /// </summary>
                public ReadyDelegate OnReady { get; init; }

                protected override void Ready(WpImageDescriptionV1 eventSender, uint identity)
                {
                    // Forwards the identity unchanged.
                    OnReady?.Invoke(eventSender, identity);
                }
                /// <summary>
                /// use a compositor validated image description
                /// </summary>
                /// <remarks>
                /// Same as wp_image_description_v1.ready, except the new two-part identity is intended to be validated by the compositor. Once validated, the identity may still be provided with the set_image_description request to identify and check that the client is using the same color capabilities the compositor has advertised.
                /// 
                /// If creating the identity passes validation, compositors should not later fail because of the image description itself. Clients do not have use for the identity and do not need to wait for it.
                /// </remarks>
                public delegate void Ready2Delegate(WpImageDescriptionV1 eventSender, uint identityHi, uint identityLo);
                /// <summary>
                /// Stays unset, and is therefore never called, against version 1 objects, since
                /// ready2 is not sent below version 2.
                /// </summary>
                public Ready2Delegate OnReady2 { get; init; }

                protected override void Ready2(WpImageDescriptionV1 eventSender, uint identityHi, uint identityLo)
                {
                    // The halves are passed separately; callers combine them as ((ulong)identityHi
                    // << 32) | identityLo if they need one value.
                    OnReady2?.Invoke(eventSender, identityHi, identityLo);
                }
            }
        }

        /// <summary>
        /// Provides requests to the server for the <see cref="WpImageDescriptionV1"/>.
        /// </summary>
        public sealed class Server : NWayland.Server.WlResource, IWlProxyTypeDescriptorProvider
        {
            /// <summary>
            /// Shares the client descriptor so both sides agree on opcodes and argument types.
            /// </summary>
            public static WlProxyTypeDescriptor ProxyType => WpImageDescriptionV1.ProxyType;

            /// <summary>
            /// Internal; resources are created through the descriptor's serverFactory.
            /// </summary>
            internal Server(NWayland.Server.WlResourceCreationContext context) : base(context) { }

            /// <summary>
            /// Posts an error to the resource's client.
            /// </summary>
            /// <param name="code">The error code</param>
            /// <param name="message">The human readable error message</param>
            public void PostError(ErrorEnum code, string message = default)
            {
                // Sends the enum as its raw uint protocol code. Posting an error is fatal to the
                // client's connection under the Wayland protocol.
                base.PostError((uint)code, message);
            }
            /// <summary>
            /// image description failed
            /// </summary>
            /// <remarks>
            /// Reports that the image description could not be processed. Only one event of either ready or failed for an image description must be sent. See wp_image_description_v1_cause for the available failure reasons.
            /// 
            /// The output is not adjusted to compensate for events unless ready or ready2 is received.
            /// </remarks>
            /// <param name="cause"> reason why the image description is invalid</param>
            /// <param name="msg"> programmer oriented information</param>
            public void Failed(CauseEnum cause,string msg)
            {
                // Server event opcode 0 is "failed". Arguments must be added in the declared
                // order: cause, then message.
                using var builder = WaylandCallBuilder.Create(this, 0);
                // Sent as uint to match the UInt32 argument description, even though the enum's
                // underlying type is int.
                builder.Arg((uint)cause);
                builder.Arg(msg);
                builder.Invoke();
            }
            /// <summary>
            /// image description is ready
            /// </summary>
            /// <remarks>
            /// Reports that the image description is ready to use before a call to set_image_description. If creating the identity passes validation (i.e. does not cause an unsupported error), compositors should not later fail because of the image description itself. Clients do not have use for the identity and do not need to wait for it.
            /// 
            /// The output color-space is not adjusted by the image description unless ready or ready2 is received. While this design results in unspecified behavior for clients that don’t consider the identity, it allows some implementations to forgo the implementation of identities to conserve resources. Clients are strongly encouraged to use an image description that has been validated with the ready2 identity event if available.
            /// 
            /// The new identity can be used to check what image description the surface last preferred, using wp_color_management_surface_feedback_v1.get_preferred. Each identity value from a wp_image_description_v1 object that sends ready must be unique spatially and temporally in relation to all other wp_image_description_v1 objects sending ready. It is a protocol error to create an invalid identity. The identity must be sent even if it is not used.
            /// </remarks>
            public void Ready(uint identity)
            {
                // Event opcode 1 is "ready".
                using var builder = WaylandCallBuilder.Create(this, 1);
                builder.Arg(identity);
                builder.Invoke();
            }
            /// <summary>
            /// use a compositor validated image description
            /// </summary>
            /// <remarks>
            /// Same as wp_image_description_v1.ready, except the new two-part identity is intended to be validated by the compositor. Once validated, the identity may still be provided with the set_image_description request to identify and check that the client is using the same color capabilities the compositor has advertised.
            /// 
            /// If creating the identity passes validation, compositors should not later fail because of the image description itself. Clients do not have use for the identity and do not need to wait for it.
            /// </remarks>
            public void Ready2(uint identityHi,uint identityLo)
            {
                // Event opcode 2 is "ready2", which must only be sent to resources bound at
                // version 2 or higher.
                using var builder = WaylandCallBuilder.Create(this, 2);
                // High half first, matching the argument order in the descriptor.
                builder.Arg(identityHi);
                builder.Arg(identityLo);
                builder.Invoke();
            }
        }

        /// <summary>
        /// Server-side handler for client requests; both requests must be implemented.
        /// </summary>
        public abstract class ServerListener : IWlEventsListener
        {
            /// <summary>
            /// destroy the image description
            /// </summary>
            /// <param name="resource">The resource that triggered the event</param>
            protected abstract void Destroy(Server resource);
            /// <summary>
            /// get information about the image description
            /// </summary>
            /// <remarks>
            /// This returns information about the image description. If the information is provided it can only be provided as events prior to the ready event from this request.
            /// 
            /// get_information can only be called once on an image description. Subsequent attempts to call it will result in a no_information protocol error.
            /// </remarks>
            /// <param name="resource">The resource that triggered the event</param>
            /// <param name="information"> the information object for the image description</param>
            protected abstract void GetInformation(Server resource,NewId<WpImageDescriptionInfoV1.Server, WpImageDescriptionInfoV1.ServerListener> information);
            /// <summary>
            /// Dispatches client requests by the opcodes from ProxyType; unknown opcodes are
            /// ignored.
            /// </summary>
            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                switch (arguments.Opcode)
                {
                    // destroy is a destructor request, so the implementation should release the
                    // resource.
                    case 0:
                        this.Destroy((Server)arguments.Sender);
                        break;
                    case 1:
                        // Argument 0 is the new_id; the implementation creates the info resource
                        // and sends its events on it.
                        this.GetInformation((Server)arguments.Sender, arguments.GetServerNewId<WpImageDescriptionInfoV1.Server, WpImageDescriptionInfoV1.ServerListener>(0));
                        break;
                }
            }
            /// <summary>
            /// Protected so only derived listeners can be created.
            /// </summary>
            protected ServerListener() { }
        }
        /// <summary>
        /// reason why the image description is invalid
        /// </summary>
        /// <remarks>
        /// These enumeration values are used in the failed event reason argument from wp_image_description_v1.
        /// 
        /// - LowVersion: Image description failed due to a low version of the color management protocol. This failure reason can occur before the compositor can know what parameters it supports, see unsupported.
        /// - Unsupported: Image description failed, because there are unsupported or disallowed parameters or a combination thereof. This may occur even if the client only used supported parameters; some combinations may disallowed in the protocol. Compositors can have additional requirements.
        /// - OperatingSystem: Image description failed due to a problem with the operating system or graphics system. System resource allocation may have failed, or system may be under a security policy that prevents the client from operating in the way requested.
        /// - NoOutput: Image description failed because it can't be sent to the requested output.
        /// </remarks>
        public enum CauseEnum : int
        {
            /// <summary>
            /// The protocol version is too low.
            /// </summary>
            LowVersion = 0,
            /// <summary>
            /// Unsupported or disallowed image description.
            /// </summary>
            Unsupported = 1,
            /// <summary>
            /// An OS level or server resource problem.
            /// </summary>
            OperatingSystem = 2,
            /// <summary>
            /// The compositor won't present the image description on specific outputs, for privacy or similar reasons.
            /// </summary>
            NoOutput = 3,
        }
    }
}
