using System.Buffers;
using System.Collections.Concurrent;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices.Marshalling;
using NWayland.Interop;
using NWayland.Protocols.Wayland;
using NWayland.Server;
namespace NWayland.Protocols.TabletUnstableV1;
/// <summary>
/// graphics tablet device
/// </summary>
#nullable disable
public sealed partial class ZwpTabletV1 : WlProxy, IWlProxyTypeDescriptorProvider
{
	/// <summary>
	/// The order of AddMethod and AddEvent calls fixes the wire opcodes. Requests: destroy is 0.
	/// Events: name 0, id 1, path 2, done 3, removed 4. Both DispatchEvent switches and the opcodes
	/// passed to WaylandCallBuilder.Create depend on this order, so reordering or inserting an
	/// entry here means updating all of them together.
	/// </summary>
	[SuppressMessage("ReSharper", "MemberHidesStaticFromOuterClass")]
	public static WlProxyTypeDescriptor ProxyType { get; } = new WlProxyTypeDescriptor(
		WlInterfaceDescription.Create("zwp_tablet_v1", 1)
			.AddMethod(WlMessageDescription.Create("destroy").IsDestructor().Build())
			.AddEvent(WlMessageDescription.Create("name").Add(WlMessageArgumentDescription.String).Build())
			.AddEvent(WlMessageDescription.Create("id").Add(WlMessageArgumentDescription.UInt32).Add(WlMessageArgumentDescription.UInt32).Build())
			.AddEvent(WlMessageDescription.Create("path").Add(WlMessageArgumentDescription.String).Build())
			.AddEvent(WlMessageDescription.Create("done").Build())
			.AddEvent(WlMessageDescription.Create("removed").Build())
			.Build()
	, typeof(ZwpTabletV1)
	, static ctx => new ZwpTabletV1(ctx)
	, false
	, typeof(Server), static ctx => new Server(ctx)
	);
	/// <summary>
	/// The constructor is private, so instances come only from the factory registered in ProxyType,
	/// through Bind or Import.
	/// </summary>
	private ZwpTabletV1(WlProxyCreationContext context)
		: base(context)
	{}
	/// <summary>
	/// Binds a new, client-created ZwpTabletV1 to the server and send the request.
	/// <para> Provide an <see cref = "Interop.IWlEventsListener" /> implementation via <paramref name = "eventsListener" /> </para>
	/// to receive events from the proxy object, and a <see cref = "IWlTargetQueue" /> via <paramref name = "dispatchOnQueue" />
	/// to control when and how that listener's events actually fire.
	/// </summary>
	/// <returns> A new initialized instance of <see cref = "ZwpTabletV1" /> which has been registered and bound on this client. </returns>
	public static ZwpTabletV1 Bind(WlRegistry registry, uint name, uint version, Listener eventsListener = null, IWlTargetQueue dispatchOnQueue = null)
	{
		// The requested version is passed through unchanged. The interface description declares
		// version 1.
		return registry.Bind<ZwpTabletV1>(name, version, eventsListener, dispatchOnQueue);
	}
	/// <summary>
	/// <para>Object used for all ZwpTabletV1 events.</para>
	/// See <see href="https://wayland.app/protocols/tablet-unstable-v1#zwp_tablet_v1:event:done">zwp_tablet_v1.done</see> for more details on the event.
	/// </summary>
	public abstract class Listener : IWlEventsListener
	{
		/// <summary>
		/// event for name of the device
		/// <para>
		/// A system-specific device name. The naming of the device is
		/// compositor-dependent. The device name may change over the lifetime of the
		/// device, the zwp_tablet_v1.name event notifies about changes. Nothing is
		/// guaranteed about the name, it may even be the empty string.
		/// </para>
		/// See also the protocol minimum version requirement for this event in <see cref = "ZwpTabletV1.Version" />.
		/// </summary>
		protected virtual void Name(ZwpTabletV1 eventSender, string name)
		{}
		/// <summary>
		/// event for USB vendor and product IDs
		/// <para>
		/// Vendor and product ID as advertised by the kernel. If a device does not
		/// have a Vendor and product ID, this event will not be sent.
		/// 
		/// This event will not be sent if the vendor and product IDs change but
		/// the tool (physical or virtual) remains the same.
		/// 
		/// This event is sent when the tool is available and immediately after
		/// the 'name' event is sent. If the vendor and product ID are known at the
		/// time of the tool notification, the vendor and product event will
		/// arrive in the same event cycle. If they are not known at the time of
		/// the tool notification (due to e.g. kernel probing of the device), they
		/// may arrive in a later event cycle.
		/// </para>
		/// See also the protocol minimum version requirement for this event in <see cref = "ZwpTabletV1.Version" />.
		/// </summary>
		protected virtual void Id(ZwpTabletV1 eventSender, uint vid, uint pid)
		{}
		/// <summary>
		/// path to device
		/// <para>
		/// A system-specific device path that indicates which device is behind
		/// this zwp_tablet_v1. This information may be used to gather additional
		/// information about the device, e.g. through libwacom.
		/// 
		/// A device may have more than one device path. If so a device_added
		/// event will be sent for each of them. Example payloads are:
		/// 
		/// - "/sys/devices/pci0000:00/0000:00:1c.3/0000:05:00.0/usb2/2-1/2-1:1.0/input/input14/event5"
		/// - "/dev/input/event0"
		/// </para>
		/// See also the protocol minimum version requirement for this event in <see cref = "ZwpTabletV1.Version" />.
		/// </summary>
		protected virtual void Path(ZwpTabletV1 eventSender, string path)
		{}
		/// <summary>
		/// tablet description events sequence complete
		/// <para>
		/// This event is sent immediately to signal the end of the initial
		/// burst of descriptive events. A client may consider the static
		/// description of the tablet to be complete and finalize initialization
		/// of the tablet.
		/// </para>
		/// See also the protocol minimum version requirement for this event in <see cref = "ZwpTabletV1.Version" />.
		/// </summary>
		protected virtual void Done(ZwpTabletV1 eventSender)
		{}
		/// <summary>
		/// tablet removed event
		/// <para>
		/// Sent when the tablet has been removed from the system. When a tablet
		/// is removed, some tools may be removed.
		/// 
		/// When this event is received, the client must zwp_tablet_v1.destroy
		/// the object.
		/// </para>
		/// See also the protocol minimum version requirement for this event in <see cref = "ZwpTabletV1.Version" />.
		/// </summary>
		protected virtual void Removed(ZwpTabletV1 eventSender)
		{}
		void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
		{
			// The cases follow the event order in ProxyType. There is no default branch, so an
			// opcode outside 0 to 4 is dropped without reaching any handler.
			switch (arguments.Opcode)
			{
				case 0:
					Name((ZwpTabletV1)arguments.Sender, arguments.GetString(0));
					break;
				case 1:
					// Argument indexes follow the "id" description: index 0 is vid and index 1 is
					// pid, both UInt32.
					Id((ZwpTabletV1)arguments.Sender, arguments.GetUInt32(0), arguments.GetUInt32(1));
					break;
				case 2:
					Path((ZwpTabletV1)arguments.Sender, arguments.GetString(0));
					break;
				case 3:
					Done((ZwpTabletV1)arguments.Sender);
					break;
				case 4:
					Removed((ZwpTabletV1)arguments.Sender);
					break;
			}
		}
		/// <summary>
		/// Object used for all ZwpTabletV1 events, relays events to delegates that can be subscribed to for each event.
		/// <para>See <see href="https://wayland.app/protocols/tablet-unstable-v1#zwp_tablet_v1:event:done">zwp_tablet_v1.done</see> for more details on the event.</para>
		/// </summary>
		public sealed class Relay : Listener
		{
			public delegate void NameDelegate(ZwpTabletV1 eventSender, string name);
			/// <summary>
			/// The handler is init-only, so it is fixed once the Relay is constructed. If it is
			/// left null, the event is silently discarded.
			/// </summary>
			public NameDelegate OnName { get; init; }
			protected override void Name(ZwpTabletV1 eventSender, string name)
			{
				OnName?.Invoke(eventSender, name);
			}
			public delegate void IdDelegate(ZwpTabletV1 eventSender, uint vid, uint pid);
			/// <summary>
			/// Init-only like OnName. If it is null, the vendor and product IDs are dropped.
			/// </summary>
			public IdDelegate OnId { get; init; }
			protected override void Id(ZwpTabletV1 eventSender, uint vid, uint pid)
			{
				OnId?.Invoke(eventSender, vid, pid);
			}
			public delegate void PathDelegate(ZwpTabletV1 eventSender, string path);
			/// <summary>
			/// Init-only. If it is null, path events are dropped.
			/// </summary>
			public PathDelegate OnPath { get; init; }
			protected override void Path(ZwpTabletV1 eventSender, string path)
			{
				OnPath?.Invoke(eventSender, path);
			}
			public delegate void DoneDelegate(ZwpTabletV1 eventSender);
			/// <summary>
			/// Init-only. If it is null, the end of the description burst goes unnoticed.
			/// </summary>
			public DoneDelegate OnDone { get; init; }
			protected override void Done(ZwpTabletV1 eventSender)
			{
				OnDone?.Invoke(eventSender);
			}
			public delegate void RemovedDelegate(ZwpTabletV1 eventSender);
			/// <summary>
			/// Init-only. If it is null, removal is not reported, and the client still has to call
			/// Destroy on its own.
			/// </summary>
			public RemovedDelegate OnRemoved { get; init; }
			protected override void Removed(ZwpTabletV1 eventSender)
			{
				OnRemoved?.Invoke(eventSender);
			}
		}
	}
	/// <summary>
	/// Wraps an existing native proxy handle into a <see cref = "ZwpTabletV1" /> instance.
	/// </summary>
	public static ZwpTabletV1 Import(WlDisplay display, IWlTargetQueue queue, nint handle, bool ownsHandle, IWlEventsListener listener)
	{
		// The cast holds because ProxyType's factory always builds a ZwpTabletV1.
		return (ZwpTabletV1)WlProxy.Import(ZwpTabletV1.ProxyType, display, queue, handle, ownsHandle, listener);
	}
	/// <summary>
	/// Destroy the wl_resource referenced by this proxy object, informing the Wayland server that this client object is being destroyed.
	/// <para>
	/// Destroys the remote object
	/// 
	/// This destroys the object represented by this instance from the remote.
	/// </para>
	/// See also the protocol minimum version requirement for this request in <see cref = "ZwpTabletV1.Version" />.
	/// </summary>
	public void Destroy()
	{
		// Opcode 0 is the request marked IsDestructor in ProxyType.
		using var builder = WaylandCallBuilder.Create(this, 0u);
		builder.Invoke();
	}
	/// <summary>
	/// Server-side resource of a ZwpTabletV1 object, used to send its events to the client.
	/// </summary>
	public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider
	{
		/// <summary>
		/// The server resource reuses the client descriptor, so both sides agree on the opcodes and
		/// argument layouts.
		/// </summary>
		public static WlProxyTypeDescriptor ProxyType => ZwpTabletV1.ProxyType;
		internal Server(WlResourceCreationContext context)
			: base(context)
		{}
		/// <summary>
		/// Sends the name event to the client.
		/// <para>
		/// See also the protocol minimum version requirement for this event in <see cref = "ZwpTabletV1.Version" />.
		/// </para>
		/// </summary>
		public void Name(string name)
		{
			// Opcode 0 is the "name" event. The string argument matches its single String
			// description.
			using var builder = WaylandCallBuilder.Create(this, 0u);
			builder.Arg(name);
			builder.Invoke();
		}
		/// <summary>
		/// Sends the id event with the vendor and product IDs to the client.
		/// <para>
		/// See also the protocol minimum version requirement for this event in <see cref = "ZwpTabletV1.Version" />.
		/// </para>
		/// </summary>
		public void Id(uint vid, uint pid)
		{
			// Opcode 1 is the "id" event, which carries two UInt32 arguments.
			using var builder = WaylandCallBuilder.Create(this, 1u);
			// Vid must be written before pid to match the argument order of the "id" event, which
			// the client reads back by index.
			builder.Arg(vid);
			builder.Arg(pid);
			builder.Invoke();
		}
		/// <summary>
		/// Sends the path event to the client.
		/// <para>
		/// See also the protocol minimum version requirement for this event in <see cref = "ZwpTabletV1.Version" />.
		/// </para>
		/// </summary>
		public void Path(string path)
		{
			// Opcode 2 is the "path" event.
			using var builder = WaylandCallBuilder.Create(this, 2u);
			builder.Arg(path);
			builder.Invoke();
		}
		/// <summary>
		/// Sends the done event to the client.
		/// <para>
		/// See also the protocol minimum version requirement for this event in <see cref = "ZwpTabletV1.Version" />.
		/// </para>
		/// </summary>
		public void Done()
		{
			// Opcode 3 is the "done" event, which has no arguments.
			using var builder = WaylandCallBuilder.Create(this, 3u);
			builder.Invoke();
		}
		/// <summary>
		/// Sends the removed event to the client.
		/// <para>
		/// See also the protocol minimum version requirement for this event in <see cref = "ZwpTabletV1.Version" />.
		/// </para>
		/// </summary>
		public void Removed()
		{
			// Opcode 4 is the "removed" event, which has no arguments.
			using var builder = WaylandCallBuilder.Create(this, 4u);
			builder.Invoke();
		}
	}
	/// <summary>
	/// Abstract class use for handling all ZwpTabletV1 incoming requests from clients.
	/// <para>See <see href="https://wayland.app/protocols/tablet-unstable-v1#zwp_tablet_v1:request:destroy">zwp_tablet_v1.destroy</see> for more details on the request.</para>
	/// </summary>
	public abstract class ServerListener : IWlEventsListener
	{
		/// <summary>
		/// Runs for opcode 0. Each implementation decides how the resource is released.
		/// </summary>
		protected abstract void Destroy(Server resource);
		void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
		{
			// Destroy is the only request in ProxyType, so every other opcode is ignored here.
			if (arguments.Opcode == 0)
			{
				Destroy((Server)arguments.Sender);
			}
		}
	}
}
