using NWayland.Interop;
using NWayland.Protocols.Wayland;
using NWayland.Server;

namespace NWayland.Protocols.XdgDialogV1;

/// <summary>
/// dialog hints for a xdg_toplevel
///
/// The purpose of this extension is to indicate that a toplevel is a transient
/// dialog window.
///
/// </summary>
public sealed class XdgDialogV1 : WlProxy
	, IWlProxyTypeDescriptorProvider
{
	/// <summary>
	/// dialog hints for a xdg_toplevel
	///
	/// Creates a new <see cref="XdgDialogV1"/>
	/// using the specified <paramref name="registry"/>.
	/// </summary>
	public static XdgDialogV1 Bind(WlRegistry registry, uint name, uint version, XdgDialogV1.Listener? eventsListener = default, IWlTargetQueue? dispatchOnQueue = default)
	{
		return registry.Bind<XdgDialogV1>(name, version, eventsListener, dispatchOnQueue);
	}

	/// <summary>
	/// Describes the interface details used to marshal this object.
	/// </summary>
	public static WlProxyTypeDescriptor ProxyType { get; } = new(
		WlInterfaceDescription.Create("xdg_dialog_v1", 1)
			.AddMethod(WlMessageDescription.Create("destroy")
				.IsDestructor()
				.Build())
			.AddMethod(WlMessageDescription.Create("set_modal")
				.Build())
			.AddMethod(WlMessageDescription.Create("unset_modal")
				.Build())
			.Build(),
		typeof(XdgDialogV1),
		ctx => new XdgDialogV1(ctx),
		false,
		typeof(Server),
		ctx => new XdgDialogV1.Server(ctx)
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
	/// set the dialog as modal
	///
	/// Sets a modal hint, describing that the xdg_toplevel with which this object is
	/// associated with will "block" user input to the application's other
	/// toplevels. Modality does not affect the input to other applications.
	///
	/// In the case multiple xdg-dialog instances are established for the same
	/// xdg-toplevel, any modal request is valid for making the top-level modal.
	///
	/// </summary>
	public void SetModal()
	{
		// Opcode 1 is "set_modal"; it takes no arguments.
		using var builder = WaylandCallBuilder.Create(this, 1);
		builder.Invoke();
	}

	/// <summary>
	/// unset the dialog as modal
	///
	/// Unsets a modal hint. Compositors will inform client that a dialog has
	/// stopped being modal when the client attempts to raise the toplevel (when
	/// there is no child active xdg_popup).
	///
	/// </summary>
	public void UnsetModal()
	{
		// Opcode 2 is "unset_modal"; it takes no arguments.
		using var builder = WaylandCallBuilder.Create(this, 2);
		builder.Invoke();
	}

	/// <summary>
	/// Private; instances are built only by the ProxyType factory.
	/// </summary>
	private XdgDialogV1(WlProxyCreationContext context)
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
	public static new XdgDialogV1 Import(WlDisplay display, IWlTargetQueue? queue, nint handle, bool ownsHandle, IWlEventsListener? listener)
	{
		return (XdgDialogV1)WlProxy.Import(ProxyType, display, queue, handle, ownsHandle, listener);
	}

	/// <summary>
	/// Specifies the callback functions for the events this interface
	/// may receive from the Wayland compositor.
	/// </summary>
	public abstract class Listener : IWlEventsListener
	{
		/// <summary>
		/// xdg_dialog_v1 declares no events, so incoming dispatch has nothing to route.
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
	/// Reference implementation for a resource of <see cref="XdgDialogV1"/>
	/// </summary>
	public sealed class Server : WlResource
		, IWlProxyTypeDescriptorProvider
	{

		/// <summary>
		/// Describes the interface details used to marshal this resource.
		/// </summary>
		public static new WlProxyTypeDescriptor ProxyType => XdgDialogV1.ProxyType;



		internal Server(WlResourceCreationContext context) : base(context)
		{}
	}

	/// <summary>
	/// Specifies the callback functions for the events this interface
	/// may receive for a resource.
	/// </summary>
	public abstract class ServerListener : IWlEventsListener
	{
		protected abstract void Destroy(XdgDialogV1.Server resource);

		protected abstract void SetModal(XdgDialogV1.Server resource);

		protected abstract void UnsetModal(XdgDialogV1.Server resource);

		void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
		{
			// Opcodes 0 to 2 map to destroy, set_modal and unset_modal in declaration order;
			// anything else is ignored.
			switch (arguments.Opcode)
			{
				case 0:
				{
					Destroy((XdgDialogV1.Server)arguments.Sender);
					break;
				}
				case 1:
				{
					SetModal((XdgDialogV1.Server)arguments.Sender);
					break;
				}
				case 2:
				{
					UnsetModal((XdgDialogV1.Server)arguments.Sender);
					break;
				}
			}
		}
	}
}
