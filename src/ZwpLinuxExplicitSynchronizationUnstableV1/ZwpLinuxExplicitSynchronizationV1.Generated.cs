using System.Diagnostics;
using NWayland.Interop;
using NWayland.Protocols.Wayland;
using NWayland.Server;

namespace NWayland.Protocols.ZwpLinuxExplicitSynchronizationUnstableV1;

/// <code>
/// interface zwp_linux_explicit_synchronization_v1
/// </code>
public sealed class ZwpLinuxExplicitSynchronizationV1 : WlProxy, IWlProxyTypeDescriptorProvider
{
	/// <code>
	/// Create a new remote object from a global
	/// 
	/// registry Registry to bind the interface on
	/// additionalEntropy additional entropy for id uniquification
	/// eventsListener to attach to new proxy
	/// dispatchOnQueue to designate on which queue will callbacks be invoked
	/// </code>
	public static ZwpLinuxExplicitSynchronizationV1 Bind(WlRegistry registry, uint name, uint version, Listener eventsListener = null, IWlTargetQueue dispatchOnQueue = null) => registry.Bind<ZwpLinuxExplicitSynchronizationV1>(name, version, eventsListener, dispatchOnQueue);

	/// <summary>
	/// <code>
	/// zwp_linux_explicit_synchronization_v1 error values
	/// </code>
	/// </summary>
	public enum ErrorEnum : int
	{
		/// <summary>the surface already has a synchronization object associated</summary>
		SynchronizationExists = 0,
	}

	/// <code>
	/// unbind from the protocol object
	/// 
	/// <para>
	/// Instructing the server to remove the associated
	/// zwp_linux_explicit_synchronization_v1.
	/// </para>
	/// 
	/// <para>
	/// The zwp_linux_surface_synchronization_v1 objects associated with
	/// the wl_surfaces are unaffected and continue to have the same
	/// behavior.
	/// </para>
	/// </code>
	public void Destroy()
	{
		// Opcode 0 is the destructor request. Surface synchronization objects created earlier are
		// not destroyed with it.
		using var _b = WaylandCallBuilder.Create(this, 0);
		_b.Invoke();
	}

	/// <code>
	/// extend surface interface for explicit synchronization
	/// 
	/// <para>
	/// Instantiate an interface extension for the given wl_surface to
	/// provide explicit synchronization.
	/// </para>
	/// 
	/// <para>
	/// If the given wl_surface already has an explicit synchronization
	/// object associated, the synchronization_exists protocol error is
	/// raised.
	/// </para>
	/// </code>
	public ZwpLinuxSurfaceSynchronizationV1 GetSynchronization(WlSurface surface, ZwpLinuxSurfaceSynchronizationV1.Listener eventsListener = null, IWlTargetQueue dispatchOnQueue = null)
	{
		// Opcode 1 is get_synchronization. Its arguments must be added in descriptor order: the
		// new_id first, then the surface.
		using var _b = WaylandCallBuilder.Create(this, 1);
		// This reserves the slot for the new object's id. InvokeNewId below creates the
		// ZwpLinuxSurfaceSynchronizationV1 proxy bound to it.
		_b.ArgNewId();
		_b.Arg(surface);
		// The listener and queue apply to the newly created surface synchronization object, not to
		// this global.
		return _b.InvokeNewId<ZwpLinuxSurfaceSynchronizationV1>(eventsListener, dispatchOnQueue);
	}

	/// <summary>
	/// Private so that construction only goes through the ProxyType factory, via Bind or Import.
	/// </summary>
	private ZwpLinuxExplicitSynchronizationV1(WlProxyCreationContext context) : base(context) { }

	/// <summary>
	/// The cast relies on ProxyType's factory producing this exact type for the imported handle.
	/// </summary>
	public new static ZwpLinuxExplicitSynchronizationV1 Import(WlDisplay display, IWlTargetQueue queue, nint handle, bool ownsHandle, IWlEventsListener listener) => (ZwpLinuxExplicitSynchronizationV1)Import(ProxyType, display, queue, handle, ownsHandle, listener);

	/// <code>
	/// Contains reflection data about sent and received events
	/// 
	/// handlingType ServerResource representation
	/// displayConnection display connection
	/// eventsListener events listener
	/// handle pointer to `struct wl_proxy`
	/// ownsHandle true if a proxy owns the handle
	/// remoteHandle remote party proxy handle
	/// remoteId remote object id
	/// queue proxy is on
	/// disposalBehavior proxy destruction behavior
	/// </code>
	public static WlProxyTypeDescriptor ProxyType { get; } = new(
		interfaceDescription: NWayland.Interop.WlInterfaceDescription.Create("zwp_linux_explicit_synchronization_v1", 2)
			.AddMethod(NWayland.Interop.WlMessageDescription.Create("destroy").IsDestructor().Build())
			.AddMethod(NWayland.Interop.WlMessageDescription.Create("get_synchronization").Add(NWayland.Interop.WlMessageArgumentDescription.NewId(ZwpLinuxSurfaceSynchronizationV1.ProxyType)).Add(NWayland.Interop.WlMessageArgumentDescription.Object(WlSurface.ProxyType)).Build())
			.AddError(0, "synchronization_exists", "the surface already has a synchronization object associated")
			.Build(),
		typeof(ZwpLinuxExplicitSynchronizationV1),
		ctx => new ZwpLinuxExplicitSynchronizationV1(ctx),
		false,
		typeof(ZwpLinuxExplicitSynchronizationV1.Server),
		ctx => new ZwpLinuxExplicitSynchronizationV1.Server(ctx));

	#region Listener

	/// <summary>
	/// Listener for events sent by zwp_linux_explicit_synchronization_v1.
	/// </summary>
	public abstract class Listener : NWayland.Interop.IWlEventsListener
	{
		/// <summary>
		/// This is empty because the interface declares no events, so there is nothing to dispatch.
		/// </summary>
		void NWayland.Interop.IWlEventsListener.DispatchEvent(NWayland.Interop.WlEventArgs arguments)
		{
		}

		protected Listener()
		{
		}

		/// <summary>
		/// Generic receptacle for zwp_linux_explicit_synchronization_v1 events.
		/// Events can added by initializing appropriately named properties.
		/// </summary>
		public sealed class Relay : Listener
		{
		}
	}

	#endregion
	#region Server

	[DebuggerDisplay("Server {" + nameof(Id) + "}")]
	public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider
	{
		/// <summary>
		/// The server resource reuses the client descriptor, including the error table registered
		/// with AddError.
		/// </summary>
		public static new WlProxyTypeDescriptor ProxyType => ZwpLinuxExplicitSynchronizationV1.ProxyType;

		internal Server(WlResourceCreationContext context) : base(context)
		{
		}

		/// <code>
		/// report a protocol error
		/// 
		/// <para>
		/// Raise a protocol error together with an error code and optional message.
		/// </para>
		/// </code>
		/// <param name="code">error code</param>
		/// <param name="message">error description</param>
		public void PostError(NWayland.Protocols.ZwpLinuxExplicitSynchronizationUnstableV1.ZwpLinuxExplicitSynchronizationV1.ErrorEnum code, string message = null)
		{
			// The enum value is sent unchanged as the wire error code. SynchronizationExists is 0,
			// which matches the AddError(0, "synchronization_exists") entry in the descriptor.
			PostError((uint)code, message);
		}
	}

	public abstract class ServerListener : NWayland.Interop.IWlEventsListener
	{
		protected abstract void Destroy(ZwpLinuxExplicitSynchronizationV1.Server resource);

		/// <summary>
		/// extend surface interface for explicit synchronization
		/// 
		/// <para>
		/// Instantiate an interface extension for the given wl_surface to
		/// provide explicit synchronization.
		/// </para>
		/// 
		/// <para>
		/// If the given wl_surface already has an explicit synchronization
		/// object associated, the synchronization_exists protocol error is
		/// raised.
		/// </para>
		/// </summary>
		protected abstract void GetSynchronization(ZwpLinuxExplicitSynchronizationV1.Server resource, NewId<ZwpLinuxSurfaceSynchronizationV1.Server, ZwpLinuxSurfaceSynchronizationV1.ServerListener> id, WlSurface.Server surface);

		void NWayland.Interop.IWlEventsListener.DispatchEvent(NWayland.Interop.WlEventArgs arguments)
		{
			// Opcodes follow the method order: 0 is destroy and 1 is get_synchronization.
			switch (arguments.Opcode)
			{
				case 0:
				{
					Destroy((ZwpLinuxExplicitSynchronizationV1.Server)arguments.Sender);
					break;
				}

				case 1:
				{
					// Argument indices follow the descriptor: index 0 is the new_id and index 1 is
					// the surface. Swapping them would hand the surface slot to the id reader.
					GetSynchronization((ZwpLinuxExplicitSynchronizationV1.Server)arguments.Sender, arguments.GetServerNewId<ZwpLinuxSurfaceSynchronizationV1.Server, ZwpLinuxSurfaceSynchronizationV1.ServerListener>(0), arguments.GetServerResource<WlSurface.Server>(1));
					break;
				}
			}
		}

		protected ServerListener()
		{
		}
	}

	#endregion
}
