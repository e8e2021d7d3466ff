/*
 * Client and server bindings for an interface with two events and no requests. A client binds or
 * imports a proxy and receives the events through a Listener, while the server's Server resource
 * sends them. Activate creates a new context object, and Deactivate names an existing one. The
 * opcodes used for sending (in Server) and for dispatching (in the Listener) are the events'
 * positions in ProxyType, so the descriptor, the switch and the WaylandCallBuilder opcodes must
 * keep the same order.
 */
using NWayland.Interop;
using NWayland.Server;

namespace NWayland.Protocols.InputMethodUnstableV1
{
	/// <summary>
	/// Standard Wayland object.
	/// </summary>
	public sealed class ZwpInputMethodV1 : WlProxy, IWlProxyTypeDescriptorProvider
	{
		/// <summary>
		/// Listener for events.
		/// </summary>
		public abstract class Listener : IWlEventsListener
		{
			protected virtual void Activate(ZwpInputMethodV1 eventSender, NewId<ZwpInputMethodContextV1, ZwpInputMethodContextV1.Listener> id) { }

			protected virtual void Deactivate(ZwpInputMethodV1 eventSender, ZwpInputMethodContextV1 context) { }

			void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
			{
				// Opcodes with no matching case are ignored; 0 and 1 follow the order of the
				// AddEvent calls in ProxyType.
				switch (arguments.Opcode)
				{
					case 0:
						// Index 0 is the event's only argument, the new context id, typed with its
						// listener class so the receiver can attach one.
						Activate((ZwpInputMethodV1)arguments.Sender, arguments.GetNewId<ZwpInputMethodContextV1, ZwpInputMethodContextV1.Listener>(0));
						break;
					case 1:
						Deactivate((ZwpInputMethodV1)arguments.Sender, arguments.GetProxy<ZwpInputMethodContextV1>(0));
						break;
				}
			}

			protected Listener() { }

			public sealed class Relay : Listener
			{
				public delegate void ActivateDelegate(ZwpInputMethodV1 eventSender, NewId<ZwpInputMethodContextV1, ZwpInputMethodContextV1.Listener> id);

				public ActivateDelegate OnActivate { get; init; }

				/// <summary>
				/// With no delegate set, the event is silently dropped.
				/// </summary>
				protected override void Activate(ZwpInputMethodV1 eventSender, NewId<ZwpInputMethodContextV1, ZwpInputMethodContextV1.Listener> id) => OnActivate?.Invoke(eventSender, id);

				public delegate void DeactivateDelegate(ZwpInputMethodV1 eventSender, ZwpInputMethodContextV1 context);

				public DeactivateDelegate OnDeactivate { get; init; }

				protected override void Deactivate(ZwpInputMethodV1 eventSender, ZwpInputMethodContextV1 context) => OnDeactivate?.Invoke(eventSender, context);

				public Relay() { }
			}
		}

		public static ZwpInputMethodV1 Bind(Wayland.WlRegistry registry, uint name, uint version, Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null) =>
			registry.Bind<ZwpInputMethodV1>(name, version, eventsListener, dispatchOnQueue);

		private ZwpInputMethodV1(WlProxyCreationContext context) : base(context) { }

		public static ZwpInputMethodV1 Import(Wayland.WlDisplay display, IWlTargetQueue? queue, nint handle, bool ownsHandle, IWlEventsListener listener) =>
			(ZwpInputMethodV1)WlProxy.Import(
				ProxyType,
				display,
				queue,
				handle,
				ownsHandle,
				listener);

		/// <summary>
		/// Holds the interface name, version 1 and the events in order. The factories let the
		/// runtime construct a client proxy or a server resource, so the constructors can stay
		/// private or internal.
		/// </summary>
		public static WlProxyTypeDescriptor ProxyType { get; } = new WlProxyTypeDescriptor(
			WlInterfaceDescription
				.Create("zwp_input_method_v1", 1)
				.AddEvent(
					WlMessageDescription.Create("activate")
						.Add(WlMessageArgumentDescription.NewId(ZwpInputMethodContextV1.ProxyType))
						.Build())
				.AddEvent(
					WlMessageDescription.Create("deactivate")
						.Add(WlMessageArgumentDescription.Object(ZwpInputMethodContextV1.ProxyType))
						.Build())
				.Build(),
			typeof(ZwpInputMethodV1),
			static (ctx) => new ZwpInputMethodV1(ctx),
			false,
			typeof(Server),
			static (ctx) => new Server(ctx)
		);

		public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider
		{
			public static new WlProxyTypeDescriptor ProxyType => ZwpInputMethodV1.ProxyType;

			internal Server(WlResourceCreationContext context) : base(context) { }

			public ZwpInputMethodContextV1.Server Activate(ZwpInputMethodContextV1.ServerListener? requestsListener = null)
			{
				// Opcode 0 is the activate event. The new id slot is added first, and InvokeNewId
				// creates the context resource with requestsListener attached for its requests.
				using var call = WaylandCallBuilder.Create(this, 0);
				call.ArgNewId();
				return call.InvokeNewId<ZwpInputMethodContextV1.Server>(requestsListener);
			}

			public void Deactivate(ZwpInputMethodContextV1.Server context)
			{
				// Opcode 1 is the deactivate event, carrying an existing context resource.
				using var call = WaylandCallBuilder.Create(this, 1);
				call.Arg(context);
				call.Invoke();
			}
		}

		public abstract class ServerListener : IWlEventsListener
		{
			/// <summary>
			/// Empty because the interface declares no requests, so the server has nothing to
			/// dispatch.
			/// </summary>
			void IWlEventsListener.DispatchEvent(WlEventArgs arguments) { }

			protected ServerListener() { }
		}
	}
}
