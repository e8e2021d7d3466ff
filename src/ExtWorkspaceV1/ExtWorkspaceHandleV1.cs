namespace NWayland.Protocols.ExtWorkspaceV1;
using System;
using System.Collections.Concurrent;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using global::NWayland.Interop;
using global::NWayland.Protocols.Wayland;
using global::NWayland.Server;

/// <summary>
/// A workspace handle
/// <para>
/// A workspace object represents a virtual desktop, which is a collection of surfaces that can be 
/// visible at the same time on one or multiple associated outputs. Even if a workspace is visible 
/// on an output, that doesn't mean that this output has to be entirely covered by this workspace.
/// There might be regions without any workspace on this output.
/// </para>
/// <para>
/// Clients can not create workspace objects directly, but can request creation of workspaces from
/// the compositor via ext_workspace_manager_v1.create_workspace requests, where available. The 
/// ext_workspace_manager_v1.workspace event announces new workspace objects, some of which may 
/// have been requested by the client. Workspace objects broadcast their properties as soon as 
/// possible after creation, and clients can also request updates from the server at any time 
/// using ext_workspace_handle_v1.commit where supported.
/// </para>
/// <para>
/// The compositor may re-use (recycle) workspace protocol objects once they have been destroyed.
/// This means that a wl_object.destroy() followed by a wl_registry.global_remove() does not mean 
/// that the workspace has been permanently destroyed. The workspace may be re-created at any 
/// time (usually because the workspace itself has been recreated), which the client will notice 
/// via the appearance of a new ext_workspace_handle_v1 object to the client, signalled by 
/// ext_workspace_manager_v1.workspace events.
/// </para>
/// </summary>
/// <remarks>
/// interface: ext_workspace_handle_v1
/// </remarks>
public sealed class ExtWorkspaceHandleV1 : WlProxy, IWlProxyTypeDescriptorProvider
{
    /// <summary>
    /// The different states that a workspace can have.
    /// </summary>
    /// <remarks>
    /// interface: ext_workspace_handle_v1
    /// enum values: 3
    /// </remarks>
    [Flags]
    public enum StateEnum : int
    {
        /// <summary>
        /// the workspace is the currently active one on at least one output
        /// </summary>
        /// <remarks>
        /// enum value: 1
        /// </remarks>
        Active = 1,
        /// <summary>
        /// the workspace requests the user&apos;s attention
        /// </summary>
        /// <remarks>
        /// enum value: 2
        /// </remarks>
        Urgent = 2,
        /// <summary>
        /// the workspace is not visible on any outputs, but has not been removed by the compositor. A hidden workspace might be e.g. an empty workspace on an output that is not currently active
        /// </summary>
        /// <remarks>
        /// enum value: 4
        /// </remarks>
        Hidden = 4,
    }
    /// <summary>
    /// Since: 1
    /// </summary>
    /// <remarks>
    /// interface: ext_workspace_handle_v1
    /// enum values: 4
    /// </remarks>
    [Flags]
    public enum WorkspaceCapabilitiesEnum : int
    {
        /// <summary>
        /// This workspace can be activated
        /// </summary>
        /// <remarks>
        /// enum value: 1
        /// </remarks>
        Activate = 1,
        /// <summary>
        /// This workspace can be deactivated
        /// </summary>
        /// <remarks>
        /// enum value: 2
        /// </remarks>
        Deactivate = 2,
        /// <summary>
        /// This workspace can be removed using ext_workspace_handle_v1.remove()
        /// </summary>
        /// <remarks>
        /// enum value: 4
        /// </remarks>
        Remove = 4,
        /// <summary>
        /// This workspace can be assigned to workspace groups
        /// </summary>
        /// <remarks>
        /// enum value: 8
        /// </remarks>
        Assign = 8,
    }
    /// <summary>
    /// Binds the workspace handle from a registry global. The name and version come from the
    /// registry's global announcement, and eventsListener receives the events listed in Listener.
    /// When dispatchOnQueue is set, those events are delivered on that queue.
    /// </summary>
    public static ExtWorkspaceHandleV1 Bind(WlRegistry registry, uint name, uint version, Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null)
    {
        return registry.Bind<ExtWorkspaceHandleV1>(name, version, eventsListener, dispatchOnQueue);
    }

    /// <summary>
    /// Destroys the workspace handle object. It should be called when the client no longer uses the workspace, or after the removed event has been received.
    /// </summary>
    /// <remarks>
    /// request: destroy
    /// type: destructor
    /// </remarks>
    public void Destroy()
    {
        // Opcode 0 must stay equal to the index of "destroy" among the methods in ProxyType,
        // because the wire carries only the number. The descriptor marks this request as a
        // destructor, so the proxy should not be used after this call.
        using var builder = WaylandCallBuilder.Create(this, 0U);
        builder.Invoke();
    }

    /// <summary>
    /// This requests the workspace to be activated. See ext_workspace_handle_v1.state.active for what activation on a workspace entails. In case the caller is a workspace manager, it will also receive the resulting state change in its ext_workspace_manager_v1.commit.
    /// </summary>
    /// <remarks>
    /// request: activate
    /// </remarks>
    public void Activate()
    {
        // Opcode 1 is "activate", the second method in ProxyType. Reordering the AddMethod calls
        // without changing these numbers would send a different request to the compositor.
        using var builder = WaylandCallBuilder.Create(this, 1U);
        builder.Invoke();
    }

    /// <summary>
    /// This requests the workspace to be deactivated.
    /// <para>
    /// What &apos;deactivation&apos; means, depends on the compositor settings. For example, deactivating 
    /// the workspace might reactivate the most recently active workspace, or the workspace where 
    /// the newest window is created on.
    /// </para>
    /// <para>
    /// In case the caller is a workspace manager, it will also receive the resulting state change 
    /// in its ext_workspace_manager_v1.commit.
    /// </para>
    /// </summary>
    /// <remarks>
    /// request: deactivate
    /// </remarks>
    public void Deactivate()
    {
        // Opcode 2 is "deactivate". The request has no arguments, so the builder is invoked
        // straight away.
        using var builder = WaylandCallBuilder.Create(this, 2U);
        builder.Invoke();
    }

    /// <summary>
    /// This requests the workspace to be assigned to the specified workspace group. In case the caller is a workspace manager, it will also receive the resulting workspace group in its ext_workspace_manager_v1.commit.
    /// </summary>
    /// <param name="workspaceGroup">the workspace group to assign this workspace to</param>
    /// <remarks>
    /// request: assign
    /// </remarks>
    public void Assign(ExtWorkspaceGroupHandleV1 workspaceGroup)
    {
        // Opcode 3 is "assign". Its single argument is an object of type
        // ExtWorkspaceGroupHandleV1, matching the Object argument in the descriptor.
        using var builder = WaylandCallBuilder.Create(this, 3U);
        // Arguments are written in the order they are added, and that order must match the
        // descriptor's argument list for "assign".
        builder.Arg(workspaceGroup);
        builder.Invoke();
    }

    /// <summary>
    /// This request indicates that the client would like to remove (destroy) the workspace. The server may ignore such requests. What &apos;destroy&apos; means, depends on the workspaces creation and might not actually stop existing. For example the workspace might only be temporarily removed before being automatically recreated. Alternatively the workspace might only be destroyed the same way it would be destroyed when its exposed on an output, that is no longer available. 
    /// </summary>
    /// <remarks>
    /// request: remove
    /// </remarks>
    public void Remove()
    {
        // Opcode 4 is "remove". The compositor may ignore it, so the client should wait for the
        // removed event instead of assuming the workspace is gone.
        using var builder = WaylandCallBuilder.Create(this, 4U);
        builder.Invoke();
    }

    /// <remarks>
    /// interface: ext_workspace_handle_v1
    /// </remarks>
    public abstract class Listener : IWlEventsListener
    {
        void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
        {
            // Event opcodes follow the order of the AddEvent calls in ProxyType: id, name,
            // coordinates, state, capabilities, removed. An opcode with no matching case is
            // dropped without a callback.
            switch (arguments.Opcode)
            {
                case 0:
                    {
                        this.Id((ExtWorkspaceHandleV1)arguments.Sender, arguments.GetString(0));
                        return;
                    }

                case 1:
                    {
                        this.Name((ExtWorkspaceHandleV1)arguments.Sender, arguments.GetString(0));
                        return;
                    }

                case 2:
                    {
                        // The span holds raw bytes of big-endian uint32 values, four bytes per
                        // coordinate. For example, two dimensions arrive as 8 bytes, and the bytes
                        // 00 00 00 01 00 00 00 02 decode to (1, 2). A zero-length span means the
                        // compositor has no preferred layout.
                        this.Coordinates((ExtWorkspaceHandleV1)arguments.Sender, arguments.GetArray<byte>(0));
                        return;
                    }

                case 3:
                    {
                        // The wire value is a uint32 cast straight to the flags enum without
                        // checking it. Bits outside Active, Urgent and Hidden therefore pass
                        // through unchanged, and a value of 0 means no state flag is set.
                        this.State((ExtWorkspaceHandleV1)arguments.Sender, (StateEnum)arguments.GetUInt32(0));
                        return;
                    }

                case 4:
                    {
                        // As with state, unknown capability bits are kept as they are. Clients
                        // should test individual flags instead of comparing the whole value for
                        // equality.
                        this.Capabilities((ExtWorkspaceHandleV1)arguments.Sender, (WorkspaceCapabilitiesEnum)arguments.GetUInt32(0));
                        return;
                    }

                case 5:
                    {
                        // This is the final event for this object. After it, the client should
                        // call Destroy on the sender.
                        this.Removed((ExtWorkspaceHandleV1)arguments.Sender);
                        return;
                    }
            }
        }

        /// <summary>
        /// The id of this workspace as specified by ext_workspace_handle_v1.create_workspace. Every ext_workspace_handle_v1 with the same value is guaranteed to represent the same workspace as had previously been passed to ext_workspace_group_handle_v1.create_workspace. 
        /// <para>
        /// This event is mainly useful for correlating a workspace with a corresponding workspace at another compositor global. In particular, it enables more complex patterns like:
        /// </para>
        /// <para>
        /// - if workspace X disappears completely, create a new workspace with the exact same id and workspace group.
        /// </para>
        /// <para>
        /// - attempt to move existing workspaces to another workspace group if possible. This can fail e.g. if the target group does not support all currently assigned capabilities.
        /// </para>
        /// </summary>
        /// <param name="id">the id of this workspace</param>
        /// <remarks>
        /// request: id
        /// since: 1
        /// </remarks>
        protected virtual void Id(ExtWorkspaceHandleV1 eventSender, string id)
        {
        }

        /// <summary>
        /// The name of this workspace. This can be used by clients to offer alternative labels instead of numbers to identifying the workspaces. 
        /// <para>
        /// The name is not a guaranteed unique identifier of the workspace. For that use the ext_workspace_handle_v1.id event.
        /// </para>
        /// </summary>
        /// <param name="name">the name of this workspace</param>
        /// <remarks>
        /// request: name
        /// </remarks>
        protected virtual void Name(ExtWorkspaceHandleV1 eventSender, string name)
        {
        }

        /// <summary>
        /// Where this workspace is on a 2D grid of workspaces.
        /// <para>
        /// The array contains 32-bit unsigned integers in network byte order, which form a variable length array of coordinates in the workspace set dimensions.
        /// </para>
        /// <para>
        /// For example a four-workspace two-dimensional space could have coordinates (0, 0), (0, 1), (1, 0), (1, 1), while a two-workspace one-dimensional space could have coordinates (0), (1).
        /// </para>
        /// <para>
        /// A zero-length array means the compositor does not have a preferred representation of the workspace space.
        /// </para>
        /// </summary>
        /// <param name="coordinates">array of uint32 values (in network byte order)</param>
        /// <remarks>
        /// request: coordinates
        /// </remarks>
        protected virtual void Coordinates(ExtWorkspaceHandleV1 eventSender, ReadOnlySpan<byte> coordinates)
        {
        }

        /// <summary>
        /// The state of the workspace.
        /// <para>
        /// This is sent initially and whenever the state changes.
        /// </para>
        /// </summary>
        /// <param name="state">bitfield of states</param>
        /// <remarks>
        /// request: state
        /// </remarks>
        protected virtual void State(ExtWorkspaceHandleV1 eventSender, StateEnum state)
        {
        }

        /// <summary>
        /// Sent during setup to advertise what standard operations this workspace supports. Capabilities may change at runtime, in which case the capabilities event is sent to notify the client.
        /// </summary>
        /// <param name="capabilities">available capabilities</param>
        /// <remarks>
        /// request: capabilities
        /// since: 1
        /// </remarks>
        protected virtual void Capabilities(ExtWorkspaceHandleV1 eventSender, WorkspaceCapabilitiesEnum capabilities)
        {
        }

        /// <summary>
        /// This event is sent when this protocol object is destroyed, either via ext_workspace_handle_v1.destroy(), or because it has been made stale by a compositor restart. The server must not send other events for this workspace after sending this event. The client should destroy the workspace with ext_workspace_handle_v1.destroy() when this event is received. 
        /// <para>
        /// A workspace is guaranteed to have been removed from the corresponding ext_workspace_group_handle_v1 by the server at least when this event is received.
        /// </para>
        /// </summary>
        /// <remarks>
        /// request: removed
        /// type: destructor
        /// </remarks>
        protected virtual void Removed(ExtWorkspaceHandleV1 eventSender)
        {
        }

        /// <summary>
        /// The constructor is protected so that only derived types, such as Relay or a user
        /// subclass, can be created.
        /// </summary>
        protected Listener()
        {
        }

        /// <summary>
        /// Relay forwards each event to an optional delegate. The delegates are init-only, so the
        /// set of handlers is fixed once the object is built. An event whose delegate is null is
        /// ignored.
        /// </summary>
        public sealed class Relay : Listener
        {
            public IdDelegate? OnId
            {
                get;
                init;
            }

            protected override void Id(ExtWorkspaceHandleV1 eventSender, string id)
            {
                this.OnId?.Invoke(eventSender, id);
            }

            public NameDelegate? OnName
            {
                get;
                init;
            }

            protected override void Name(ExtWorkspaceHandleV1 eventSender, string name)
            {
                this.OnName?.Invoke(eventSender, name);
            }

            public CoordinatesDelegate? OnCoordinates
            {
                get;
                init;
            }

            /// <summary>
            /// The span is only valid during the callback. A handler that needs the bytes
            /// afterwards has to copy them.
            /// </summary>
            protected override void Coordinates(ExtWorkspaceHandleV1 eventSender, ReadOnlySpan<byte> coordinates)
            {
                this.OnCoordinates?.Invoke(eventSender, coordinates);
            }

            public StateDelegate? OnState
            {
                get;
                init;
            }

            protected override void State(ExtWorkspaceHandleV1 eventSender, StateEnum state)
            {
                this.OnState?.Invoke(eventSender, state);
            }

            public CapabilitiesDelegate? OnCapabilities
            {
                get;
                init;
            }

            protected override void Capabilities(ExtWorkspaceHandleV1 eventSender, WorkspaceCapabilitiesEnum capabilities)
            {
                this.OnCapabilities?.Invoke(eventSender, capabilities);
            }

            public RemovedDelegate? OnRemoved
            {
                get;
                init;
            }

            protected override void Removed(ExtWorkspaceHandleV1 eventSender)
            {
                this.OnRemoved?.Invoke(eventSender);
            }

            public delegate void IdDelegate(ExtWorkspaceHandleV1 eventSender, string id);
            public delegate void NameDelegate(ExtWorkspaceHandleV1 eventSender, string name);
            public delegate void CoordinatesDelegate(ExtWorkspaceHandleV1 eventSender, ReadOnlySpan<byte> coordinates);
            public delegate void StateDelegate(ExtWorkspaceHandleV1 eventSender, StateEnum state);
            public delegate void CapabilitiesDelegate(ExtWorkspaceHandleV1 eventSender, WorkspaceCapabilitiesEnum capabilities);
            public delegate void RemovedDelegate(ExtWorkspaceHandleV1 eventSender);
        }
    }

    /// <summary>
    /// This is the compositor-side dispatcher for requests sent by a client to this workspace. The
    /// opcodes match the client-side request numbers in Destroy, Activate, Deactivate, Assign and
    /// Remove.
    /// </summary>
    public abstract class ServerListener : IWlEventsListener
    {
        void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
        {
            switch (arguments.Opcode)
            {
                case 0:
                    {
                        this.Destroy((Server)arguments.Sender);
                        return;
                    }

                case 1:
                    {
                        this.Activate((Server)arguments.Sender);
                        return;
                    }

                case 2:
                    {
                        this.Deactivate((Server)arguments.Sender);
                        return;
                    }

                case 3:
                    {
                        // The group argument is resolved to its server-side resource object, so
                        // implementations of Assign receive an ExtWorkspaceGroupHandleV1.Server
                        // and not a raw id.
                        this.Assign((Server)arguments.Sender, arguments.GetServerResource<ExtWorkspaceGroupHandleV1.Server>(0));
                        return;
                    }

                case 4:
                    {
                        this.Remove((Server)arguments.Sender);
                        return;
                    }
            }
        }

        protected ServerListener()
        {
        }

        protected abstract void Destroy(ExtWorkspaceHandleV1.Server resource);

        protected abstract void Activate(ExtWorkspaceHandleV1.Server resource);

        protected abstract void Deactivate(ExtWorkspaceHandleV1.Server resource);

        protected abstract void Assign(ExtWorkspaceHandleV1.Server resource, ExtWorkspaceGroupHandleV1.Server workspaceGroup);

        protected abstract void Remove(ExtWorkspaceHandleV1.Server resource);
    }

    /// <summary>
    /// Server is the compositor's resource for one client's workspace handle. Its methods send
    /// events using the same opcode numbering as Listener.DispatchEvent.
    /// </summary>
    public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider
    {
        public static WlProxyTypeDescriptor ProxyType => ExtWorkspaceHandleV1.ProxyType;
        internal Server(WlResourceCreationContext context)
            : base(context)
        {
        }

        /// <summary>
        /// The id of this workspace as specified by ext_workspace_handle_v1.create_workspace. Every ext_workspace_handle_v1 with the same value is guaranteed to represent the same workspace as had previously been passed to ext_workspace_group_handle_v1.create_workspace. 
        /// <para>
        /// This event is mainly useful for correlating a workspace with a corresponding workspace at another compositor global. In particular, it enables more complex patterns like:
        /// </para>
        /// <para>
        /// - if workspace X disappears completely, create a new workspace with the exact same id and workspace group.
        /// </para>
        /// <para>
        /// - attempt to move existing workspaces to another workspace group if possible. This can fail e.g. if the target group does not support all currently assigned capabilities.
        /// </para>
        /// </summary>
        /// <param name="id">the id of this workspace</param>
        /// <remarks>
        /// event: id
        /// since: 1
        /// </remarks>
        public void Id(string id)
        {
            // Event opcode 0 is "id". Per the protocol text above, a given id value should always
            // refer to the same workspace.
            using var builder = WaylandCallBuilder.Create(this, 0U);
            builder.Arg(id);
            builder.Invoke();
        }

        /// <summary>
        /// The name of this workspace. This can be used by clients to offer alternative labels instead of numbers to identifying the workspaces. 
        /// <para>
        /// The name is not a guaranteed unique identifier of the workspace. For that use the ext_workspace_handle_v1.id event.
        /// </para>
        /// </summary>
        /// <param name="name">the name of this workspace</param>
        /// <remarks>
        /// event: name
        /// </remarks>
        public void Name(string name)
        {
            using var builder = WaylandCallBuilder.Create(this, 1U);
            builder.Arg(name);
            builder.Invoke();
        }

        /// <summary>
        /// Where this workspace is on a 2D grid of workspaces.
        /// <para>
        /// The array contains 32-bit unsigned integers in network byte order, which form a variable length array of coordinates in the workspace set dimensions.
        /// </para>
        /// <para>
        /// For example a four-workspace two-dimensional space could have coordinates (0, 0), (0, 1), (1, 0), (1, 1), while a two-workspace one-dimensional space could have coordinates (0), (1).
        /// </para>
        /// <para>
        /// A zero-length array means the compositor does not have a preferred representation of the workspace space.
        /// </para>
        /// </summary>
        /// <param name="coordinates">array of uint32 values (in network byte order)</param>
        /// <remarks>
        /// event: coordinates
        /// </remarks>
        public void Coordinates(ReadOnlySpan<byte> coordinates)
        {
            using var builder = WaylandCallBuilder.Create(this, 2U);
            // The byte span is sent as a wire array without conversion. Callers must already have
            // packed each coordinate as a 4-byte big-endian uint32, so two coordinates take 8
            // bytes.
            builder.Arg<byte>(coordinates);
            builder.Invoke();
        }

        /// <summary>
        /// The state of the workspace.
        /// <para>
        /// This is sent initially and whenever the state changes.
        /// </para>
        /// </summary>
        /// <param name="state">bitfield of states</param>
        /// <remarks>
        /// event: state
        /// </remarks>
        public void State(StateEnum state)
        {
            using var builder = WaylandCallBuilder.Create(this, 3U);
            // The flags are sent as a uint32. The bits already present in the enum value are sent
            // exactly as they are.
            builder.Arg((UInt32)state);
            builder.Invoke();
        }

        /// <summary>
        /// Sent during setup to advertise what standard operations this workspace supports. Capabilities may change at runtime, in which case the capabilities event is sent to notify the client.
        /// </summary>
        /// <param name="capabilities">available capabilities</param>
        /// <remarks>
        /// event: capabilities
        /// since: 1
        /// </remarks>
        public void Capabilities(WorkspaceCapabilitiesEnum capabilities)
        {
            using var builder = WaylandCallBuilder.Create(this, 4U);
            builder.Arg((UInt32)capabilities);
            builder.Invoke();
        }

        /// <summary>
        /// This event is sent when this protocol object is destroyed, either via ext_workspace_handle_v1.destroy(), or because it has been made stale by a compositor restart. The server must not send other events for this workspace after sending this event. The client should destroy the workspace with ext_workspace_handle_v1.destroy() when this event is received. 
        /// <para>
        /// A workspace is guaranteed to have been removed from the corresponding ext_workspace_group_handle_v1 by the server at least when this event is received.
        /// </para>
        /// </summary>
        /// <remarks>
        /// event: removed
        /// type: destructor
        /// </remarks>
        public void Removed()
        {
            // Opcode 5 is "removed", the destructor event. Per the protocol text, the server sends
            // no further events for this workspace after it.
            using var builder = WaylandCallBuilder.Create(this, 5U);
            builder.Invoke();
        }
    }

    /// <summary>
    /// Wraps an existing native proxy pointer in this type. ownsHandle is passed on to
    /// WlProxy.Import, which decides whether this wrapper takes responsibility for the handle's
    /// lifetime.
    /// </summary>
    public static ExtWorkspaceHandleV1 Import(WlDisplay display, IWlTargetQueue? queue, nint handle, bool ownsHandle, IWlEventsListener? listener)
    =>(ExtWorkspaceHandleV1)WlProxy.Import(ProxyType, display, queue, handle, ownsHandle, listener);

    /// <summary>
    /// This descriptor defines the opcode numbering: methods and events are numbered in the order
    /// they are added, starting at 0. Every hard-coded opcode in this file depends on that order,
    /// and the version passed here is 1.
    /// </summary>
    public static WlProxyTypeDescriptor ProxyType { get; } = new WlProxyTypeDescriptor(WlInterfaceDescription.Create("ext_workspace_handle_v1", 1)
            .AddMethod(WlMessageDescription.Create("destroy").IsDestructor().Build())
            .AddMethod(WlMessageDescription.Create("activate").Build())
            .AddMethod(WlMessageDescription.Create("deactivate").Build())
            .AddMethod(WlMessageDescription.Create("assign").Add(WlMessageArgumentDescription.Object(ExtWorkspaceGroupHandleV1.ProxyType)).Build())
            .AddMethod(WlMessageDescription.Create("remove").Build())
            .AddEvent(WlMessageDescription.Create("id").Add(WlMessageArgumentDescription.String).Build())
            .AddEvent(WlMessageDescription.Create("name").Add(WlMessageArgumentDescription.String).Build())
            .AddEvent(WlMessageDescription.Create("coordinates").Add(WlMessageArgumentDescription.Array).Build())
            .AddEvent(WlMessageDescription.Create("state").Add(WlMessageArgumentDescription.UInt32).Build())
            .AddEvent(WlMessageDescription.Create("capabilities").Add(WlMessageArgumentDescription.UInt32).Build())
            .AddEvent(WlMessageDescription.Create("removed").Build())
            .Build(),
        typeof(ExtWorkspaceHandleV1),
        ctx => new ExtWorkspaceHandleV1(ctx),
 false,
typeof(Server),
ctx => new Server(ctx)
);
    /// <summary>
    /// The constructor is private. Instances are created only by the factory in ProxyType, through
    /// Bind, Import or a new_id.
    /// </summary>
    private ExtWorkspaceHandleV1(WlProxyCreationContext context)
        : base(context)
    {
    }
}
