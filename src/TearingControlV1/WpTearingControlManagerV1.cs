using NWayland.Interop;
using NWayland.Protocols.Wayland;
using NWayland.Server;

namespace NWayland.Protocols.TearingControlV1;

/// <summary>
/// control presentation tearing
///
/// Global interface to expose surface tearing controls.
///
/// </summary>
public sealed class WpTearingControlManagerV1 : WlProxy
	, IWlProxyTypeDescriptorProvider
{
	/// <summary>
	/// control presentation tearing
	///
	/// Creates a new <see cref="WpTearingControlManagerV1"/>
	/// using the specified <paramref name="registry"/>.
	/// </summary>
	public static WpTearingControlManagerV1 Bind(WlRegistry registry, uint name, uint version, WpTearingControlManagerV1.Listener? eventsListener = default, IWlTargetQueue? dispatchOnQueue = default)
	{
		return registry.Bind<WpTearingControlManagerV1>(name, version, eventsListener, dispatchOnQueue);
	}

	/// <summary>
	/// Describes the interface details used to marshal this object.
	/// </summary>
	public static WlProxyTypeDescriptor ProxyType { get; } = new(
		WlInterfaceDescription.Create("wp_tearing_control_manager_v1", 1)
			.AddMethod(WlMessageDescription.Create("destroy")
				.IsDestructor()
				.Build())
			.AddMethod(WlMessageDescription.Create("get_tearing_control")
				.Add(WlMessageArgumentDescription.NewId(WpTearingControlV1.ProxyType))
				.Add(WlMessageArgumentDescription.Object(WlSurface.ProxyType))
				.Build())
			.AddError(0, "tearing_control_exists", "the surface already has a tearing object associated")
			.Build(),
		typeof(WpTearingControlManagerV1),
		ctx => new WpTearingControlManagerV1(ctx),
		false,
		typeof(Server),
		ctx => new WpTearingControlManagerV1.Server(ctx)
	);

	/// <summary>
	/// destroy the wp_tearing_control_manager object
	///
	/// Destroy the wp_tearing_control_manager object. Objects created from this
	/// object are unaffected and should be destroyed separately.
	///
	/// </summary>
	public void Destroy()
	{
		// Opcode 0 is "destroy"; per the summary, tearing-control objects made from this manager
		// are not destroyed with it.
		using var builder = WaylandCallBuilder.Create(this, 0);
		builder.Invoke();
	}

	/// <summary>
	/// extend surface interface for tearing control
	///
	///
	/// </summary>
	public WpTearingControlV1 GetTearingControl(WlSurface surface, WpTearingControlV1.Listener? eventsListener = default, IWlTargetQueue? dispatchOnQueue = default)
	{
		// Opcode 1 is "get_tearing_control"; its arguments go new id first, then the surface.
		using var builder = WaylandCallBuilder.Create(this, 1);
		builder.ArgNewId();
		builder.Arg(surface);
		// The new WpTearingControlV1 gets its own listener and queue.
		return builder.InvokeNewId<WpTearingControlV1>(eventsListener, dispatchOnQueue);
	}

	/// <summary>
	/// Private; instances are built only by the ProxyType factory.
	/// </summary>
	private WpTearingControlManagerV1(WlProxyCreationContext context)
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
	public static new WpTearingControlManagerV1 Import(WlDisplay display, IWlTargetQueue? queue, nint handle, bool ownsHandle, IWlEventsListener? listener)
	{
		return (WpTearingControlManagerV1)WlProxy.Import(ProxyType, display, queue, handle, ownsHandle, listener);
	}

	/// <summary>
	/// Specifies the callback functions for the events this interface
	/// may receive from the Wayland compositor.
	/// </summary>
	public abstract class Listener : IWlEventsListener
	{
		/// <summary>
		/// wp_tearing_control_manager_v1 declares no events.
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
	/// Reference implementation for a resource of <see cref="WpTearingControlManagerV1"/>
	/// </summary>
	public sealed class Server : WlResource
		, IWlProxyTypeDescriptorProvider
	{

		/// <summary>
		/// Describes the interface details used to marshal this resource.
		/// </summary>
		public static new WlProxyTypeDescriptor ProxyType => WpTearingControlManagerV1.ProxyType;


		/// <summary>
		/// Sends the typed error as its numeric wire code; TearingControlExists is 0.
		/// </summary>
		public void PostError(ErrorEnum code, string? message = default)
		{
			PostError((uint)code, message);
		}


		internal Server(WlResourceCreationContext context) : base(context)
		{}
	}

	/// <summary>
	/// Specifies the callback functions for the events this interface
	/// may receive for a resource.
	/// </summary>
	public abstract class ServerListener : IWlEventsListener
	{
		protected abstract void Destroy(WpTearingControlManagerV1.Server resource);

		protected abstract void GetTearingControl(WpTearingControlManagerV1.Server resource, NewId<WpTearingControlV1.Server, WpTearingControlV1.ServerListener> id, WlSurface.Server surface);

		void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
		{
			switch (arguments.Opcode)
			{
				case 0:
				{
					Destroy((WpTearingControlManagerV1.Server)arguments.Sender);
					break;
				}
				case 1:
				{
					// Argument 0 is the new tearing-control id and argument 1 is the target
					// surface.
					GetTearingControl((WpTearingControlManagerV1.Server)arguments.Sender, arguments.GetServerNewId<WpTearingControlV1.Server, WpTearingControlV1.ServerListener>(0), arguments.GetServerResource<WlSurface.Server>(1));
					break;
				}
			}
		}
	}

	/// <summary>
	/// fatal error values
	///
	/// </summary>
	public enum ErrorEnum : int
	{
		/// <summary>
		/// Must equal the code given to AddError for "tearing_control_exists" in ProxyType.
		/// </summary>
		TearingControlExists = 0,
	}
}
