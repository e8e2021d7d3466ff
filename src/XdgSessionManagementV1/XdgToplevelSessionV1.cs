using NWayland.Interop;
using NWayland.Protocols.Wayland;
using NWayland.Server;

namespace NWayland.Protocols.XdgSessionManagementV1;

/// <summary>
/// A metadata object for restoring a toplevel
///
/// </summary>
public sealed class XdgToplevelSessionV1 : WlProxy
	, IWlProxyTypeDescriptorProvider
{
	/// <summary>
	/// A metadata object for restoring a toplevel
	///
	/// Creates a new <see cref="XdgToplevelSessionV1"/>
	/// using the specified <paramref name="registry"/>.
	/// </summary>
	public static XdgToplevelSessionV1 Bind(WlRegistry registry, uint name, uint version, XdgToplevelSessionV1.Listener? eventsListener = default, IWlTargetQueue? dispatchOnQueue = default)
	{
		return registry.Bind<XdgToplevelSessionV1>(name, version, eventsListener, dispatchOnQueue);
	}

	/// <summary>
	/// Describes the interface details used to marshal this object.
	/// </summary>
	public static WlProxyTypeDescriptor ProxyType { get; } = new(
		WlInterfaceDescription.Create("xdg_toplevel_session_v1", 1)
			.AddMethod(WlMessageDescription.Create("destroy")
				.IsDestructor()
				.Build())
			.AddMethod(WlMessageDescription.Create("rename")
				.Add(WlMessageArgumentDescription.String)
				.Build())
			.AddEvent(WlMessageDescription.Create("restored")
				.Build())
			.Build(),
		typeof(XdgToplevelSessionV1),
		ctx => new XdgToplevelSessionV1(ctx),
		false,
		typeof(Server),
		ctx => new XdgToplevelSessionV1.Server(ctx)
	);

	/// <summary>
	/// Release the resource of this object.
	/// </summary>
	public void Destroy()
	{
		// Opcode 0 is the position of "destroy" in the method list of ProxyType; request opcodes
		// here must match that declaration order.
		using var builder = WaylandCallBuilder.Create(this, 0);
		builder.Invoke();
	}

	/// <summary>
	/// rename the session token
	///
	/// Asks the compositor to rename the session token. Compositor is expected to
	/// reply with a matching `restored` event, or fail with a `protocol_error`.
	///
	/// This request must be called off of the `restore` event handler.
	///
	/// </summary>
	/// <param name="name">new session name</param>
	public void Rename(string name)
	{
		// Opcode 1 matches "rename", the second method declared in ProxyType, which carries one
		// string argument.
		using var builder = WaylandCallBuilder.Create(this, 1);
		// The single string argument must line up with the one String argument declared for
		// "rename".
		builder.Arg(name);
		builder.Invoke();
	}

	/// <summary>
	/// Private so instances are only made through the factory in ProxyType, via Bind, Import or the
	/// library.
	/// </summary>
	private XdgToplevelSessionV1(WlProxyCreationContext context)
	: base(context)
	{}

	/// <summary>
	/// Imports the specified proxy or pointer into a proxy.
	/// </summary>
	/// <param name="display">The connection the handle belongs to.</param>
	/// <param name="queue">The queue for polling events.</param>
	/// <param name="handle">The wayland proxy object this instance represents.</param>
	/// <param name="ownsHandle">
	/// Whether this instance owns the <paramref name="handle"/> or not.
	/// </param>
	/// <param name="listener">
	/// The events listener which receives notifications whenever an
	/// event triggers from the compositor.
	/// </param>
	public static new XdgToplevelSessionV1 Import(WlDisplay display, IWlTargetQueue? queue, nint handle, bool ownsHandle, IWlEventsListener? listener)
	{
		// The cast holds because ProxyType's factory always builds an XdgToplevelSessionV1 for
		// this descriptor.
		return (XdgToplevelSessionV1)WlProxy.Import(ProxyType, display, queue, handle, ownsHandle, listener);
	}

	/// <summary>
	/// Specifies the callback functions for the events this interface
	/// may receive from the Wayland compositor.
	/// </summary>
	public abstract class Listener : IWlEventsListener
	{
		protected virtual void Restored(XdgToplevelSessionV1 eventSender)
		{}

		void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
		{
			// Event opcode 0 is "restored", the only event declared; other opcodes are ignored.
			if (arguments.Opcode == 0)
			{
				Restored((XdgToplevelSessionV1)arguments.Sender);
			}
		}

		/// <summary>
		/// Relays the events from the listener to the delegates
		/// for ease of use.
		/// </summary>
		public sealed class Relay : Listener
		{
			public RestoredDelegate? OnRestored  { get; init; }

			protected override void Restored(XdgToplevelSessionV1 eventSender)
			{
				// With no delegate set, the event is dropped silently.
				OnRestored?.Invoke(eventSender);
			}

			public delegate void RestoredDelegate(XdgToplevelSessionV1 eventSender);
		}
	}

	/// <summary>
	/// Reference implementation for a resource of <see cref="XdgToplevelSessionV1"/>
	/// </summary>
	public sealed class Server : WlResource
		, IWlProxyTypeDescriptorProvider
	{

		/// <summary>
		/// Describes the interface details used to marshal this resource.
		/// </summary>
		public static new WlProxyTypeDescriptor ProxyType => XdgToplevelSessionV1.ProxyType;



		internal Server(WlResourceCreationContext context) : base(context)
		{}

		public void Restored()
		{
			// Opcode 0 is the "restored" event, the first event in ProxyType; event and request
			// opcodes are numbered separately.
			using var builder = WaylandCallBuilder.Create(this, 0);
			builder.Invoke();
		}
	}

	/// <summary>
	/// Specifies the callback functions for the events this interface
	/// may receive for a resource.
	/// </summary>
	public abstract class ServerListener : IWlEventsListener
	{
		protected abstract void Destroy(XdgToplevelSessionV1.Server resource);

		protected abstract void Rename(XdgToplevelSessionV1.Server resource, string name);

		void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
		{
			switch (arguments.Opcode)
			{
				// Request opcodes follow ProxyType: 0 is "destroy" and 1 is "rename"; unknown
				// opcodes fall through with no call.
				case 0:
				{
					Destroy((XdgToplevelSessionV1.Server)arguments.Sender);
					break;
				}
				case 1:
				{
					// Argument index 0 is the string of "rename", read in declaration order.
					Rename((XdgToplevelSessionV1.Server)arguments.Sender, arguments.GetString(0));
					break;
				}
			}
		}
	}
}
