using System.Diagnostics;
using NWayland.Interop;
using NWayland.Protocols.Wayland;
using NWayland.Server;

namespace NWayland.Protocols.PointerConstraintsUnstableV1;

/// <code>
/// interface zwp_confined_pointer_v1
/// </code>
public sealed class ZwpConfinedPointerV1 : WlProxy, IWlProxyTypeDescriptorProvider
{
	/// <code>
	/// Create a new remote object from a global
	/// 
	/// registry Registry to bind the interface on
	/// additionalEntropy additional entropy for id uniquification
	/// eventsListener to attach to new proxy
	/// dispatchOnQueue to designate on which queue will callbacks be invoked
	/// </code>
	public static ZwpConfinedPointerV1 Bind(WlRegistry registry, uint name, uint version, Listener eventsListener = null, IWlTargetQueue dispatchOnQueue = null) => registry.Bind<ZwpConfinedPointerV1>(name, version, eventsListener, dispatchOnQueue);

	/// <code>
	/// destroy the confined pointer object
	/// 
	/// This destroys the confined pointer object.
	/// </code>
	public void Destroy()
	{
		// Opcode 0 is the index of "destroy" in the descriptor's method list, which marks it as a
		// destructor. Reordering the AddMethod calls in ProxyType would silently send a different
		// request.
		using var _b = WaylandCallBuilder.Create(this, 0);
		_b.Invoke();
	}

	/// <code>
	/// change the confinement region
	/// 
	/// Set a new confinement region for this object. The new region will
	/// take effect on the next commit.
	/// 
	/// The wp_confined_pointer_v1.confined and
	/// wp_confined_pointer_v1.unconfined events are not sent in response to
	/// this request. When using a persistent confinement constraint (see
	/// wp_pointer_constraints_v1.lifetime), the change to the confinement
	/// region may cause the pointer confinement to be activated or
	/// deactivated.
	/// 
	/// If the region is changed such that the cursor (as defined by any
	/// associated cursor surface, e.g. lock surface) is not inside the
	/// confinement region, the cursor may be warped to a position inside the
	/// confinement region. The new cursor position will be considered a
	/// user-defined cursor position (see wp_pointer_constraints_v1.lifetime).
	/// 
	/// If region is null the surface input region is used.
	/// 
	/// This request will take effect on the next surface.commit request.
	/// The behaviour of requests on this object while the pointer isn't
	/// confined is unspecified.
	/// 
	/// region region to lock to, in global coordinates
	/// </code>
	public void SetRegion(WlRegion region)
	{
		// Opcode 1 must stay in step with "set_region", the second AddMethod entry in ProxyType.
		using var _b = WaylandCallBuilder.Create(this, 1);
		// A null region is allowed because the descriptor marks this argument AsNullable. Null
		// tells the compositor to use the surface input region instead of an explicit one.
		_b.Arg(region);
		_b.Invoke();
	}

	/// <summary>
	/// This is private so that instances only come from the proxyFactory in ProxyType, which Bind
	/// and Import reach through the shared descriptor.
	/// </summary>
	private ZwpConfinedPointerV1(WlProxyCreationContext context) : base(context) { }

	/// <summary>
	/// This wraps an existing native proxy handle. The cast holds because ProxyType's factory only
	/// ever builds ZwpConfinedPointerV1. ownsHandle decides whether disposing this wrapper also
	/// releases the native object.
	/// </summary>
	public new static ZwpConfinedPointerV1 Import(WlDisplay display, IWlTargetQueue queue, nint handle, bool ownsHandle, IWlEventsListener listener) => (ZwpConfinedPointerV1)Import(ProxyType, display, queue, handle, ownsHandle, listener);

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
		interfaceDescription: NWayland.Interop.WlInterfaceDescription.Create("zwp_confined_pointer_v1", 1)
			.AddMethod(NWayland.Interop.WlMessageDescription.Create("destroy").IsDestructor().Build())
			.AddMethod(NWayland.Interop.WlMessageDescription.Create("set_region").Add(NWayland.Interop.WlMessageArgumentDescription.Object(WlRegion.ProxyType).AsNullable()).Build())
			.AddEvent(NWayland.Interop.WlMessageDescription.Create("confined").Build())
			.AddEvent(NWayland.Interop.WlMessageDescription.Create("unconfined").Build())
			.Build(),
		typeof(ZwpConfinedPointerV1),
		ctx => new ZwpConfinedPointerV1(ctx),
		false,
		typeof(ZwpConfinedPointerV1.Server),
		ctx => new ZwpConfinedPointerV1.Server(ctx));

	#region Listener

	/// <summary>
	/// Listener for events sent by zwp_confined_pointer_v1.
	/// </summary>
	public abstract class Listener : NWayland.Interop.IWlEventsListener
	{
		/// <summary>
		/// pointer confined
		/// 
		/// Notification that the pointer confinement is now active.
		/// </summary>
		protected virtual void Confined(ZwpConfinedPointerV1 eventSender)
		{
		}

		/// <summary>
		/// pointer unconfined
		/// 
		/// <para>
		/// Notification that the pointer confinement is no longer active.
		/// </para>
		/// 
		/// <para>
		/// If this is a oneshot confinement (see wp_pointer_constraints_v1.lifetime) that
		/// is destroyed because the constraint expires due to the pointer no longer
		/// hitting both the confined pointer's confinement regions (see
		/// wp_pointer_constraints_v1.destroyed.oneshot) which would cause it to be
		/// destroyed in the compositor. Since a oneshot constraint will then be gone, the
		/// wp_confined_pointer_v1 is inert and should be destroyed by the client.
		/// </para>
		/// </summary>
		protected virtual void Unconfined(ZwpConfinedPointerV1 eventSender)
		{
		}

		void NWayland.Interop.IWlEventsListener.DispatchEvent(NWayland.Interop.WlEventArgs arguments)
		{
			// Event opcodes follow the AddEvent order in ProxyType: 0 is confined and 1 is
			// unconfined. Any other opcode falls through the switch and is ignored.
			switch (arguments.Opcode)
			{
				case 0:
				{
					Confined((ZwpConfinedPointerV1)arguments.Sender);
					break;
				}

				case 1:
				{
					Unconfined((ZwpConfinedPointerV1)arguments.Sender);
					break;
				}
			}
		}

		/// <summary>
		/// Protected so that only subclasses such as Relay, or a user-defined listener, can be
		/// created.
		/// </summary>
		protected Listener()
		{
		}

		/// <summary>
		/// Generic receptacle for zwp_confined_pointer_v1 events.
		/// Events can added by initializing appropriately named properties.
		/// </summary>
		public sealed class Relay : Listener
		{
			/// <summary>
			/// Occurs when pointer confined
			/// </summary>
			/// <param name="eventSender">Event sender</param>
			public delegate void ConfinedDelegate(ZwpConfinedPointerV1 eventSender);

			/// <summary>
			/// pointer confined
			/// 
			/// Notification that the pointer confinement is now active.
			/// </summary>
			public ConfinedDelegate OnConfined { get; init; }

			/// <inheritdoc/>
			protected override void Confined(ZwpConfinedPointerV1 eventSender) => OnConfined?.Invoke(eventSender);

			/// <summary>
			/// Occurs when pointer unconfined
			/// </summary>
			/// <param name="eventSender">Event sender</param>
			public delegate void UnconfinedDelegate(ZwpConfinedPointerV1 eventSender);

			/// <summary>
			/// pointer unconfined
			/// 
			/// <para>
			/// Notification that the pointer confinement is no longer active.
			/// </para>
			/// 
			/// <para>
			/// If this is a oneshot confinement (see wp_pointer_constraints_v1.lifetime) that
			/// is destroyed because the constraint expires due to the pointer no longer
			/// hitting both the confined pointer's confinement regions (see
			/// wp_pointer_constraints_v1.destroyed.oneshot) which would cause it to be
			/// destroyed in the compositor. Since a oneshot constraint will then be gone, the
			/// wp_confined_pointer_v1 is inert and should be destroyed by the client.
			/// </para>
			/// </summary>
			public UnconfinedDelegate OnUnconfined { get; init; }

			/// <inheritdoc/>
			protected override void Unconfined(ZwpConfinedPointerV1 eventSender) => OnUnconfined?.Invoke(eventSender);
		}
	}

	#endregion
	#region Server

	/// <summary>
	/// Shows the resource id in the debugger, so several resources of this interface can be told
	/// apart.
	/// </summary>
	[DebuggerDisplay("Server {" + nameof(Id) + "}")]
	public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider
	{
		/// <summary>
		/// Client and server share one descriptor, so request and event opcodes mean the same thing
		/// on both sides.
		/// </summary>
		public static new WlProxyTypeDescriptor ProxyType => ZwpConfinedPointerV1.ProxyType;

		internal Server(WlResourceCreationContext context) : base(context)
		{
		}

		/// <code>
		/// pointer confined
		/// 
		/// Notification that the pointer confinement is now active.
		/// </code>
		public void Confined()
		{
			// Opcode 0 here indexes the event list, not the method list, so it is "confined".
			using var _b = WaylandCallBuilder.Create(this, 0);
			_b.Invoke();
		}

		/// <code>
		/// pointer unconfined
		/// 
		/// <para>
		/// Notification that the pointer confinement is no longer active.
		/// </para>
		/// 
		/// <para>
		/// If this is a oneshot confinement (see wp_pointer_constraints_v1.lifetime) that
		/// is destroyed because the constraint expires due to the pointer no longer
		/// hitting both the confined pointer's confinement regions (see
		/// wp_pointer_constraints_v1.destroyed.oneshot) which would cause it to be
		/// destroyed in the compositor. Since a oneshot constraint will then be gone, the
		/// wp_confined_pointer_v1 is inert and should be destroyed by the client.
		/// </para>
		/// </code>
		public void Unconfined()
		{
			// Opcode 1 in the event list is "unconfined".
			using var _b = WaylandCallBuilder.Create(this, 1);
			_b.Invoke();
		}
	}

	public abstract class ServerListener : NWayland.Interop.IWlEventsListener
	{
		protected abstract void Destroy(ZwpConfinedPointerV1.Server resource);

		/// <summary>
		/// change the confinement region
		/// 
		/// <para>
		/// Set a new confinement region for this object. The new region will
		/// take effect on the next commit.
		/// </para>
		/// 
		/// <para>
		/// The wp_confined_pointer_v1.confined and
		/// wp_confined_pointer_v1.unconfined events are not sent in response to
		/// this request. When using a persistent confinement constraint (see
		/// wp_pointer_constraints_v1.lifetime), the change to the confinement
		/// region may cause the pointer confinement to be activated or
		/// deactivated.
		/// </para>
		/// 
		/// <para>
		/// If the region is changed such that the cursor (as defined by any
		/// associated cursor surface, e.g. lock surface) is not inside the
		/// confinement region, the cursor may be warped to a position inside the
		/// confinement region. The new cursor position will be considered a
		/// user-defined cursor position (see wp_pointer_constraints_v1.lifetime).
		/// </para>
		/// 
		/// <para>
		/// If region is null the surface input region is used.
		/// </para>
		/// 
		/// <para>
		/// This request will take effect on the next surface.commit request.
		/// The behaviour of requests on this object while the pointer isn't
		/// confined is unspecified.
		/// </para>
		/// </summary>
		/// <param name="region">region to lock to, in global coordinates</param>
		protected abstract void SetRegion(ZwpConfinedPointerV1.Server resource, NWayland.Protocols.Wayland.WlRegion.Server region);

		/// <summary>
		/// Request opcodes match the client's AddMethod order: 0 is destroy and 1 is set_region.
		/// </summary>
		void NWayland.Interop.IWlEventsListener.DispatchEvent(NWayland.Interop.WlEventArgs arguments)
		{
			switch (arguments.Opcode)
			{
				case 0:
				{
					Destroy((ZwpConfinedPointerV1.Server)arguments.Sender);
					break;
				}

				case 1:
				{
					// The region is argument 0 and may be null because it is nullable in the
					// descriptor, so SetRegion implementations must handle null.
					SetRegion((ZwpConfinedPointerV1.Server)arguments.Sender, arguments.GetServerResource<NWayland.Protocols.Wayland.WlRegion.Server>(0));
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
