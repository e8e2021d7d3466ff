using NWayland.Interop;
using NWayland.Protocols.Wayland;
using NWayland.Server;

namespace NWayland.Protocols.XdgActivationV1;

/// <summary>
/// An exported object
///
/// An interface for sharing a token.
///
/// </summary>
public sealed class XdgActivationTokenV1 : WlProxy
	, IWlProxyTypeDescriptorProvider
{
	/// <summary>
	/// An exported object
	///
	/// Creates a new <see cref="XdgActivationTokenV1"/>
	/// using the specified <paramref name="registry"/>.
	/// </summary>
	public static XdgActivationTokenV1 Bind(WlRegistry registry, uint name, uint version, XdgActivationTokenV1.Listener? eventsListener = default, IWlTargetQueue? dispatchOnQueue = default)
	{
		return registry.Bind<XdgActivationTokenV1>(name, version, eventsListener, dispatchOnQueue);
	}

	/// <summary>
	/// Describes the interface details used to marshal this object.
	/// </summary>
	public static WlProxyTypeDescriptor ProxyType { get; } = new(
		WlInterfaceDescription.Create("xdg_activation_token_v1", 1)
			.AddMethod(WlMessageDescription.Create("set_serial")
				.Add(WlMessageArgumentDescription.UInt32)
				.Add(WlMessageArgumentDescription.Object(WlSeat.ProxyType))
				.Build())
			.AddMethod(WlMessageDescription.Create("set_app_id")
				.Add(WlMessageArgumentDescription.String)
				.Build())
			.AddMethod(WlMessageDescription.Create("set_surface")
				.Add(WlMessageArgumentDescription.Object(WlSurface.ProxyType))
				.Build())
			.AddMethod(WlMessageDescription.Create("commit")
				.Build())
			.AddMethod(WlMessageDescription.Create("destroy")
				.IsDestructor()
				.Build())
			.AddEvent(WlMessageDescription.Create("done")
				.Add(WlMessageArgumentDescription.String)
				.Build())
			.AddError(0, "already_used", "The token has already been used previously")
			.Build(),
		typeof(XdgActivationTokenV1),
		ctx => new XdgActivationTokenV1(ctx),
		false,
		typeof(Server),
		ctx => new XdgActivationTokenV1.Server(ctx)
	);

	/// <summary>
	/// specifies the seat and serial of the event that triggered the
	/// activation request
	///
	/// This request sets the serial of the event that triggered the creation of
	/// the activation token. The compositor MAY use this information to determine
	/// if the request was triggered by a user interaction.
	///
	/// </summary>
	public void SetSerial(uint serial, WlSeat seat)
	{
		// Opcode 0 is "set_serial". On this interface "destroy" is opcode 4, not 0, because it is
		// declared last.
		using var builder = WaylandCallBuilder.Create(this, 0);
		// The serial goes first, then the seat, matching the UInt32-then-Object order in
		// ProxyType.
		builder.Arg(serial);
		builder.Arg(seat);
		builder.Invoke();
	}

	/// <summary>
	/// specifies the application ID of the client to be activated
	///
	/// Provide an identifier of the .desktop file corresponding to the application
	/// that will be activated with this xdg_activation_token_v1.
	///
	/// The application ID must be set if the activation token is to be sent to a
	/// different application. Compositors MUST ignore the application id if it has
	/// not been provided by the same client that initialized the activation
	/// process.
	///
	/// </summary>
	public void SetAppId(string appId)
	{
		// Opcode 1 is "set_app_id", which takes one string.
		using var builder = WaylandCallBuilder.Create(this, 1);
		builder.Arg(appId);
		builder.Invoke();
	}

	/// <summary>
	/// specifies the surface that provided the activation request
	///
	/// Provide a surface that is related to this activation process.
	///
	/// Compositors MAY use this surface to replace the token with another one if it
	/// has a different value for the "xdg-activation-token" property.
	///
	/// </summary>
	public void SetSurface(WlSurface surface)
	{
		// Opcode 2 is "set_surface", which takes one surface object.
		using var builder = WaylandCallBuilder.Create(this, 2);
		builder.Arg(surface);
		builder.Invoke();
	}

	/// <summary>
	/// request an activation token based on the data associated with this object
	///
	/// Requests an activation token to be created using all the information set
	/// with prior calls to the other methods of this interface.
	///
	/// </summary>
	public void Commit()
	{
		// Opcode 3 is "commit"; the setter requests sent before it supply the data the token is
		// made from.
		using var builder = WaylandCallBuilder.Create(this, 3);
		builder.Invoke();
	}

	/// <summary>
	/// destroy this xdg_activation_v1_token
	///
	/// Destroys the xdg_activation_v1_token object.
	///
	/// Can be called at any time before receiving the done event.
	/// </summary>
	public void Destroy()
	{
		// Opcode 4 is "destroy", declared last in ProxyType, so it does not use the usual 0.
		using var builder = WaylandCallBuilder.Create(this, 4);
		builder.Invoke();
	}

	/// <summary>
	/// Private; instances are built only by the ProxyType factory.
	/// </summary>
	private XdgActivationTokenV1(WlProxyCreationContext context)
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
	public static new XdgActivationTokenV1 Import(WlDisplay display, IWlTargetQueue? queue, nint handle, bool ownsHandle, IWlEventsListener? listener)
	{
		// The cast holds because this descriptor's factory always builds an XdgActivationTokenV1.
		return (XdgActivationTokenV1)WlProxy.Import(ProxyType, display, queue, handle, ownsHandle, listener);
	}

	/// <summary>
	/// Specifies the callback functions for the events this interface
	/// may receive from the Wayland compositor.
	/// </summary>
	public abstract class Listener : IWlEventsListener
	{
		protected virtual void Done(XdgActivationTokenV1 eventSender, string token)
		{}

		void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
		{
			// Event opcode 0 is "done", the only event declared; its argument 0 is the token
			// string.
			if (arguments.Opcode == 0)
			{
				Done((XdgActivationTokenV1)arguments.Sender, arguments.GetString(0));
			}
		}

		/// <summary>
		/// Relays the events from the listener to the delegates
		/// for ease of use.
		/// </summary>
		public sealed class Relay : Listener
		{
			public DoneDelegate? OnDone  { get; init; }

			protected override void Done(XdgActivationTokenV1 eventSender, string token)
			{
				// With no delegate set, the token is dropped silently.
				OnDone?.Invoke(eventSender, token);
			}

			public delegate void DoneDelegate(XdgActivationTokenV1 eventSender, string token);
		}
	}

	/// <summary>
	/// Reference implementation for a resource of <see cref="XdgActivationTokenV1"/>
	/// </summary>
	public sealed class Server : WlResource
		, IWlProxyTypeDescriptorProvider
	{

		/// <summary>
		/// Describes the interface details used to marshal this resource.
		/// </summary>
		public static new WlProxyTypeDescriptor ProxyType => XdgActivationTokenV1.ProxyType;


		internal Server(WlResourceCreationContext context) : base(context)
		{}

		/// <summary>
		/// Sends the typed error as its numeric wire code; AlreadyUsed is 0.
		/// </summary>
		public void PostError(ErrorEnum code, string? message = default)
		{
			PostError((uint)code, message);
		}

		/// <summary>
		/// the exported token for this token object
		///
		/// This event provides the activation token the client requested in
		/// the corresponding xdg_activation_v1 object. Side effects, like
		/// the clients focus getting transferred, won't take place until
		/// the client actively uses this token in one of their surfaces.
		///
		/// </summary>
		public void Done(string token)
		{
			// Event opcode 0 is "done", which carries the token string as its only argument.
			using var builder = WaylandCallBuilder.Create(this, 0);
			builder.Arg(token);
			builder.Invoke();
		}
	}

	/// <summary>
	/// Specifies the callback functions for the events this interface
	/// may receive for a resource.
	/// </summary>
	public abstract class ServerListener : IWlEventsListener
	{
		protected abstract void SetSerial(XdgActivationTokenV1.Server resource, uint serial, WlSeat.Server seat);

		protected abstract void SetAppId(XdgActivationTokenV1.Server resource, string appId);

		protected abstract void SetSurface(XdgActivationTokenV1.Server resource, WlSurface.Server surface);

		protected abstract void Commit(XdgActivationTokenV1.Server resource);

		protected abstract void Destroy(XdgActivationTokenV1.Server resource);

		void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
		{
			// Opcodes 0 to 4 map to set_serial, set_app_id, set_surface, commit and destroy in
			// declaration order.
			switch (arguments.Opcode)
			{
				case 0:
				{
					// Argument 0 is the uint serial and argument 1 is the seat, in declaration
					// order.
					SetSerial((XdgActivationTokenV1.Server)arguments.Sender, arguments.GetUInt32(0), arguments.GetServerResource<WlSeat.Server>(1));
					break;
				}
				case 1:
				{
					SetAppId((XdgActivationTokenV1.Server)arguments.Sender, arguments.GetString(0));
					break;
				}
				case 2:
				{
					SetSurface((XdgActivationTokenV1.Server)arguments.Sender, arguments.GetServerResource<WlSurface.Server>(0));
					break;
				}
				case 3:
				{
					Commit((XdgActivationTokenV1.Server)arguments.Sender);
					break;
				}
				case 4:
				{
					Destroy((XdgActivationTokenV1.Server)arguments.Sender);
					break;
				}
			}
		}
	}

	/// <summary>
	/// error values for NWayland.Protocols.XdgActivationV1.XdgActivationTokenV1.Server.PostError(NWayland.Protocols.XdgActivationV1.XdgActivationTokenV1.ErrorEnum, string?)
	///
	/// These errors can be emitted in response to xdg_toplevel_activation_v1
	/// requests.
	///
	/// </summary>
	public enum ErrorEnum : int
	{
		/// <summary>
		/// Must equal the code given to AddError for "already_used" in ProxyType.
		/// </summary>
		AlreadyUsed = 0,
	}
}
