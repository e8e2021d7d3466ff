using NWayland.Interop;
using NWayland.Protocols.Wayland;
using NWayland.Server;

namespace NWayland.Protocols.XdgActivationV1;

/// <summary>
/// interface for activating surfaces
///
/// A global interface used for getting surfaces to activate.
///
/// </summary>
public sealed class XdgActivationV1 : WlProxy
	, IWlProxyTypeDescriptorProvider
{
	/// <summary>
	/// interface for activating surfaces
	///
	/// Creates a new <see cref="XdgActivationV1"/>
	/// using the specified <paramref name="registry"/>.
	/// </summary>
	public static XdgActivationV1 Bind(WlRegistry registry, uint name, uint version, XdgActivationV1.Listener? eventsListener = default, IWlTargetQueue? dispatchOnQueue = default)
	{
		return registry.Bind<XdgActivationV1>(name, version, eventsListener, dispatchOnQueue);
	}

	/// <summary>
	/// Describes the interface details used to marshal this object.
	/// </summary>
	public static WlProxyTypeDescriptor ProxyType { get; } = new(
		WlInterfaceDescription.Create("xdg_activation_v1", 1)
			.AddMethod(WlMessageDescription.Create("destroy")
				.IsDestructor()
				.Build())
			.AddMethod(WlMessageDescription.Create("get_activation_token")
				.Add(WlMessageArgumentDescription.NewId(XdgActivationTokenV1.ProxyType))
				.Build())
			.AddMethod(WlMessageDescription.Create("activate")
				.Add(WlMessageArgumentDescription.String)
				.Add(WlMessageArgumentDescription.Object(WlSurface.ProxyType))
				.Build())
			.Build(),
		typeof(XdgActivationV1),
		ctx => new XdgActivationV1(ctx),
		false,
		typeof(Server),
		ctx => new XdgActivationV1.Server(ctx)
	);

	/// <summary>
	/// Release the resource of this object.
	/// </summary>
	public void Destroy()
	{
		// Opcode 0 is "destroy", the first method declared in ProxyType.
		using var builder = WaylandCallBuilder.Create(this, 0);
		builder.Invoke();
	}

	/// <summary>
	/// get an activation token
	///
	/// Creates an xdg_activation_token_v1 object that will provide
	/// the initiating client with a unique token for this activation. This token
	/// should be offered to the clients to be activated.
	///
	/// </summary>
	public XdgActivationTokenV1 GetActivationToken(XdgActivationTokenV1.Listener? eventsListener = default, IWlTargetQueue? dispatchOnQueue = default)
	{
		// Opcode 1 is "get_activation_token"; its only argument is the new id.
		using var builder = WaylandCallBuilder.Create(this, 1);
		builder.ArgNewId();
		// The listener passed here receives the token object's "done" event, which delivers the
		// token string.
		return builder.InvokeNewId<XdgActivationTokenV1>(eventsListener, dispatchOnQueue);
	}

	/// <summary>
	/// notify token consumed
	///
	/// Notify the compositor that the given activation token (passed by an
	/// untrusted surface) has been consumed by its associated surface, which has
	/// now activated itself.
	///
	/// The compositor can use the presence of a valid token to change the
	/// appearance of the target surface. If the token is invalid, then the
	/// compositor can decide to not alter the appearance of the target surface.
	///
	/// If another surface receives an activation token before the currently
	/// activated surface, the compositor should only change the appearance of
	/// the surface that receives the valid token last.
	///
	/// </summary>
	public void Activate(string token, WlSurface surface)
	{
		// Opcode 2 is "activate"; the token string goes before the surface, as declared.
		using var builder = WaylandCallBuilder.Create(this, 2);
		builder.Arg(token);
		builder.Arg(surface);
		builder.Invoke();
	}

	/// <summary>
	/// Private; instances are built only by the ProxyType factory.
	/// </summary>
	private XdgActivationV1(WlProxyCreationContext context)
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
	public static new XdgActivationV1 Import(WlDisplay display, IWlTargetQueue? queue, nint handle, bool ownsHandle, IWlEventsListener? listener)
	{
		return (XdgActivationV1)WlProxy.Import(ProxyType, display, queue, handle, ownsHandle, listener);
	}

	/// <summary>
	/// Specifies the callback functions for the events this interface
	/// may receive from the Wayland compositor.
	/// </summary>
	public abstract class Listener : IWlEventsListener
	{
		/// <summary>
		/// xdg_activation_v1 declares no events.
		/// </summary>
		void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
		{}

		/// <summary>
		/// Relays the events from the listener to the delegates
		/// for ease of use.
		/// </summary>
		public sealed class Relay : Listener
		{}
	}

	/// <summary>
	/// Reference implementation for a resource of <see cref="XdgActivationV1"/>
	/// </summary>
	public sealed class Server : WlResource
		, IWlProxyTypeDescriptorProvider
	{

		/// <summary>
		/// Describes the interface details used to marshal this resource.
		/// </summary>
		public static new WlProxyTypeDescriptor ProxyType => XdgActivationV1.ProxyType;



		internal Server(WlResourceCreationContext context) : base(context)
		{}
	}

	/// <summary>
	/// Specifies the callback functions for the events this interface
	/// may receive for a resource.
	/// </summary>
	public abstract class ServerListener : IWlEventsListener
	{
		protected abstract void Destroy(XdgActivationV1.Server resource);

		protected abstract void GetActivationToken(XdgActivationV1.Server resource, NewId<XdgActivationTokenV1.Server, XdgActivationTokenV1.ServerListener> id);

		protected abstract void Activate(XdgActivationV1.Server resource, string token, WlSurface.Server surface);

		void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
		{
			// Opcodes follow ProxyType: 0 destroy, 1 get_activation_token, 2 activate; unknown
			// values are ignored.
			switch (arguments.Opcode)
			{
				case 0:
				{
					Destroy((XdgActivationV1.Server)arguments.Sender);
					break;
				}
				case 1:
				{
					GetActivationToken((XdgActivationV1.Server)arguments.Sender, arguments.GetServerNewId<XdgActivationTokenV1.Server, XdgActivationTokenV1.ServerListener>(0));
					break;
				}
				case 2:
				{
					// Argument 0 is the token string and argument 1 is the target surface.
					Activate((XdgActivationV1.Server)arguments.Sender, arguments.GetString(0), arguments.GetServerResource<WlSurface.Server>(1));
					break;
				}
			}
		}
	}
}
