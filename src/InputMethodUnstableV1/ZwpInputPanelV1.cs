/*
 * Bindings for an interface with one request and no events. A client calls GetInputPanelSurface to
 * make a new panel surface object for a surface, and on the server a ServerListener subclass
 * receives that request. The argument order, new id first and then the surface, is shared by the
 * ProxyType description, the client call and the server's dispatch indexes, so all three must
 * change together.
 */
using NWayland.Interop;
using NWayland.Server;

namespace NWayland.Protocols.InputMethodUnstableV1
{
	/// <summary>
	/// Standard Wayland object.
	/// </summary>
	public sealed class ZwpInputPanelV1 : WlProxy, IWlProxyTypeDescriptorProvider
	{
		/// <summary>
		/// Listener for events.
		/// </summary>
		public abstract class Listener : IWlEventsListener
		{
			/// <summary>
			/// Empty because the interface declares no events.
			/// </summary>
			void IWlEventsListener.DispatchEvent(WlEventArgs arguments) { }

			protected Listener() { }

			public sealed class Relay : Listener { public Relay() { } }
		}

		public static ZwpInputPanelV1 Bind(Wayland.WlRegistry registry, uint name, uint version, Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null) =>
			registry.Bind<ZwpInputPanelV1>(name, version, eventsListener, dispatchOnQueue);

		public ZwpInputPanelSurfaceV1 GetInputPanelSurface(Wayland.WlSurface surface, ZwpInputPanelSurfaceV1.Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null)
		{
			// Opcode 0 is the only request; the new id goes before the surface to match the
			// descriptor.
			using var call = WaylandCallBuilder.Create(this, 0);
			call.ArgNewId();
			call.Arg(surface);
			// Creates the panel surface proxy, attaching the optional listener and queue.
			return call.InvokeNewId<ZwpInputPanelSurfaceV1>(eventsListener, dispatchOnQueue);
		}

		private ZwpInputPanelV1(WlProxyCreationContext context) : base(context) { }

		public static ZwpInputPanelV1 Import(Wayland.WlDisplay display, IWlTargetQueue? queue, nint handle, bool ownsHandle, IWlEventsListener listener) =>
			(ZwpInputPanelV1)WlProxy.Import(
				ProxyType,
				display,
				queue,
				handle,
				ownsHandle,
				listener);

		public static WlProxyTypeDescriptor ProxyType { get; } = new WlProxyTypeDescriptor(
			WlInterfaceDescription
				.Create("zwp_input_panel_v1", 1)
				.AddMethod(
					WlMessageDescription.Create("get_input_panel_surface")
						.Add(WlMessageArgumentDescription.NewId(ZwpInputPanelSurfaceV1.ProxyType))
						.Add(WlMessageArgumentDescription.Object(Wayland.WlSurface.ProxyType))
						.Build())
				.Build(),
			typeof(ZwpInputPanelV1),
			static (ctx) => new ZwpInputPanelV1(ctx),
			false,
			typeof(Server),
			static (ctx) => new Server(ctx)
		);

		/// <summary>
		/// Has no send methods because there are no events.
		/// </summary>
		public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider
		{
			public static new WlProxyTypeDescriptor ProxyType => ZwpInputPanelV1.ProxyType;

			internal Server(WlResourceCreationContext context) : base(context) { }
		}

		public abstract class ServerListener : IWlEventsListener
		{
			/// <summary>
			/// Abstract, so every server listener must handle this request.
			/// </summary>
			protected abstract void GetInputPanelSurface(ZwpInputPanelV1.Server resource, NewId<ZwpInputPanelSurfaceV1.Server, ZwpInputPanelSurfaceV1.ServerListener> id, Wayland.WlSurface.Server surface);

			void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
			{
				switch (arguments.Opcode)
				{
					case 0:
						// Index 0 is the new id and index 1 the surface; other opcodes are
						// ignored.
						GetInputPanelSurface((ZwpInputPanelV1.Server)arguments.Sender, arguments.GetServerNewId<ZwpInputPanelSurfaceV1.Server, ZwpInputPanelSurfaceV1.ServerListener>(0), arguments.GetServerResource<Wayland.WlSurface.Server>(1));
						break;
				}
			}

			protected ServerListener() { }
		}
	}
}
