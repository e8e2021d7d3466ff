/*
 * Maps the workspace manager and workspace group protocol interfaces onto NWayland proxy types,
 * for both the client and the server side. Each interface class builds a static descriptor that
 * lists its requests and its events in order. The numeric opcodes used to send calls and to
 * dispatch incoming messages are positions in those lists, so the descriptor order and every
 * switch and builder call must stay in step. On the client, requests go out through
 * WaylandCallBuilder, and incoming events reach a Listener's DispatchEvent, which casts the
 * sender, unpacks the arguments and calls overridable handlers. The nested Server resource and
 * ServerListener do the same with the roles swapped: the server sends events and receives
 * requests.
 */
using NWayland.Interop;
using NWayland.Protocols.Wayland;
using NWayland.Server;
using System;
using System.Buffers;

namespace NWayland.Protocols.ExtWorkspaceV1
{
    #region Interfaces

    /// <summary>
    /// Client-side proxy for the manager object, which announces workspace groups and workspaces
    /// through events and accepts commit and stop requests.
    /// </summary>
    public sealed class ExtWorkspaceManagerV1 : WlProxy, IWlProxyTypeDescriptorProvider
    {
        /// <summary>
        /// Requests are commit (opcode 0) and stop (1). Events are workspace_group (0), workspace
        /// (1), done (2) and finished (3), and finished is flagged as a destructor. The two factory
        /// lambdas let the runtime build either the client proxy or the Server resource for this
        /// interface.
        /// </summary>
        public static new WlProxyTypeDescriptor ProxyType { get; } = new WlProxyTypeDescriptor(
            WlInterfaceDescription
                .Create("ext_workspace_manager_v1", 1)
                .AddMethod(WlMessageDescription
                    .Create("commit")
                    .Build())
                .AddMethod(WlMessageDescription
                    .Create("stop")
                    .Build())
                .AddEvent(WlMessageDescription
                    .Create("workspace_group")
                    .Add(WlMessageArgumentDescription.NewId(ExtWorkspaceGroupHandleV1.ProxyType))
                    .Build())
                .AddEvent(WlMessageDescription
                    .Create("workspace")
                    .Add(WlMessageArgumentDescription.NewId(ExtWorkspaceHandleV1.ProxyType))
                    .Build())
                .AddEvent(WlMessageDescription
                    .Create("done")
                    .Build())
                .AddEvent(WlMessageDescription
                    .Create("finished")
                    .IsDestructor()
                    .Build())
                .Build(),
            typeof(ExtWorkspaceManagerV1),
            ctx => new ExtWorkspaceManagerV1(ctx),
            false,
            typeof(Server),
            ctx => new Server(ctx));

        /// <summary>
        /// Private, so instances come only from the descriptor's factory, which Import and Bind
        /// reach.
        /// </summary>
        private ExtWorkspaceManagerV1(WlProxyCreationContext context) : base(context) { }

        /// <summary>
        /// Wraps an existing native handle, passing ownsHandle through unchanged. The cast holds
        /// because ProxyType's factory constructs this class.
        /// </summary>
        public static ExtWorkspaceManagerV1 Import(WlDisplay display, IWlTargetQueue queue, nint handle, bool ownsHandle, IWlEventsListener listener) =>
            (ExtWorkspaceManagerV1)WlProxy.Import(ProxyType, display, queue, handle, ownsHandle, listener);

        /// <summary>
        /// Binds a registry global by the name and version the caller supplies. Passing no listener
        /// means events for this object have no handler here.
        /// </summary>
        public static ExtWorkspaceManagerV1 Bind(WlRegistry registry, uint name, uint version, Listener? eventsListener = default, IWlTargetQueue? dispatchOnQueue = default) =>
            registry.Bind<ExtWorkspaceManagerV1>(name, version, eventsListener: eventsListener, dispatchOnQueue: dispatchOnQueue);

        /// <summary>
        /// Every handler defaults to an empty body, so a subclass overrides only the events it
        /// cares about.
        /// </summary>
        public abstract class Listener : IWlEventsListener
        {
            protected virtual void WorkspaceGroup(ExtWorkspaceManagerV1 eventSender, NewId<ExtWorkspaceGroupHandleV1, ExtWorkspaceGroupHandleV1.Listener> workspaceGroup) { }
            protected virtual void Workspace(ExtWorkspaceManagerV1 eventSender, NewId<ExtWorkspaceHandleV1, ExtWorkspaceHandleV1.Listener> workspace) { }
            protected virtual void Done(ExtWorkspaceManagerV1 eventSender) { }
            protected virtual void Finished(ExtWorkspaceManagerV1 eventSender) { }

            /// <summary>
            /// There is no default case, so an opcode outside 0 to 3 is ignored without error.
            /// </summary>
            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                switch (arguments.Opcode)
                {
                    case 0:
                        // Argument 0 is the new_id, wrapped so the handler can attach its own
                        // group listener to the newly announced object.
                        WorkspaceGroup((ExtWorkspaceManagerV1)arguments.Sender, arguments.GetNewId<ExtWorkspaceGroupHandleV1, ExtWorkspaceGroupHandleV1.Listener>(0));
                        break;
                    case 1:
                        Workspace((ExtWorkspaceManagerV1)arguments.Sender, arguments.GetNewId<ExtWorkspaceHandleV1, ExtWorkspaceHandleV1.Listener>(0));
                        break;
                    case 2:
                        Done((ExtWorkspaceManagerV1)arguments.Sender);
                        break;
                    case 3:
                        Finished((ExtWorkspaceManagerV1)arguments.Sender);
                        break;
                }
            }

            /// <summary>
            /// Each delegate is init-only and may be null; the null-conditional invoke then drops
            /// the event silently.
            /// </summary>
            public sealed class Relay : Listener
            {
                public delegate void WorkspaceGroupDelegate(ExtWorkspaceManagerV1 eventSender, NewId<ExtWorkspaceGroupHandleV1, ExtWorkspaceGroupHandleV1.Listener> workspaceGroup);
                public WorkspaceGroupDelegate? OnWorkspaceGroup { get; init; }
                protected override void WorkspaceGroup(ExtWorkspaceManagerV1 eventSender, NewId<ExtWorkspaceGroupHandleV1, ExtWorkspaceGroupHandleV1.Listener> workspaceGroup) => OnWorkspaceGroup?.Invoke(eventSender, workspaceGroup);
                public delegate void WorkspaceDelegate(ExtWorkspaceManagerV1 eventSender, NewId<ExtWorkspaceHandleV1, ExtWorkspaceHandleV1.Listener> workspace);
                public WorkspaceDelegate? OnWorkspace { get; init; }
                protected override void Workspace(ExtWorkspaceManagerV1 eventSender, NewId<ExtWorkspaceHandleV1, ExtWorkspaceHandleV1.Listener> workspace) => OnWorkspace?.Invoke(eventSender, workspace);
                public delegate void DoneDelegate(ExtWorkspaceManagerV1 eventSender);
                public DoneDelegate? OnDone { get; init; }
                protected override void Done(ExtWorkspaceManagerV1 eventSender) => OnDone?.Invoke(eventSender);
                public delegate void FinishedDelegate(ExtWorkspaceManagerV1 eventSender);
                public FinishedDelegate? OnFinished { get; init; }
                protected override void Finished(ExtWorkspaceManagerV1 eventSender) => OnFinished?.Invoke(eventSender);
            }
        }

        /// <summary>
        /// Sends request opcode 0 with no arguments. The using declaration disposes the builder
        /// after Invoke returns.
        /// </summary>
        public void Commit()
        {
            using var __outArgs = WaylandCallBuilder.Create(this, 0);
            __outArgs.Invoke();
        }

        /// <summary>
        /// Opcode 1 matches stop, the second method in the descriptor.
        /// </summary>
        public void Stop()
        {
            using var __outArgs = WaylandCallBuilder.Create(this, 1);
            __outArgs.Invoke();
        }

        /// <summary>
        /// Server-side resource for the same interface. It reuses the client descriptor, so both
        /// sides agree on opcodes.
        /// </summary>
        public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider
        {
            internal Server(WlResourceCreationContext context) : base(context) { }

            public static new WlProxyTypeDescriptor ProxyType => ExtWorkspaceManagerV1.ProxyType;

            /// <summary>
            /// Sends event 0. ArgNewId reserves the new_id slot and InvokeNewId returns the group
            /// resource it creates, with the optional listener receiving that group's requests.
            /// </summary>
            public ExtWorkspaceGroupHandleV1.Server WorkspaceGroup(ExtWorkspaceGroupHandleV1.ServerListener? requestsListener = default)
            {
                using var __outArgs = WaylandCallBuilder.Create(this, 0);
                __outArgs.ArgNewId();
                return __outArgs.InvokeNewId<ExtWorkspaceGroupHandleV1.Server>(requestsListener);
            }


            /// <summary>
            /// Same pattern as WorkspaceGroup but for event 1, yielding a workspace resource.
            /// </summary>
            public ExtWorkspaceHandleV1.Server Workspace(ExtWorkspaceHandleV1.ServerListener? requestsListener = default)
            {
                using var __outArgs = WaylandCallBuilder.Create(this, 1);
                __outArgs.ArgNewId();
                return __outArgs.InvokeNewId<ExtWorkspaceHandleV1.Server>(requestsListener);
            }


            /// <summary>
            /// Event opcode 2 with no arguments.
            /// </summary>
            public void Done()
            {
                using var __outArgs = WaylandCallBuilder.Create(this, 2);
                __outArgs.Invoke();
            }


            /// <summary>
            /// Event opcode 3, the event the descriptor marks as a destructor.
            /// </summary>
            public void Finished()
            {
                using var __outArgs = WaylandCallBuilder.Create(this, 3);
                __outArgs.Invoke();
            }
        }

        /// <summary>
        /// Both handlers are abstract, so a server implementation must handle commit and stop.
        /// Unknown opcodes fall through the switch unhandled.
        /// </summary>
        public abstract class ServerListener : IWlEventsListener
        {
            protected abstract void Commit(Server resource);
            protected abstract void Stop(Server resource);

            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                switch (arguments.Opcode)
                {
                    case 0:
                        Commit((Server)arguments.Sender);
                        break;
                    case 1:
                        Stop((Server)arguments.Sender);
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Client-side proxy for a workspace group, which reports its capabilities, the outputs and
    /// workspaces it contains, and its removal, and accepts create_workspace and destroy.
    /// </summary>
    public sealed class ExtWorkspaceGroupHandleV1 : WlProxy, IWlProxyTypeDescriptorProvider
    {
        /// <summary>
        /// Requests are create_workspace with one string (0) and destroy (1), marked as a
        /// destructor. Events in order are capabilities with a uint (0), output_enter and
        /// output_leave with an output (1, 2), workspace_enter and workspace_leave with a workspace
        /// (3, 4), and removed (5).
        /// </summary>
        public static new WlProxyTypeDescriptor ProxyType { get; } = new WlProxyTypeDescriptor(
            WlInterfaceDescription
                .Create("ext_workspace_group_handle_v1", 1)
                .AddMethod(WlMessageDescription
                    .Create("create_workspace")
                    .Add(WlMessageArgumentDescription.String)
                    .Build())
                .AddMethod(WlMessageDescription
                    .Create("destroy")
                    .IsDestructor()
                    .Build())
                .AddEvent(WlMessageDescription
                    .Create("capabilities")
                    .Add(WlMessageArgumentDescription.UInt32)
                    .Build())
                .AddEvent(WlMessageDescription
                    .Create("output_enter")
                    .Add(WlMessageArgumentDescription.Object(WlOutput.ProxyType))
                    .Build())
                .AddEvent(WlMessageDescription
                    .Create("output_leave")
                    .Add(WlMessageArgumentDescription.Object(WlOutput.ProxyType))
                    .Build())
                .AddEvent(WlMessageDescription
                    .Create("workspace_enter")
                    .Add(WlMessageArgumentDescription.Object(ExtWorkspaceHandleV1.ProxyType))
                    .Build())
                .AddEvent(WlMessageDescription
                    .Create("workspace_leave")
                    .Add(WlMessageArgumentDescription.Object(ExtWorkspaceHandleV1.ProxyType))
                    .Build())
                .AddEvent(WlMessageDescription
                    .Create("removed")
                    .Build())
                .Build(),
            typeof(ExtWorkspaceGroupHandleV1),
            ctx => new ExtWorkspaceGroupHandleV1(ctx),
            false,
            typeof(Server),
            ctx => new Server(ctx));

        /// <summary>
        /// Private, so construction goes through the descriptor factory.
        /// </summary>
        private ExtWorkspaceGroupHandleV1(WlProxyCreationContext context) : base(context) { }

        /// <summary>
        /// Same import path as the manager. The cast relies on this class's factory.
        /// </summary>
        public static ExtWorkspaceGroupHandleV1 Import(WlDisplay display, IWlTargetQueue queue, nint handle, bool ownsHandle, IWlEventsListener listener) =>
            (ExtWorkspaceGroupHandleV1)WlProxy.Import(ProxyType, display, queue, handle, ownsHandle, listener);

        /// <summary>
        /// Binds through the registry with an optional group listener and queue.
        /// </summary>
        public static ExtWorkspaceGroupHandleV1 Bind(WlRegistry registry, uint name, uint version, Listener? eventsListener = default, IWlTargetQueue? dispatchOnQueue = default) =>
            registry.Bind<ExtWorkspaceGroupHandleV1>(name, version, eventsListener: eventsListener, dispatchOnQueue: dispatchOnQueue);

        /// <summary>
        /// Bitmask of capabilities; a value of 0 means none are offered.
        /// </summary>
        [Flags]
        public enum GroupCapabilitiesEnum
        {
            /// <summary>
            /// The only named bit.
            /// </summary>
            CreateWorkspace = 0x1,
        }

        public abstract class Listener : IWlEventsListener
        {
            protected virtual void Capabilities(ExtWorkspaceGroupHandleV1 eventSender, GroupCapabilitiesEnum capabilities) { }
            protected virtual void OutputEnter(ExtWorkspaceGroupHandleV1 eventSender, WlOutput output) { }
            protected virtual void OutputLeave(ExtWorkspaceGroupHandleV1 eventSender, WlOutput output) { }
            protected virtual void WorkspaceEnter(ExtWorkspaceGroupHandleV1 eventSender, ExtWorkspaceHandleV1 workspace) { }
            protected virtual void WorkspaceLeave(ExtWorkspaceGroupHandleV1 eventSender, ExtWorkspaceHandleV1 workspace) { }
            protected virtual void Removed(ExtWorkspaceGroupHandleV1 eventSender) { }

            /// <summary>
            /// Opcodes 0 to 5 follow the event order in the descriptor. Anything else is ignored.
            /// </summary>
            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                switch (arguments.Opcode)
                {
                    case 0:
                        // The uint is cast straight to the flags enum, so unnamed bits survive.
                        // For example, 0x3 arrives as CreateWorkspace plus an unnamed 0x2.
                        Capabilities((ExtWorkspaceGroupHandleV1)arguments.Sender, (GroupCapabilitiesEnum)arguments.GetUInt32(0));
                        break;
                    case 1:
                        // GetProxy resolves the object argument to the WlOutput proxy already
                        // known for that object.
                        OutputEnter((ExtWorkspaceGroupHandleV1)arguments.Sender, arguments.GetProxy<WlOutput>(0));
                        break;
                    case 2:
                        OutputLeave((ExtWorkspaceGroupHandleV1)arguments.Sender, arguments.GetProxy<WlOutput>(0));
                        break;
                    case 3:
                        // The workspace argument is resolved as an ExtWorkspaceHandleV1 proxy,
                        // matching the Object type in the descriptor.
                        WorkspaceEnter((ExtWorkspaceGroupHandleV1)arguments.Sender, arguments.GetProxy<ExtWorkspaceHandleV1>(0));
                        break;
                    case 4:
                        WorkspaceLeave((ExtWorkspaceGroupHandleV1)arguments.Sender, arguments.GetProxy<ExtWorkspaceHandleV1>(0));
                        break;
                    case 5:
                        Removed((ExtWorkspaceGroupHandleV1)arguments.Sender);
                        break;
                }
            }

            /// <summary>
            /// Each event is forwarded to an optional init-only delegate, and a missing delegate
            /// means the event is dropped.
            /// </summary>
            public sealed class Relay : Listener
            {
                public delegate void CapabilitiesDelegate(ExtWorkspaceGroupHandleV1 eventSender, GroupCapabilitiesEnum capabilities);
                public CapabilitiesDelegate? OnCapabilities { get; init; }
                protected override void Capabilities(ExtWorkspaceGroupHandleV1 eventSender, GroupCapabilitiesEnum capabilities) => OnCapabilities?.Invoke(eventSender, capabilities);
                public delegate void OutputEnterDelegate(ExtWorkspaceGroupHandleV1 eventSender, WlOutput output);
                public OutputEnterDelegate? OnOutputEnter { get; init; }
                protected override void OutputEnter(ExtWorkspaceGroupHandleV1 eventSender, WlOutput output) => OnOutputEnter?.Invoke(eventSender, output);
                public delegate void OutputLeaveDelegate(ExtWorkspaceGroupHandleV1 eventSender, WlOutput output);
                public OutputLeaveDelegate? OnOutputLeave { get; init; }
                protected override void OutputLeave(ExtWorkspaceGroupHandleV1 eventSender, WlOutput output) => OnOutputLeave?.Invoke(eventSender, output);
                public delegate void WorkspaceEnterDelegate(ExtWorkspaceGroupHandleV1 eventSender, ExtWorkspaceHandleV1 workspace);
                public WorkspaceEnterDelegate? OnWorkspaceEnter { get; init; }
                protected override void WorkspaceEnter(ExtWorkspaceGroupHandleV1 eventSender, ExtWorkspaceHandleV1 workspace) => OnWorkspaceEnter?.Invoke(eventSender, workspace);
                public delegate void WorkspaceLeaveDelegate(ExtWorkspaceGroupHandleV1 eventSender, ExtWorkspaceHandleV1 workspace);
                public WorkspaceLeaveDelegate? OnWorkspaceLeave { get; init; }
                protected override void WorkspaceLeave(ExtWorkspaceGroupHandleV1 eventSender, ExtWorkspaceHandleV1 workspace) => OnWorkspaceLeave?.Invoke(eventSender, workspace);
                public delegate void RemovedDelegate(ExtWorkspaceGroupHandleV1 eventSender);
                public RemovedDelegate? OnRemoved { get; init; }
                protected override void Removed(ExtWorkspaceGroupHandleV1 eventSender) => OnRemoved?.Invoke(eventSender);
            }
        }

        /// <summary>
        /// Sends request opcode 0 with the string as its single argument.
        /// </summary>
        public void CreateWorkspace(string workspace)
        {
            using var __outArgs = WaylandCallBuilder.Create(this, 0);
            __outArgs.Arg(workspace);
            __outArgs.Invoke();
        }

        /// <summary>
        /// Opcode 1 is the destroy request that the descriptor flags as a destructor.
        /// </summary>
        public void Destroy()
        {
            using var __outArgs = WaylandCallBuilder.Create(this, 1);
            __outArgs.Invoke();
        }

        /// <summary>
        /// Server-side resource for a group, sharing the client descriptor.
        /// </summary>
        public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider
        {
            internal Server(WlResourceCreationContext context) : base(context) { }

            public static new WlProxyTypeDescriptor ProxyType => ExtWorkspaceGroupHandleV1.ProxyType;

            /// <summary>
            /// The flags are cast back to uint for the wire, which is the reverse of the listener's
            /// cast.
            /// </summary>
            public void Capabilities(GroupCapabilitiesEnum capabilities)
            {
                using var __outArgs = WaylandCallBuilder.Create(this, 0);
                __outArgs.Arg((uint)capabilities);
                __outArgs.Invoke();
            }


            /// <summary>
            /// Takes the output's server resource rather than a client proxy, because this runs on
            /// the server side.
            /// </summary>
            public void OutputEnter(WlOutput.Server output)
            {
                using var __outArgs = WaylandCallBuilder.Create(this, 1);
                __outArgs.Arg(output);
                __outArgs.Invoke();
            }


            public void OutputLeave(WlOutput.Server output)
            {
                using var __outArgs = WaylandCallBuilder.Create(this, 2);
                __outArgs.Arg(output);
                __outArgs.Invoke();
            }


            /// <summary>
            /// Sends event 3 naming a workspace resource the client should already know.
            /// </summary>
            public void WorkspaceEnter(ExtWorkspaceHandleV1.Server workspace)
            {
                using var __outArgs = WaylandCallBuilder.Create(this, 3);
                __outArgs.Arg(workspace);
                __outArgs.Invoke();
            }


            public void WorkspaceLeave(ExtWorkspaceHandleV1.Server workspace)
            {
                using var __outArgs = WaylandCallBuilder.Create(this, 4);
                __outArgs.Arg(workspace);
                __outArgs.Invoke();
            }


            /// <summary>
            /// Event opcode 5, carrying no arguments.
            /// </summary>
            public void Removed()
            {
                using var __outArgs = WaylandCallBuilder.Create(this, 5);
                __outArgs.Invoke();
            }
        }

        /// <summary>
        /// Receives the group's requests on the server, and both handlers must be implemented.
        /// </summary>
        public abstract class ServerListener : IWlEventsListener
        {
            protected abstract void CreateWorkspace(Server resource, string workspace);
            protected abstract void Destroy(Server resource);

            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                switch (arguments.Opcode)
                {
                    case 0:
                        // Argument 0 is the string sent by CreateWorkspace on the client.
                        CreateWorkspace((Server)arguments.Sender, arguments.GetString(0));
                        break;
                    case 1:
                        Destroy((Server)arguments.Sender);
                        break;
                }
            }
        }
    }

    #endregion
}
