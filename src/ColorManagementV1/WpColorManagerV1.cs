using System;
using System.Runtime.CompilerServices;
using NWayland.Interop;

#nullable enable

namespace NWayland.Protocols.ColorManagementV1
{
    /// <summary>
    /// Allows clients to create color management extension objects.
    /// </summary>
    /// <remarks>
    /// This interface allows clients to obtain a wp_color_management_surface_v1 or wp_color_management_output_v1
    /// for fine-grained color management.
    /// Warning! The protocol described in this file is experimental and backward incompatible changes may be made.
    /// Backward compatible changes may be added together with the corresponding interface version bump.
    /// Backward incompatible changes are done by bumping the version number in the protocol and interface names
    /// and resetting the interface version. Once the protocol is to be declared stable, the 'z' prefix and the
    /// version number in the protocol and interface names are removed and the interface version number is reset.
    /// </remarks>
    public sealed class WpColorManagerV1 : WlProxy, IWlProxyTypeDescriptorProvider
    {
        /// <summary>
        /// Binds the global through the registry, with version as the version requested.
        /// Version-gated requests such as GetImageDescription are then checked against this proxy's
        /// Version.
        /// </summary>
        public static WpColorManagerV1 Bind(NWayland.Protocols.Wayland.WlRegistry registry, uint name, uint version, WpColorManagerV1.Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null)
        {
            // The eventsListener may be null; the proxy is still created, and incoming events then
            // have no handler to reach.
            return registry.Bind<WpColorManagerV1>(name, version, eventsListener, dispatchOnQueue);
        }

        /// <summary>
        /// Destroys the wp_color_manager_v1 object.
        /// </summary>
        /// <remarks>
        /// All objects created via this interface remain valid.
        /// This is a destructor, see Wayland protocol specification.
        /// </remarks>
        public void Destroy()
        {
            // Opcode 0 must match the first AddMethod entry, which is marked IsDestructor. After
            // it is sent, this proxy must not be used for further requests.
            using var _ = WaylandCallBuilder.Create(this, 0 /* destroy */);
            // Objects created earlier through this manager stay valid, so destroying the manager
            // does not require destroying its children first.
            _.Invoke();
        }

        /// <summary>
        /// Create a new color management output object for the output.
        /// </summary>
        /// <remarks>
        /// If the color management output object is created, it will ensure the compositor supports the most recent
        /// version of this interface. You cannot create a color management output object for any output if the
        /// compositor does not support color management.
        /// A color management output object is used to receive information about the output, such as preferred image
        /// description information. This is information about how the compositor would ideally re-encode video for the
        /// output, if video is being displayed on it. All client applications do not have to necessarily take this into
        /// account and are free to choose any alternative image description they prefer for the output.
        /// Consider an example where a 4K TV has a wide BT.2020 color gamut and HDR (HLG or PQ). The compositor would
        /// prefer different images on the wp_color_management_output_v1 if the client is displaying SDR or HDR content.
        /// Similarly, different images would be preferred if the client is displaying BT.709 or BT.2020 content. The
        /// information would help the client produce images that can be transported throughout the display pipeline
        /// with minimal color conversions. The client may knowingly still choose otherwise.
        /// </remarks>
        public NWayland.Protocols.ColorManagementV1.WpColorManagementOutputV1 GetOutput(NWayland.Protocols.Wayland.WlOutput output, NWayland.Protocols.ColorManagementV1.WpColorManagementOutputV1.Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null)
        {
            // Opcode 1 is get_output. The arguments must follow the descriptor order: the new_id
            // first, then the wl_output.
            using var _ = WaylandCallBuilder.Create(this, 1 /* get_output */);
            // Reserves the new_id slot before the output argument. Swapping the two calls would
            // break the wire layout declared in ProxyType.
            _.ArgNewId();
            _.Arg(output);
            // The returned object gets eventsListener and dispatchOnQueue, so its
            // image_description_changed events go there, not to this manager's listener.
            return _.InvokeNewId<WpColorManagementOutputV1>(eventsListener, dispatchOnQueue);
        }

        /// <summary>
        /// Create a color management extension object for the surface.
        /// </summary>
        /// <remarks>
        /// If the color management surface object is created, it will ensure the compositor supports the most recent
        /// version of this interface. If the color management surface object is unused at the time the associated
        /// wl_surface is destroyed, the color management surface object will be inert, and any later request made on it
        /// will raise the `inert` protocol error.
        /// Only one color management surface object can be created per surface at a time. This object must be destroyed
        /// before it is possible to create another object.
        /// </remarks>
        public NWayland.Protocols.ColorManagementV1.WpColorManagementSurfaceV1 GetSurface(NWayland.Protocols.Wayland.WlSurface surface, NWayland.Protocols.ColorManagementV1.WpColorManagementSurfaceV1.Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null)
        {
            // Opcode 2 is get_surface. If the surface already has a color management surface
            // object, the compositor raises surface_exists (error 1).
            using var _ = WaylandCallBuilder.Create(this, 2 /* get_surface */);
            _.ArgNewId();
            _.Arg(surface);
            // The old surface object must be destroyed before calling this again for the same
            // wl_surface. Otherwise it is a protocol error, not a replacement.
            return _.InvokeNewId<WpColorManagementSurfaceV1>(eventsListener, dispatchOnQueue);
        }

        /// <summary>
        /// Create a color management surface feedback object for the surface.
        /// </summary>
        /// <remarks>
        /// If the color management surface feedback object is created, it will ensure the compositor supports the most
        /// recent version of this interface.
        /// If the color management surface feedback object is unused at the time the associated wl_surface is destroyed,
        /// the color management surface feedback object will be inert, and any later request made on it will raise the
        /// `inert` protocol error.
        /// </remarks>
        public NWayland.Protocols.ColorManagementV1.WpColorManagementSurfaceFeedbackV1 GetSurfaceFeedback(NWayland.Protocols.Wayland.WlSurface surface, NWayland.Protocols.ColorManagementV1.WpColorManagementSurfaceFeedbackV1.Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null)
        {
            // Opcode 3 is get_surface_feedback. Unlike get_surface, no surface_exists error is
            // declared for it, so several feedback objects per surface are not ruled out here.
            using var _ = WaylandCallBuilder.Create(this, 3 /* get_surface_feedback */);
            _.ArgNewId();
            _.Arg(surface);
            return _.InvokeNewId<WpColorManagementSurfaceFeedbackV1>(eventsListener, dispatchOnQueue);
        }

        /// <summary>
        /// Create a new ICC-based image description creator.
        /// </summary>
        /// <remarks>
        /// If the creator object is created, it will ensure the compositor supports the most recent
        /// version of this interface.
        /// </remarks>
        public NWayland.Protocols.ColorManagementV1.WpImageDescriptionCreatorIccV1 CreateIccCreator(NWayland.Protocols.ColorManagementV1.WpImageDescriptionCreatorIccV1.Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null)
        {
            // Opcode 4 takes only a new_id, with no other arguments. Whether ICC is usable is
            // announced by the IccV2V4 feature event, so check it before relying on this.
            using var _ = WaylandCallBuilder.Create(this, 4 /* create_icc_creator */);
            _.ArgNewId();
            return _.InvokeNewId<WpImageDescriptionCreatorIccV1>(eventsListener, dispatchOnQueue);
        }

        /// <summary>
        /// Create a new parametric image description creator.
        /// </summary>
        /// <remarks>
        /// If the creator object is created, it will ensure the compositor supports the most recent
        /// version of this interface.
        /// </remarks>
        public NWayland.Protocols.ColorManagementV1.WpImageDescriptionCreatorParamsV1 CreateParametricCreator(NWayland.Protocols.ColorManagementV1.WpImageDescriptionCreatorParamsV1.Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null)
        {
            // Opcode 5 takes only a new_id. The Parametric feature event says whether the
            // compositor supports it.
            using var _ = WaylandCallBuilder.Create(this, 5 /* create_parametric_creator */);
            _.ArgNewId();
            return _.InvokeNewId<WpImageDescriptionCreatorParamsV1>(eventsListener, dispatchOnQueue);
        }

        /// <summary>
        /// Create a new image description object that uses the Microsoft scRGB encoding.
        /// </summary>
        /// <remarks>
        /// If the image description is created, it will ensure the compositor supports the most recent
        /// version of this interface.
        /// The "windows_scrgb" is equivalent to specifying an image description came from a creator with the following:
        /// - SetTFNamed has been set to "ExtLinear"
        /// - SetPrimariesNamed has been set to "Srgb"
        /// If this protocol extension is supported then the compositor must also support ExtendedTargetVolume.
        /// </remarks>
        public NWayland.Protocols.ColorManagementV1.WpImageDescriptionV1 CreateWindowsScrgb(NWayland.Protocols.ColorManagementV1.WpImageDescriptionV1.Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null)
        {
            // Opcode 6 takes only a new_id. The result behaves as ExtLinear transfer with Srgb
            // primaries, and support is signalled by the WindowsScrgb feature.
            using var _ = WaylandCallBuilder.Create(this, 6 /* create_windows_scrgb */);
            _.ArgNewId();
            return _.InvokeNewId<WpImageDescriptionV1>(eventsListener, dispatchOnQueue);
        }

        /// <summary>
        /// Return wp_image_description_v1 for the image description referenced by the wp_image_description_reference_v1
        /// object.
        /// </summary>
        /// <remarks>
        /// If the compositor supports this interface it must support calling this request, thus the compositor can not
        /// raise an unsupported_feature error.
        /// When using this request the compositor must ensure the returned wp_image_description_v1 stays valid until
        /// the client destroys the object or the client disconnects. For this reason a linear amount of instances of
        /// the returned object may be created until the client disconnects.
        /// </remarks>
        public NWayland.Protocols.ColorManagementV1.WpImageDescriptionV1 GetImageDescription(NWayland.Protocols.ColorManagementV1.WpImageDescriptionReferenceV1 reference, NWayland.Protocols.ColorManagementV1.WpImageDescriptionV1.Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null)
        {
            // Opcode 7 exists only from version 2, as declared by SinceVersion(2) in ProxyType.
            // Check IsGetImageDescriptionAvailable before calling it on a manager bound at version
            // 1.
            using var _ = WaylandCallBuilder.Create(this, 7 /* get_image_description */);
            _.ArgNewId();
            _.Arg(reference);
            // Each call yields a new object that the compositor keeps until the client destroys it
            // or disconnects. Repeated calls therefore grow compositor-side state linearly.
            return _.InvokeNewId<WpImageDescriptionV1>(eventsListener, dispatchOnQueue);
        }

        /// <summary>
        /// Whether the GetImageDescription request is available on the protocol object.
        /// </summary>
        public bool IsGetImageDescriptionAvailable => Version >= 2;
        
        /// <summary>
        /// Private, so instances come only from the ProxyType factory, through Bind, InvokeNewId or
        /// Import.
        /// </summary>
        private WpColorManagerV1(NWayland.Interop.WlProxyCreationContext context) : base(context)
        {
        }
        
        /// <summary>
        /// Wraps an existing native proxy handle. The ownsHandle flag tells the wrapper whether it
        /// owns that handle.
        /// </summary>
        public static WpColorManagerV1 Import(NWayland.Protocols.Wayland.WlDisplay display, IWlTargetQueue queue, nint handle, bool ownsHandle, NWayland.Interop.IWlEventsListener listener) => (WpColorManagerV1) Import(ProxyType, display, queue, handle, ownsHandle, listener);
        
        /// <summary>
        /// The order of AddMethod calls fixes each request's opcode, so it must match the numbers
        /// passed to WaylandCallBuilder.Create and the ServerListener switch: destroy is 0 and
        /// get_image_description is 7. Events are numbered the same way, from supported_intent at 0
        /// to done at 4. Inserting or reordering an entry shifts every later opcode, and both sides
        /// then send the wrong messages.
        /// </summary>
        public static NWayland.Interop.WlProxyTypeDescriptor ProxyType { get; } = new(
            NWayland.Interop.WlInterfaceDescription.Create("wp_color_manager_v1", 2)
                .AddMethod(NWayland.Interop.WlMessageDescription.Create("destroy")
                    .IsDestructor()
                    .Build())
                .AddMethod(NWayland.Interop.WlMessageDescription.Create("get_output")
                    .Add(NWayland.Interop.WlMessageArgumentDescription.NewId(global::NWayland.Protocols.ColorManagementV1.WpColorManagementOutputV1.ProxyType))
                    .Add(NWayland.Interop.WlMessageArgumentDescription.Object(global::NWayland.Protocols.Wayland.WlOutput.ProxyType))
                    .Build())
                .AddMethod(NWayland.Interop.WlMessageDescription.Create("get_surface")
                    .Add(NWayland.Interop.WlMessageArgumentDescription.NewId(global::NWayland.Protocols.ColorManagementV1.WpColorManagementSurfaceV1.ProxyType))
                    .Add(NWayland.Interop.WlMessageArgumentDescription.Object(global::NWayland.Protocols.Wayland.WlSurface.ProxyType))
                    .Build())
                .AddMethod(NWayland.Interop.WlMessageDescription.Create("get_surface_feedback")
                    .Add(NWayland.Interop.WlMessageArgumentDescription.NewId(global::NWayland.Protocols.ColorManagementV1.WpColorManagementSurfaceFeedbackV1.ProxyType))
                    .Add(NWayland.Interop.WlMessageArgumentDescription.Object(global::NWayland.Protocols.Wayland.WlSurface.ProxyType))
                    .Build())
                .AddMethod(NWayland.Interop.WlMessageDescription.Create("create_icc_creator")
                    .Add(NWayland.Interop.WlMessageArgumentDescription.NewId(global::NWayland.Protocols.ColorManagementV1.WpImageDescriptionCreatorIccV1.ProxyType))
                    .Build())
                .AddMethod(NWayland.Interop.WlMessageDescription.Create("create_parametric_creator")
                    .Add(NWayland.Interop.WlMessageArgumentDescription.NewId(global::NWayland.Protocols.ColorManagementV1.WpImageDescriptionCreatorParamsV1.ProxyType))
                    .Build())
                .AddMethod(NWayland.Interop.WlMessageDescription.Create("create_windows_scrgb")
                    .Add(NWayland.Interop.WlMessageArgumentDescription.NewId(global::NWayland.Protocols.ColorManagementV1.WpImageDescriptionV1.ProxyType))
                    .Build())
                .AddMethod(NWayland.Interop.WlMessageDescription.Create("get_image_description")
                    .SinceVersion(2)
                    .Add(NWayland.Interop.WlMessageArgumentDescription.NewId(global::NWayland.Protocols.ColorManagementV1.WpImageDescriptionV1.ProxyType))
                    .Add(NWayland.Interop.WlMessageArgumentDescription.Object(global::NWayland.Protocols.ColorManagementV1.WpImageDescriptionReferenceV1.ProxyType))
                    .Build())
                .AddEvent(NWayland.Interop.WlMessageDescription.Create("supported_intent")
                    .Add(NWayland.Interop.WlMessageArgumentDescription.UInt32)
                    .Build())
                .AddEvent(NWayland.Interop.WlMessageDescription.Create("supported_feature")
                    .Add(NWayland.Interop.WlMessageArgumentDescription.UInt32)
                    .Build())
                .AddEvent(NWayland.Interop.WlMessageDescription.Create("supported_tf_named")
                    .Add(NWayland.Interop.WlMessageArgumentDescription.UInt32)
                    .Build())
                .AddEvent(NWayland.Interop.WlMessageDescription.Create("supported_primaries_named")
                    .Add(NWayland.Interop.WlMessageArgumentDescription.UInt32)
                    .Build())
                .AddEvent(NWayland.Interop.WlMessageDescription.Create("done")
                    .Build())
                .AddError(0U, "unsupported_feature", "request not supported")
                .AddError(1U, "surface_exists", "color management surface exists already")
                .Build(),
            typeof(WpColorManagerV1),
            ctx => new WpColorManagerV1(ctx),
            false,
            typeof(Server),
            ctx => new Server(ctx));
        
        /// <summary>
        /// Base for client event handlers. Each event has a virtual method that does nothing by
        /// default, so override only the events you need.
        /// </summary>
        public abstract class Listener : NWayland.Interop.IWlEventsListener
        {
            protected virtual void SupportedIntent(WpColorManagerV1 eventSender, RenderIntentEnum renderIntent)
            {
            }
            
            protected virtual void SupportedFeature(WpColorManagerV1 eventSender, FeatureEnum feature)
            {
            }
            
            protected virtual void SupportedTfNamed(WpColorManagerV1 eventSender, TransferFunctionEnum tf)
            {
            }
            
            protected virtual void SupportedPrimariesNamed(WpColorManagerV1 eventSender, PrimariesEnum primaries)
            {
            }
            
            protected virtual void Done(WpColorManagerV1 eventSender)
            {
            }

            /// <summary>
            /// Maps event opcodes 0–4 to handlers. The numbers must match the AddEvent order in
            /// ProxyType.
            /// </summary>
            void NWayland.Interop.IWlEventsListener.DispatchEvent(NWayland.Interop.WlEventArgs arguments)
            {
                switch (arguments.Opcode)
                {
                    case 0 /* SupportedIntent */:
                        // The raw uint is cast to the enum without checking. A value the
                        // compositor sends that has no named member still arrives as a numeric
                        // enum value.
                        SupportedIntent((WpColorManagerV1)arguments.Sender,(RenderIntentEnum)arguments.GetUInt32(0));
                        break;
                    case 1 /* SupportedFeature */:
                        SupportedFeature((WpColorManagerV1)arguments.Sender,(FeatureEnum)arguments.GetUInt32(0));
                        break;
                    case 2 /* SupportedTfNamed */:
                        SupportedTfNamed((WpColorManagerV1)arguments.Sender,(TransferFunctionEnum)arguments.GetUInt32(0));
                        break;
                    case 3 /* SupportedPrimariesNamed */:
                        SupportedPrimariesNamed((WpColorManagerV1)arguments.Sender,(PrimariesEnum)arguments.GetUInt32(0));
                        break;
                    // done comes after all supported_* events, so the full capability set is known
                    // only once this fires.
                    case 4 /* Done */:
                        Done((WpColorManagerV1)arguments.Sender);
                        break;
                    // Opcodes outside 0–4, such as events from a newer version than this
                    // descriptor, are silently dropped.
                    default:
                        break;
                }
            }
            
            /// <summary>
            /// A delegate-based listener. Each handler is set once through init, and a handler left
            /// null simply ignores its event.
            /// </summary>
            public sealed class Relay : Listener
            {
                public delegate void SupportedIntentDelegate(WpColorManagerV1 eventSender, RenderIntentEnum renderIntent);
                public delegate void SupportedFeatureDelegate(WpColorManagerV1 eventSender, FeatureEnum feature);
                public delegate void SupportedTfNamedDelegate(WpColorManagerV1 eventSender, TransferFunctionEnum tf);
                public delegate void SupportedPrimariesNamedDelegate(WpColorManagerV1 eventSender, PrimariesEnum primaries);
                public delegate void DoneDelegate(WpColorManagerV1 eventSender);
                
                // ReSharper disable once RedundantNameQualifier
                public Listener.Relay.SupportedIntentDelegate? OnSupportedIntent { get; init; }
                
                protected override void SupportedIntent(WpColorManagerV1 eventSender, RenderIntentEnum renderIntent)
                {
                    // The null-conditional call lets a Relay subscribe to only some events.
                    OnSupportedIntent?.Invoke(eventSender, renderIntent);
                }
                
                // ReSharper disable once RedundantNameQualifier
                public Listener.Relay.SupportedFeatureDelegate? OnSupportedFeature { get; init; }
                
                protected override void SupportedFeature(WpColorManagerV1 eventSender, FeatureEnum feature)
                {
                    OnSupportedFeature?.Invoke(eventSender, feature);
                }
                
                // ReSharper disable once RedundantNameQualifier
                public Listener.Relay.SupportedTfNamedDelegate? OnSupportedTfNamed { get; init; }
                
                protected override void SupportedTfNamed(WpColorManagerV1 eventSender, TransferFunctionEnum tf)
                {
                    OnSupportedTfNamed?.Invoke(eventSender, tf);
                }
                
                // ReSharper disable once RedundantNameQualifier
                public Listener.Relay.SupportedPrimariesNamedDelegate? OnSupportedPrimariesNamed { get; init; }
                
                protected override void SupportedPrimariesNamed(WpColorManagerV1 eventSender, PrimariesEnum primaries)
                {
                    OnSupportedPrimariesNamed?.Invoke(eventSender, primaries);
                }
                
                // ReSharper disable once RedundantNameQualifier
                public Listener.Relay.DoneDelegate? OnDone { get; init; }
                
                protected override void Done(WpColorManagerV1 eventSender)
                {
                    OnDone?.Invoke(eventSender);
                }
            }
        }
        
        /// <summary>
        /// The compositor-side resource for this interface. It shares ProxyType with the client
        /// proxy, so opcodes agree on both sides.
        /// </summary>
        public sealed class Server : NWayland.Server.WlResource, NWayland.Interop.IWlProxyTypeDescriptorProvider
        {
            public new static NWayland.Interop.WlProxyTypeDescriptor ProxyType => WpColorManagerV1.ProxyType; 
            
            internal Server(NWayland.Server.WlResourceCreationContext context) : base(context)
            {
            }
            
            /// <summary>
            /// The associated object or compositor global has raised a protocol error.
            /// </summary>
            /// <param name="message">Optional human-readable description of the error.</param>
            public void PostError(ErrorEnum code, string? message = null)
            {
                // The enum is cast to the uint error code declared by AddError: UnsupportedFeature
                // is 0 and SurfaceExists is 1.
                PostError((uint)code, message);
            }
            
            /// <summary>
            /// A renderer intent is supported.
            /// </summary>
            /// <remarks>
            /// This can be sent multiple times, once per supported intent.
            /// </remarks>
            public void SupportedIntent(RenderIntentEnum renderIntent)
            {
                // Event opcode 0. Send it once per supported intent, before Done.
                using var _ = WaylandCallBuilder.Create(this, 0 /* supported_intent */);
                _.Arg((uint)renderIntent);
                _.Invoke();
            }
            
            /// <summary>
            /// A non-ICC image description feature is supported.
            /// </summary>
            /// <remarks>
            /// This can be sent multiple times, once per supported feature.
            /// These are the features related to parametric image descriptions.
            /// </remarks>
            public void SupportedFeature(FeatureEnum feature)
            {
                // Event opcode 1. Send it once per supported feature.
                using var _ = WaylandCallBuilder.Create(this, 1 /* supported_feature */);
                _.Arg((uint)feature);
                _.Invoke();
            }
            
            /// <summary>
            /// A named transfer function is supported.
            /// </summary>
            /// <remarks>
            /// This can be sent multiple times, once per supported transfer function.
            /// Named transfer functions are functions which do not have any additional request to describe them. They
            /// are identified by a unique enumerated value such as `bt1886`.
            /// </remarks>
            public void SupportedTfNamed(TransferFunctionEnum tf)
            {
                // Event opcode 2. Send it once per supported named transfer function.
                using var _ = WaylandCallBuilder.Create(this, 2 /* supported_tf_named */);
                _.Arg((uint)tf);
                _.Invoke();
            }
            
            /// <summary>
            /// Named primaries are supported.
            /// </summary>
            /// <remarks>
            /// This can be sent multiple times, once per supported named primaries.
            /// </remarks>
            public void SupportedPrimariesNamed(PrimariesEnum primaries)
            {
                // Event opcode 3. Send it once per supported named primaries.
                using var _ = WaylandCallBuilder.Create(this, 3 /* supported_primaries_named */);
                _.Arg((uint)primaries);
                _.Invoke();
            }
            
            /// <summary>
            /// All supported capabilities have been announced.
            /// </summary>
            /// <remarks>
            /// No further events will be sent from the object.
            /// </remarks>
            public void Done()
            {
                // Event opcode 4. It ends the announcement, and no further events follow on this
                // object.
                using var _ = WaylandCallBuilder.Create(this, 4 /* done */);
                _.Invoke();
            }
        }
        
        /// <summary>
        /// Compositor-side request handlers. Every request is abstract, so a subclass must handle
        /// all eight, including Destroy.
        /// </summary>
        public abstract class ServerListener : NWayland.Interop.IWlEventsListener
        {
            /// <summary>
            /// Destroys the wp_color_manager_v1 object.
            /// </summary>
            /// <remarks>
            /// All objects created via this interface remain valid.
            /// </remarks>
            protected abstract void Destroy(Server resource);
            
            /// <summary>
            /// Create a new color management output object for the output.
            /// </summary>
            /// <remarks>
            /// If the color management output object is created, it will ensure the compositor supports the most recent
            /// version of this interface. You cannot create a color management output object for any output if the
            /// compositor does not support color management.
            /// A color management output object is used to receive information about the output, such as preferred image
            /// description information. This is information about how the compositor would ideally re-encode video for the
            /// output, if video is being displayed on it. All client applications do not have to necessarily take this into
            /// account and are free to choose any alternative image description they prefer for the output.
            /// Consider an example where a 4K TV has a wide BT.2020 color gamut and HDR (HLG or PQ). The compositor would
            /// prefer different images on the wp_color_management_output_v1 if the client is displaying SDR or HDR content.
            /// Similarly, different images would be preferred if the client is displaying BT.709 or BT.2020 content. The
            /// information would help the client produce images that can be transported throughout the display pipeline
            /// with minimal color conversions. The client may knowingly still choose otherwise.
            /// </remarks>
            protected abstract void GetOutput(Server resource, NWayland.Interop.NewId<WpColorManagementOutputV1.Server, WpColorManagementOutputV1.ServerListener> id, NWayland.Protocols.Wayland.WlOutput.Server output);
            
            /// <summary>
            /// Create a color management extension object for the surface.
            /// </summary>
            /// <remarks>
            /// If the color management surface object is created, it will ensure the compositor supports the most recent
            /// version of this interface. If the color management surface object is unused at the time the associated
            /// wl_surface is destroyed, the color management surface object will be inert, and any later request made on it
            /// will raise the `inert` protocol error.
            /// Only one color management surface object can be created per surface at a time. This object must be destroyed
            /// before it is possible to create another object.
            /// </remarks>
            protected abstract void GetSurface(Server resource, NWayland.Interop.NewId<WpColorManagementSurfaceV1.Server, WpColorManagementSurfaceV1.ServerListener> id, NWayland.Protocols.Wayland.WlSurface.Server surface);
            
            /// <summary>
            /// Create a color management surface feedback object for the surface.
            /// </summary>
            /// <remarks>
            /// If the color management surface feedback object is created, it will ensure the compositor supports the most
            /// recent version of this interface.
            /// If the color management surface feedback object is unused at the time the associated wl_surface is destroyed,
            /// the color management surface feedback object will be inert, and any later request made on it will raise the
            /// `inert` protocol error.
            /// </remarks>
            protected abstract void GetSurfaceFeedback(Server resource, NWayland.Interop.NewId<WpColorManagementSurfaceFeedbackV1.Server, WpColorManagementSurfaceFeedbackV1.ServerListener> id, NWayland.Protocols.Wayland.WlSurface.Server surface);
            
            /// <summary>
            /// Create a new ICC-based image description creator.
            /// </summary>
            /// <remarks>
            /// If the creator object is created, it will ensure the compositor supports the most recent
            /// version of this interface.
            /// </remarks>
            protected abstract void CreateIccCreator(Server resource, NWayland.Interop.NewId<WpImageDescriptionCreatorIccV1.Server, WpImageDescriptionCreatorIccV1.ServerListener> obj);
            
            /// <summary>
            /// Create a new parametric image description creator.
            /// </summary>
            /// <remarks>
            /// If the creator object is created, it will ensure the compositor supports the most recent
            /// version of this interface.
            /// </remarks>
            protected abstract void CreateParametricCreator(Server resource, NWayland.Interop.NewId<WpImageDescriptionCreatorParamsV1.Server, WpImageDescriptionCreatorParamsV1.ServerListener> obj);
            
            /// <summary>
            /// Create a new image description object that uses the Microsoft scRGB encoding.
            /// </summary>
            /// <remarks>
            /// If the image description is created, it will ensure the compositor supports the most recent
            /// version of this interface.
            /// The "windows_scrgb" is equivalent to specifying an image description came from a creator with the following:
            /// - SetTFNamed has been set to "ExtLinear"
            /// - SetPrimariesNamed has been set to "Srgb"
            /// If this protocol extension is supported then the compositor must also support ExtendedTargetVolume.
            /// </remarks>
            protected abstract void CreateWindowsScrgb(Server resource, NWayland.Interop.NewId<WpImageDescriptionV1.Server, WpImageDescriptionV1.ServerListener> imageDescription);
            
            /// <summary>
            /// Return wp_image_description_v1 for the image description referenced by the wp_image_description_reference_v1
            /// object.
            /// </summary>
            /// <remarks>
            /// If the compositor supports this interface it must support calling this request, thus the compositor can not
            /// raise an unsupported_feature error.
            /// When using this request the compositor must ensure the returned wp_image_description_v1 stays valid until
            /// the client destroys the object or the client disconnects. For this reason a linear amount of instances of
            /// the returned object may be created until the client disconnects.
            /// </remarks>
            protected abstract void GetImageDescription(Server resource, NWayland.Interop.NewId<WpImageDescriptionV1.Server, WpImageDescriptionV1.ServerListener> imageDescription, NWayland.Protocols.ColorManagementV1.WpImageDescriptionReferenceV1.Server reference);

            /// <summary>
            /// Maps request opcodes 0–7 to the abstract handlers, in the same order as AddMethod in
            /// ProxyType.
            /// </summary>
            void NWayland.Interop.IWlEventsListener.DispatchEvent(NWayland.Interop.WlEventArgs arguments)
            {
                switch (arguments.Opcode)
                {
                    case 0 /* Destroy */:
                        Destroy((Server)arguments.Sender);
                        break;
                    case 1 /* GetOutput */:
                        // Argument 0 is the new_id and argument 1 is the object. The indices
                        // follow the descriptor's argument order.
                        GetOutput((Server)arguments.Sender,arguments.GetServerNewId<WpColorManagementOutputV1.Server, WpColorManagementOutputV1.ServerListener>(0),arguments.GetServerResource<NWayland.Protocols.Wayland.WlOutput.Server>(1));
                        break;
                    case 2 /* GetSurface */:
                        GetSurface((Server)arguments.Sender,arguments.GetServerNewId<WpColorManagementSurfaceV1.Server, WpColorManagementSurfaceV1.ServerListener>(0),arguments.GetServerResource<NWayland.Protocols.Wayland.WlSurface.Server>(1));
                        break;
                    case 3 /* GetSurfaceFeedback */:
                        GetSurfaceFeedback((Server)arguments.Sender,arguments.GetServerNewId<WpColorManagementSurfaceFeedbackV1.Server, WpColorManagementSurfaceFeedbackV1.ServerListener>(0),arguments.GetServerResource<NWayland.Protocols.Wayland.WlSurface.Server>(1));
                        break;
                    case 4 /* CreateIccCreator */:
                        CreateIccCreator((Server)arguments.Sender,arguments.GetServerNewId<WpImageDescriptionCreatorIccV1.Server, WpImageDescriptionCreatorIccV1.ServerListener>(0));
                        break;
                    case 5 /* CreateParametricCreator */:
                        CreateParametricCreator((Server)arguments.Sender,arguments.GetServerNewId<WpImageDescriptionCreatorParamsV1.Server, WpImageDescriptionCreatorParamsV1.ServerListener>(0));
                        break;
                    case 6 /* CreateWindowsScrgb */:
                        CreateWindowsScrgb((Server)arguments.Sender,arguments.GetServerNewId<WpImageDescriptionV1.Server, WpImageDescriptionV1.ServerListener>(0));
                        break;
                    case 7 /* GetImageDescription */:
                        // This is reached only for clients bound at version 2 or higher, because
                        // get_image_description has SinceVersion(2).
                        GetImageDescription((Server)arguments.Sender,arguments.GetServerNewId<WpImageDescriptionV1.Server, WpImageDescriptionV1.ServerListener>(0),arguments.GetServerResource<NWayland.Protocols.ColorManagementV1.WpImageDescriptionReferenceV1.Server>(1));
                        break;
                    // Unknown opcodes are ignored rather than reported.
                    default:
                        break;
                }
            }
        }
        
        /// <summary>
        /// wp_color_manager_v1 error values.
        /// </summary>
        /// <remarks>
        /// These errors can be emitted in response to wp_color_manager_v1 requests.
        /// </remarks>
        public enum ErrorEnum : int /* UInt32 */
        {
            /// <summary>
            /// The version or feature is not supported.
            /// </summary>
            UnsupportedFeature = 0,
            /// <summary>
            /// The surface already has a color management surface object extension associated.
            /// </summary>
            SurfaceExists = 1,

        }
        
        /// <summary>
        /// Features about how the compositor processes surface content.
        /// </summary>
        /// <remarks>
        /// These enumeration values describe features that a compositor may support in this protocol extension.
        /// </remarks>
        public enum FeatureEnum : int /* UInt32 */
        {
            /// <summary>
            /// Supports ICC profiles in the v2 and v4 ICC specification.
            /// </summary>
            IccV2V4 = 0,
            /// <summary>
            /// Supports parametric image description creator
            /// </summary>
            Parametric = 1,
            /// <summary>
            /// Supports primaries_named enumerated color primaries
            /// </summary>
            SetPrimaries = 2,
            /// <summary>
            /// Supports a tf_power exponent to use for tf_named enumeration.
            /// </summary>
            SetTfPower = 3,
            /// <summary>
            /// Supports target display luminances
            /// </summary>
            SetLuminances = 4,
            /// <summary>
            /// Supports overriding targeted display mastering display primaries
            /// </summary>
            SetMasteringDisplayPrimaries = 5,
            /// <summary>
            /// Supports extended target volume greater than the unextended SDR range of `[0.0, 1.0]` and through the use
            /// of tf power.
            /// </summary>
            ExtendedTargetVolume = 6,
            /// <summary>
            /// Supports create_windows_scrgb.
            /// </summary>
            WindowsScrgb = 7,

        }
        
        /// <summary>
        /// Color primaries as named by H.273
        /// </summary>
        /// <remarks>
        /// Primaries are CIE 1931 XYZ coordinates normalized by the sum of the three, so that the sum is one for each
        /// primary.
        /// </remarks>
        public enum PrimariesEnum : int /* UInt32 */
        {
            /// <summary>
            /// ITU-R BT.709 and sRGB
            /// </summary>
            Srgb = 1,
            /// <summary>
            /// PAL-M
            /// </summary>
            PalM = 2,
            /// <summary>
            /// PAL / BT.601
            /// </summary>
            Pal = 3,
            /// <summary>
            /// NTSC / SMPTE-C
            /// </summary>
            Ntsc = 4,
            /// <summary>
            /// Generic Film (colour filters using Illuminant C)
            /// </summary>
            GenericFilm = 5,
            /// <summary>
            /// ITU-R BT.2020
            /// </summary>
            Bt2020 = 6,
            /// <summary>
            /// CIE 1931 XYZ
            /// </summary>
            Cie1931Xyz = 7,
            /// <summary>
            /// SMPTE-EG 432 / DCI-P3 / Display P3
            /// </summary>
            DciP3 = 8,
            /// <summary>
            /// EBU-3213 / DisplayP3 revision D65
            /// </summary>
            DisplayP3 = 9,
            /// <summary>
            /// AdobeRGB
            /// </summary>
            AdobeRgb = 10,

        }
        
        /// <summary>
        /// Valid rendering intents.
        /// </summary>
        public enum RenderIntentEnum : int /* UInt32 */
        {
            /// <summary>
            /// Perceptual rendering intent.
            /// </summary>
            /// <remarks>
            /// Unspecified details about the intent. Similar to ICC "Perceptual" rendering intent.
            /// </remarks>
            Perceptual = 0,
            /// <summary>
            /// Media-relative colorimetric rendering intent.
            /// </summary>
            /// <remarks>
            /// Intend to map the white point of for example the sRGB approximated color encoding to the white point of
            /// the output, while approximately preserving the appearance in two side-by-side examining environments that
            /// represnet the potentially different output environments. It is aimed for matching proofing for print use
            /// cases. Similar to ICC "Relative Colorimetric" rendering intent.
            /// </remarks>
            Relative = 1,
            /// <summary>
            /// Saturation rendering intent.
            /// </summary>
            /// <remarks>
            /// Unspecified details about the intent. Similar to ICC "Saturation" rendering intent.
            /// </remarks>
            Saturation = 2,
            /// <summary>
            /// Absolute colorimetric enumerated rendering intent.
            /// </summary>
            /// <remarks>
            /// Unspecified details about the illumination source. Similar to ICC "Absolute Colorimetric" rendering
            /// intent.
            /// </remarks>
            Absolute = 3,
            /// <summary>
            /// Media-relative colorimetric with black point compensation intent.
            /// </summary>
            /// <remarks>
            /// Intend to map the white point of for example the sRGB approximated color encoding to the white point of
            /// the output, while approximately preserving the appearance in two side-by-side examining environments that
            /// represnet the potentially different output environments. It is aimed for matching proofing for print use
            /// cases. Additionally, it rescales the black level of the image accordingly.
            /// </remarks>
            RelativeBpc = 4,
            /// <summary>
            /// Absolute colorimetric without adaption rendering intent.
            /// </summary>
            /// <remarks>
            /// Intended to preserve absolute parts of the image. For example, when mapping an image content's white to a
            /// D50 white point display illuminant, it would shift towards yellow in contrast to absolute colorimetic
            /// intent. However, the image is adapted in both cases when shown on a D65 white point display.
            /// </remarks>
            AbsoluteNoAdaptation = 5,

        }
        
        /// <summary>
        /// Named transfer function encoding as defined by H.273.
        /// </summary>
        /// <remarks>
        /// Transfer functions in this protocol are defined in terms of CIE 1931 XYZ tristimulus
        /// values. Y is the luminance of the color channel. Other tristimulus values such as RGB are an intermediate
        /// step according to the primaries. All tristimulus are conceptually treated as a triple, on which the transfer
        /// function is applied. In practice tristimulis can be approximated with scalar Y for monochromatic colors, when
        /// the transfer function being defined on XYZ triple is not sensitive to it. The general definition is to apply
        /// per-channel, see references for details.
        /// </remarks>
        public enum TransferFunctionEnum : int /* UInt32 */
        {
            /// <summary>
            /// ITU-R BT.1886 inverse EOTF / OETF.
            /// </summary>
            Bt1886 = 1,
            /// <summary>
            /// Pure 2.2 power-law transfer characteristic.
            /// </summary>
            Gamma22 = 2,
            /// <summary>
            /// Pure 2.8 power-law transfer characteristic.
            /// </summary>
            Gamma28 = 3,
            /// <summary>
            /// SMPTE ST 240 inverse EOTF / OETF.
            /// </summary>
            St240 = 4,
            /// <summary>
            /// Linear transfer characteristic.
            /// </summary>
            ExtLinear = 5,
            /// <summary>
            /// Logarithmic transfer characteristic (100:1 range) with the most common mapping
            /// </summary>
            Log100 = 6,
            /// <summary>
            /// Logarithmic transfer characteristic (316.22777:1 range) with the most common mapping
            /// </summary>
            Log316 = 7,
            /// <summary>
            /// xvYCC inverse EOTF / OETF.
            /// </summary>
            Xvycc = 8,
            /// <summary>
            /// IEC 61966-2-1 sRGB inverse EOTF with an exact formula.
            /// </summary>
            /// <remarks>
            /// Note: This is often incorrectly called 'gamma 2.2' and the inverse EOTF is often incorrectly called
            /// 'degamma'.
            /// </remarks>
            Srgb = 9,
            /// <summary>
            /// Extended range version of EOTF / OETF for signals in the extended range of `[-0.5, 1.5]`. Inside the
            /// range of `[0.0, 1.0]` it is equivalent to srgb.
            /// </summary>
            ExtSrgb = 10,
            /// <summary>
            /// SMPTE ST 2084 Perceptual Quantizer, also Dolby PQ. Absolute luminance values.
            /// </summary>
            St2084Pq = 11,
            /// <summary>
            /// SMPTE ST 428-1 Digital Cinema.
            /// </summary>
            St428 = 12,
            /// <summary>
            /// Hybrid Log-Gamma, ITU-R BT.2100 hybrid log-gamma as defined in table 4 of Rec. ITU-R BT.2100-2.
            /// </summary>
            Hlg = 13,
            /// <summary>
            /// A power law function with an exponent of 2.4 that has been extended with a linear segment.
            /// </summary>
            CompoundPower24 = 14,

        }
    }
}
