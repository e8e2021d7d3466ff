/*
 * Client and server bindings for a pad group object of the Wayland tablet protocol. The static
 * ProxyType descriptor declares one request, destroy, and seven events. The position of each event
 * in that declaration is its opcode, and it must agree with the cases in Listener.DispatchEvent
 * and with the numbers passed to WaylandCallBuilder.Create in Server. On the client, incoming
 * events reach DispatchEvent, which casts the sender, decodes the arguments by position and calls
 * an overridable handler; Relay turns those handlers into optional delegates. On the compositor
 * side, Server emits each event and ServerListener receives the destroy request.
 */
using System;
using NWayland.Interop;
using NWayland.Protocols.Wayland;
namespace NWayland.Protocols.TabletV2;
public sealed class ZwpTabletPadGroupV2 : WlProxy, IWlProxyTypeDescriptorProvider
{
	/// <summary>
	/// Forwards to the registry, which creates the proxy for the global with the given name and
	/// version and attaches the optional listener and dispatch queue.
	/// </summary>
	public static ZwpTabletPadGroupV2 Bind(WlRegistry registry, uint name, uint version, Listener? eventsListener = default, IWlTargetQueue? dispatchOnQueue = default) => registry.Bind<ZwpTabletPadGroupV2>(name, version, eventsListener, dispatchOnQueue);
	/// <summary>
	/// Sends request opcode 0, which the descriptor marks as the destructor.
	/// </summary>
	public void Destroy() { using (var builder = WaylandCallBuilder.Create(this, 0)) { builder.Invoke(); } }
	/// <summary>
	/// The dial event is declared with SinceVersion(2), so this is true only when the bound version
	/// is at least 2; a proxy bound at version 1 yields false and should not expect Dial calls.
	/// </summary>
	public bool IsDialEventAvailable => Version >= 2;
	private ZwpTabletPadGroupV2(WlProxyCreationContext context) : base(context) { }
	/// <summary>
	/// Wraps an existing native handle. The cast holds because ProxyType's factory constructs a
	/// ZwpTabletPadGroupV2.
	/// </summary>
	public static new ZwpTabletPadGroupV2 Import(WlDisplay display, IWlTargetQueue queue, nint handle, bool ownsHandle, IWlEventsListener listener) => (ZwpTabletPadGroupV2)Import(ProxyType, display, queue, handle, ownsHandle, listener);
	/// <summary>
	/// The interface is declared at version 2. The AddEvent order fixes the event opcodes from
	/// buttons = 0 through dial = 6. Reordering it without changing DispatchEvent and Server would
	/// send or decode the wrong messages. The trailing arguments register the Server type and its
	/// factory for compositor-side resources.
	/// </summary>
	public static WlProxyTypeDescriptor ProxyType { get; } = new WlProxyTypeDescriptor(WlInterfaceDescription.Create("zwp_tablet_pad_group_v2", 2).AddMethod(WlMessageDescription.Create("destroy").IsDestructor().Build() ).AddEvent(WlMessageDescription.Create("buttons").Add(WlMessageArgumentDescription.Array ).Build() ).AddEvent(WlMessageDescription.Create("ring").Add(WlMessageArgumentDescription.NewId(ZwpTabletPadRingV2.ProxyType) ).Build() ).AddEvent(WlMessageDescription.Create("strip").Add(WlMessageArgumentDescription.NewId(ZwpTabletPadStripV2.ProxyType) ).Build() ).AddEvent(WlMessageDescription.Create("modes").Add(WlMessageArgumentDescription.UInt32 ).Build() ).AddEvent(WlMessageDescription.Create("done").Build() ).AddEvent(WlMessageDescription.Create("mode_switch").Add(WlMessageArgumentDescription.UInt32 ).Add(WlMessageArgumentDescription.UInt32 ).Add(WlMessageArgumentDescription.UInt32 ).Build() ).AddEvent(WlMessageDescription.Create("dial").SinceVersion(2) .Add(WlMessageArgumentDescription.NewId(ZwpTabletPadDialV2.ProxyType) ).Build() ).Build(), typeof(ZwpTabletPadGroupV2), (ctx) => new ZwpTabletPadGroupV2(ctx), false, typeof(Server), (ctx) => new Server(ctx) );
	/// <summary>
	/// Every handler defaults to doing nothing, so a subclass overrides only the events it needs.
	/// </summary>
	public abstract class Listener : IWlEventsListener
	{
		protected virtual void Buttons(ZwpTabletPadGroupV2 eventSender, ReadOnlySpan<byte> buttons) { }
		protected virtual void Ring(ZwpTabletPadGroupV2 eventSender, NewId<ZwpTabletPadRingV2, ZwpTabletPadRingV2.Listener> ring) { }
		protected virtual void Strip(ZwpTabletPadGroupV2 eventSender, NewId<ZwpTabletPadStripV2, ZwpTabletPadStripV2.Listener> strip) { }
		protected virtual void Modes(ZwpTabletPadGroupV2 eventSender, uint modes) { }
		protected virtual void Done(ZwpTabletPadGroupV2 eventSender) { }
		protected virtual void ModeSwitch(ZwpTabletPadGroupV2 eventSender, uint time, uint serial, uint mode) { }
		protected virtual void Dial(ZwpTabletPadGroupV2 eventSender, NewId<ZwpTabletPadDialV2, ZwpTabletPadDialV2.Listener> dial) { }
		/// <summary>
		/// An opcode outside 0 to 6 matches no case, and the event is silently ignored.
		/// </summary>
		void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
		{
			switch (arguments.Opcode)
			{
				case 0:
					// The array argument arrives as a ReadOnlySpan, which cannot be kept after the
					// call, so a handler needing the bytes later must copy them.
					Buttons((ZwpTabletPadGroupV2)arguments.Sender, arguments.GetArray<byte>(0));
					break;
				case 1:
					// The NewId wraps the object created by this event, and its type parameters
					// select the proxy and listener types used when the client takes it over.
					Ring((ZwpTabletPadGroupV2)arguments.Sender, arguments.GetNewId<ZwpTabletPadRingV2, ZwpTabletPadRingV2.Listener>(0));
					break;
				case 2:
					Strip((ZwpTabletPadGroupV2)arguments.Sender, arguments.GetNewId<ZwpTabletPadStripV2, ZwpTabletPadStripV2.Listener>(0));
					break;
				case 3:
					Modes((ZwpTabletPadGroupV2)arguments.Sender, arguments.GetUInt32(0));
					break;
				case 4:
					Done((ZwpTabletPadGroupV2)arguments.Sender);
					break;
				case 5:
					ModeSwitch((ZwpTabletPadGroupV2)arguments.Sender, arguments.GetUInt32(0), arguments.GetUInt32(1), arguments.GetUInt32(2));
					break;
				case 6:
					Dial((ZwpTabletPadGroupV2)arguments.Sender, arguments.GetNewId<ZwpTabletPadDialV2, ZwpTabletPadDialV2.Listener>(0));
					break;
			}
		}
		/// <summary>
		/// Each override invokes its delegate only when set, so an event whose delegate was left
		/// null is dropped. The delegates are init-only and are fixed when the Relay is
		/// constructed.
		/// </summary>
		public sealed class Relay : Listener
		{
			public delegate void ButtonsDelegate(ZwpTabletPadGroupV2 eventSender, ReadOnlySpan<byte> buttons);
			public ButtonsDelegate? OnButtons { get; init; }
			protected override void Buttons(ZwpTabletPadGroupV2 eventSender, ReadOnlySpan<byte> buttons) => OnButtons?.Invoke(eventSender, buttons);
			public delegate void RingDelegate(ZwpTabletPadGroupV2 eventSender, NewId<ZwpTabletPadRingV2, ZwpTabletPadRingV2.Listener> ring);
			public RingDelegate? OnRing { get; init; }
			protected override void Ring(ZwpTabletPadGroupV2 eventSender, NewId<ZwpTabletPadRingV2, ZwpTabletPadRingV2.Listener> ring) => OnRing?.Invoke(eventSender, ring);
			public delegate void StripDelegate(ZwpTabletPadGroupV2 eventSender, NewId<ZwpTabletPadStripV2, ZwpTabletPadStripV2.Listener> strip);
			public StripDelegate? OnStrip { get; init; }
			protected override void Strip(ZwpTabletPadGroupV2 eventSender, NewId<ZwpTabletPadStripV2, ZwpTabletPadStripV2.Listener> strip) => OnStrip?.Invoke(eventSender, strip);
			public delegate void ModesDelegate(ZwpTabletPadGroupV2 eventSender, uint modes);
			public ModesDelegate? OnModes { get; init; }
			protected override void Modes(ZwpTabletPadGroupV2 eventSender, uint modes) => OnModes?.Invoke(eventSender, modes);
			public delegate void DoneDelegate(ZwpTabletPadGroupV2 eventSender);
			public DoneDelegate? OnDone { get; init; }
			protected override void Done(ZwpTabletPadGroupV2 eventSender) => OnDone?.Invoke(eventSender);
			public delegate void ModeSwitchDelegate(ZwpTabletPadGroupV2 eventSender, uint time, uint serial, uint mode);
			public ModeSwitchDelegate? OnModeSwitch { get; init; }
			protected override void ModeSwitch(ZwpTabletPadGroupV2 eventSender, uint time, uint serial, uint mode) => OnModeSwitch?.Invoke(eventSender, time, serial, mode);
			public delegate void DialDelegate(ZwpTabletPadGroupV2 eventSender, NewId<ZwpTabletPadDialV2, ZwpTabletPadDialV2.Listener> dial);
			public DialDelegate? OnDial { get; init; }
			protected override void Dial(ZwpTabletPadGroupV2 eventSender, NewId<ZwpTabletPadDialV2, ZwpTabletPadDialV2.Listener> dial) => OnDial?.Invoke(eventSender, dial);
		}
	}
	/// <summary>
	/// Compositor-side resource. Each method sends the event whose opcode matches its position in
	/// the descriptor.
	/// </summary>
	public sealed class Server : NWayland.Server.WlResource, NWayland.Interop.IWlProxyTypeDescriptorProvider
	{
		public static new NWayland.Interop.WlProxyTypeDescriptor ProxyType => ZwpTabletPadGroupV2.ProxyType;
		internal Server(NWayland.Server.WlResourceCreationContext context) : base(context) { }
		/// <summary>
		/// The span is written as the event's single array argument.
		/// </summary>
		public void Buttons(ReadOnlySpan<byte> buttons) { using (NWayland.Interop.WaylandCallBuilder builder = NWayland.Interop.WaylandCallBuilder.Create(this, 0)) { builder.Arg(buttons); builder.Invoke(); } }
		/// <summary>
		/// Reserves a new object id in the message and returns the resulting ring resource, whose
		/// incoming requests go to requestsListener.
		/// </summary>
		public ZwpTabletPadRingV2.Server Ring(ZwpTabletPadRingV2.ServerListener? requestsListener = default) { using (NWayland.Interop.WaylandCallBuilder builder = NWayland.Interop.WaylandCallBuilder.Create(this, 1)) { builder.ArgNewId(); return builder.InvokeNewId<ZwpTabletPadRingV2.Server>(requestsListener); } }
		public ZwpTabletPadStripV2.Server Strip(ZwpTabletPadStripV2.ServerListener? requestsListener = default) { using (NWayland.Interop.WaylandCallBuilder builder = NWayland.Interop.WaylandCallBuilder.Create(this, 2)) { builder.ArgNewId(); return builder.InvokeNewId<ZwpTabletPadStripV2.Server>(requestsListener); } }
		public void Modes(uint modes) { using (NWayland.Interop.WaylandCallBuilder builder = NWayland.Interop.WaylandCallBuilder.Create(this, 3)) { builder.Arg(modes); builder.Invoke(); } }
		public void Done() { using (NWayland.Interop.WaylandCallBuilder builder = NWayland.Interop.WaylandCallBuilder.Create(this, 4)) { builder.Invoke(); } }
		public void ModeSwitch(uint time, uint serial, uint mode) { using (NWayland.Interop.WaylandCallBuilder builder = NWayland.Interop.WaylandCallBuilder.Create(this, 5)) { builder.Arg(time); builder.Arg(serial); builder.Arg(mode); builder.Invoke(); } }
		public ZwpTabletPadDialV2.Server Dial(ZwpTabletPadDialV2.ServerListener? requestsListener = default) { using (NWayland.Interop.WaylandCallBuilder builder = NWayland.Interop.WaylandCallBuilder.Create(this, 6)) { builder.ArgNewId(); return builder.InvokeNewId<ZwpTabletPadDialV2.Server>(requestsListener); } }
	}
	/// <summary>
	/// Destroy is abstract so every implementation must handle it. Request opcodes other than 0 are
	/// ignored.
	/// </summary>
	public abstract class ServerListener : IWlEventsListener
	{
		protected abstract void Destroy(ZwpTabletPadGroupV2.Server resource);
		void IWlEventsListener.DispatchEvent(WlEventArgs arguments) { switch (arguments.Opcode) { case 0: Destroy((ZwpTabletPadGroupV2.Server)arguments.Sender); break; } }
	}
}
