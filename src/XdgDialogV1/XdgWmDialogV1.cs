using NWayland.Interop;
using NWayland.Protocols.Wayland;
using NWayland.Server;

namespace NWayland.Protocols.XdgDialogV1;

/// <summary>
/// create dialogs
///
/// Create modal/non-modal dialog windows.
///
/// </summary>
public sealed class XdgWmDialogV1 : WlProxy
	, IWlProxyTypeDescriptorProvider
{
	/// <summary>
	/// create dialogs
	///
	/// Creates a new <see cref="XdgWmDialogV1"/>
	/// using the specified <paramref name="registry"/>.
	/// </summary>
	public static XdgWmDialogV1 Bind(WlRegistry registry, uint name, uint version, XdgWmDialogV1.Listener? eventsListener = default, IWlTargetQueue? dispatchOnQueue = default)
	{
		return registry.Bind<XdgWmDialogV1>(name, version, eventsListener, dispatchOnQueue);
	}

	/// <summary>
	/// Describes the interface details used to marshal this object.
	/// </summary>
	public static WlProxyTypeDescriptor ProxyType { get; } = new(
		WlInterfaceDescription.Create("xdg_wm_dialog_v1", 1)
			.AddMethod(WlMessageDescription.Create("destroy")
				.IsDestructor()
				.Build())
			.AddMethod(WlMessageDescription.Create("get_xdg_dialog")
				.Add(WlMessageArgumentDescription.NewId(XdgDialogV1.ProxyType))
				.Add(WlMessageArgumentDescription.Object(Protocols.XdgShell.XdgToplevel.ProxyType))
				.Build())
			.AddError(0, "already_used", "the xdg_toplevel object has already been used to create a xdg_dialog_v1")
			.Build(),
		typeof(XdgWmDialogV1),
		ctx => new XdgWmDialogV1(ctx),
		false,
		typeof(Server),
		ctx => new XdgWmDialogV1.Server(ctx)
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
	/// create a xdg_dialog_v1
	///
	/// This creates a xdg_dialog_v1 object that can subsequently be used to give
	/// dialog hints to the compositor.
	///
	/// </summary>
	public XdgDialogV1 GetXdgDialog(NWayland.Protocols.XdgShell.XdgToplevel toplevel, XdgDialogV1.Listener? eventsListener = default, IWlTargetQueue? dispatchOnQueue = default)
	{
		// Opcode 1 is "get_xdg_dialog"; its arguments go new id first, then the toplevel.
		using var builder = WaylandCallBuilder.Create(this, 1);
		// The new-id slot must come before the toplevel object, matching the argument order in
		// ProxyType.
		builder.ArgNewId();
		builder.Arg(toplevel);
		// The new XdgDialogV1 gets its own listener and queue; they are separate from this
		// object's.
		return builder.InvokeNewId<XdgDialogV1>(eventsListener, dispatchOnQueue);
	}

	/// <summary>
	/// Private; instances come from the descriptor factory only.
	/// </summary>
	private XdgWmDialogV1(WlProxyCreationContext context)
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
	public static new XdgWmDialogV1 Import(WlDisplay display, IWlTargetQueue? queue, nint handle, bool ownsHandle, IWlEventsListener? listener)
	{
		return (XdgWmDialogV1)WlProxy.Import(ProxyType, display, queue, handle, ownsHandle, listener);
	}

	/// <summary>
	/// Specifies the callback functions for the events this interface
	/// may receive from the Wayland compositor.
	/// </summary>
	public abstract class Listener : IWlEventsListener
	{
		/// <summary>
		/// xdg_wm_dialog_v1 declares no events, so dispatch does nothing.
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
	/// Reference implementation for a resource of <see cref="XdgWmDialogV1"/>
	/// </summary>
	public sealed class Server : WlResource
		, IWlProxyTypeDescriptorProvider
	{

		/// <summary>
		/// Describes the interface details used to marshal this resource.
		/// </summary>
		public static new WlProxyTypeDescriptor ProxyType => XdgWmDialogV1.ProxyType;


		/// <summary>
		/// Maps the typed error onto the numeric code that goes on the wire; AlreadyUsed is 0.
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
		protected abstract void Destroy(XdgWmDialogV1.Server resource);

		protected abstract void GetXdgDialog(XdgWmDialogV1.Server resource, NewId<NWayland.Protocols.XdgDialogV1.XdgDialogV1.Server, NWayland.Protocols.XdgDialogV1.XdgDialogV1.ServerListener> id, NWayland.Protocols.XdgShell.XdgToplevel.Server toplevel);

		void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
		{
			switch (arguments.Opcode)
			{
				case 0:
				{
					Destroy((XdgWmDialogV1.Server)arguments.Sender);
					break;
				}
				// Index 0 is the new dialog id and index 1 is the existing toplevel, as in
				// ProxyType.
				case 1:
				{
					GetXdgDialog((XdgWmDialogV1.Server)arguments.Sender, arguments.GetServerNewId<NWayland.Protocols.XdgDialogV1.XdgDialogV1.Server, NWayland.Protocols.XdgDialogV1.XdgDialogV1.ServerListener>(0), arguments.GetServerResource<NWayland.Protocols.XdgShell.XdgToplevel.Server>(1));
					break;
				}
			}
		}
	}

	/// <summary>
	/// error values for NWayland.Protocols.XdgDialogV1.XdgWmDialogV1.Server.PostError(NWayland.Protocols.XdgDialogV1.XdgWmDialogV1.ErrorEnum, string?)
	///
	/// These errors can be emitted in response to wm_base requests.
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
