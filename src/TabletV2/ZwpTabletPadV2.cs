/*
 * Client and server bindings for a tablet pad object of the Wayland tablet protocol. ProxyType
 * declares two requests, set_feedback (opcode 0) and destroy (opcode 1). It also declares eight
 * events: group, path, buttons, done, button, enter, leave and removed, numbered 0 to 7 in that
 * order. The client receives events through Listener or its delegate-based Relay, the compositor
 * emits them through Server, and ServerListener decodes the two requests. The group event creates
 * a ZwpTabletPadGroupV2 via a new object id, which is how pad groups are obtained from a pad.
 */
using System;
using NWayland.Interop;
using NWayland.Protocols.Wayland;
namespace NWayland.Protocols.TabletV2;
public sealed class ZwpTabletPadV2 : WlProxy, IWlProxyTypeDescriptorProvider
{
	/// <summary>
	/// Forwards to the registry, which binds the global at the requested version with the optional
	/// listener and queue.
	/// </summary>
	public static ZwpTabletPadV2 Bind(WlRegistry registry, uint name, uint version, Listener? eventsListener = default, IWlTargetQueue? dispatchOnQueue = default) => registry.Bind<ZwpTabletPadV2>(name, version, eventsListener, dispatchOnQueue);
	/// <summary>
	/// Arguments are written as button, description, serial, matching the UInt32, String, UInt32
	/// layout in the descriptor. Changing the order here alone would garble the request.
	/// </summary>
	public void SetFeedback(uint button, string description, uint serial) { using (var builder = WaylandCallBuilder.Create(this, 0)) { builder.Arg(button); builder.Arg(description); builder.Arg(serial); builder.Invoke(); } }
	/// <summary>
	/// Opcode 1 is the destructor in the descriptor, after set_feedback at 0.
	/// </summary>
	public void Destroy() { using (var builder = WaylandCallBuilder.Create(this, 1)) { builder.Invoke(); } }
	private ZwpTabletPadV2(WlProxyCreationContext context) : base(context) { }
	public static new ZwpTabletPadV2 Import(WlDisplay display, IWlTargetQueue queue, nint handle, bool ownsHandle, IWlEventsListener listener) => (ZwpTabletPadV2)Import(ProxyType, display, queue, handle, ownsHandle, listener);
	/// <summary>
	/// Declared at version 2, with no messages marked SinceVersion. Enter carries object arguments
	/// typed by ZwpTabletV2 and WlSurface, and group's new id is typed by
	/// ZwpTabletPadGroupV2.ProxyType.
	/// </summary>
	public static WlProxyTypeDescriptor ProxyType { get; } = new WlProxyTypeDescriptor(WlInterfaceDescription.Create("zwp_tablet_pad_v2", 2).AddMethod(WlMessageDescription.Create("set_feedback") .Add(WlMessageArgumentDescription.UInt32 ).Add(WlMessageArgumentDescription.String ).Add(WlMessageArgumentDescription.UInt32 ).Build() ).AddMethod(WlMessageDescription.Create("destroy").IsDestructor().Build() ).AddEvent(WlMessageDescription.Create("group").Add(WlMessageArgumentDescription.NewId(ZwpTabletPadGroupV2.ProxyType) ).Build() ).AddEvent(WlMessageDescription.Create("path").Add(WlMessageArgumentDescription.String ).Build() ).AddEvent(WlMessageDescription.Create("buttons").Add(WlMessageArgumentDescription.UInt32 ).Build() ).AddEvent(WlMessageDescription.Create("done").Build() ).AddEvent(WlMessageDescription.Create("button").Add(WlMessageArgumentDescription.UInt32 ).Add(WlMessageArgumentDescription.UInt32 ).Add(WlMessageArgumentDescription.UInt32 ).Build() ).AddEvent(WlMessageDescription.Create("enter").Add(WlMessageArgumentDescription.UInt32 ).Add(WlMessageArgumentDescription.Object(ZwpTabletV2.ProxyType) ).Add(WlMessageArgumentDescription.Object(WlSurface.ProxyType) ).Build() ).AddEvent(WlMessageDescription.Create("leave").Add(WlMessageArgumentDescription.UInt32 ).Add(WlMessageArgumentDescription.Object(WlSurface.ProxyType) ).Build() ).AddEvent(WlMessageDescription.Create("removed").Build() ).Build(), typeof(ZwpTabletPadV2), (ctx) => new ZwpTabletPadV2(ctx), false, typeof(Server), (ctx) => new Server(ctx) );
	/// <summary>
	/// Values follow the raw wire numbers. Decoding casts the uint without range checks, so a wire
	/// value of 2 arrives as (ButtonStateEnum)2, which matches neither member.
	/// </summary>
	public enum ButtonStateEnum : int
	{
		Released = 0,
		Pressed = 1,
	}
	public abstract class Listener : IWlEventsListener
	{
		protected virtual void Group(ZwpTabletPadV2 eventSender, NewId<ZwpTabletPadGroupV2, ZwpTabletPadGroupV2.Listener> padGroup) { }
		protected virtual void Path(ZwpTabletPadV2 eventSender, string path) { }
		protected virtual void Buttons(ZwpTabletPadV2 eventSender, uint buttons) { }
		protected virtual void Done(ZwpTabletPadV2 eventSender) { }
		protected virtual void Button(ZwpTabletPadV2 eventSender, uint time, uint button, ButtonStateEnum state) { }
		protected virtual void Enter(ZwpTabletPadV2 eventSender, uint serial, ZwpTabletV2 tablet, WlSurface surface) { }
		protected virtual void Leave(ZwpTabletPadV2 eventSender, uint serial, WlSurface surface) { }
		protected virtual void Removed(ZwpTabletPadV2 eventSender) { }
		/// <summary>
		/// Unknown opcodes fall through the switch without a call.
		/// </summary>
		void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
		{
			switch (arguments.Opcode)
			{
				case 0:
					// The new pad group is handed over as a NewId, typed so the receiver can
					// attach a ZwpTabletPadGroupV2.Listener.
					Group((ZwpTabletPadV2)arguments.Sender, arguments.GetNewId<ZwpTabletPadGroupV2, ZwpTabletPadGroupV2.Listener>(0));
					break;
				case 1:
					Path((ZwpTabletPadV2)arguments.Sender, arguments.GetString(0));
					break;
				case 2:
					Buttons((ZwpTabletPadV2)arguments.Sender, arguments.GetUInt32(0));
					break;
				case 3:
					Done((ZwpTabletPadV2)arguments.Sender);
					break;
				case 4:
					// The third argument is read as uint and converted straight to the enum.
					Button((ZwpTabletPadV2)arguments.Sender, arguments.GetUInt32(0), arguments.GetUInt32(1), (ButtonStateEnum)arguments.GetUInt32(2));
					break;
				case 5:
					// Arguments 1 and 2 are object references resolved to client proxies.
					Enter((ZwpTabletPadV2)arguments.Sender, arguments.GetUInt32(0), arguments.GetProxy<ZwpTabletV2>(1), arguments.GetProxy<WlSurface>(2));
					break;
				case 6:
					Leave((ZwpTabletPadV2)arguments.Sender, arguments.GetUInt32(0), arguments.GetProxy<WlSurface>(1));
					break;
				case 7:
					Removed((ZwpTabletPadV2)arguments.Sender);
					break;
			}
		}
		/// <summary>
		/// Forwards each event to its init-only delegate when one was supplied, and does nothing
		/// otherwise.
		/// </summary>
		public sealed class Relay : Listener
		{
			public delegate void GroupDelegate(ZwpTabletPadV2 eventSender, NewId<ZwpTabletPadGroupV2, ZwpTabletPadGroupV2.Listener> padGroup);
			public GroupDelegate? OnGroup { get; init; }
			protected override void Group(ZwpTabletPadV2 eventSender, NewId<ZwpTabletPadGroupV2, ZwpTabletPadGroupV2.Listener> padGroup) => OnGroup?.Invoke(eventSender, padGroup);
			public delegate void PathDelegate(ZwpTabletPadV2 eventSender, string path);
			public PathDelegate? OnPath { get; init; }
			protected override void Path(ZwpTabletPadV2 eventSender, string path) => OnPath?.Invoke(eventSender, path);
			public delegate void ButtonsDelegate(ZwpTabletPadV2 eventSender, uint buttons);
			public ButtonsDelegate? OnButtons { get; init; }
			protected override void Buttons(ZwpTabletPadV2 eventSender, uint buttons) => OnButtons?.Invoke(eventSender, buttons);
			public delegate void DoneDelegate(ZwpTabletPadV2 eventSender);
			public DoneDelegate? OnDone { get; init; }
			protected override void Done(ZwpTabletPadV2 eventSender) => OnDone?.Invoke(eventSender);
			public delegate void ButtonDelegate(ZwpTabletPadV2 eventSender, uint time, uint button, ButtonStateEnum state);
			public ButtonDelegate? OnButton { get; init; }
			protected override void Button(ZwpTabletPadV2 eventSender, uint time, uint button, ButtonStateEnum state) => OnButton?.Invoke(eventSender, time, button, state);
			public delegate void EnterDelegate(ZwpTabletPadV2 eventSender, uint serial, ZwpTabletV2 tablet, WlSurface surface);
			public EnterDelegate? OnEnter { get; init; }
			protected override void Enter(ZwpTabletPadV2 eventSender, uint serial, ZwpTabletV2 tablet, WlSurface surface) => OnEnter?.Invoke(eventSender, serial, tablet, surface);
			public delegate void LeaveDelegate(ZwpTabletPadV2 eventSender, uint serial, WlSurface surface);
			public LeaveDelegate? OnLeave { get; init; }
			protected override void Leave(ZwpTabletPadV2 eventSender, uint serial, WlSurface surface) => OnLeave?.Invoke(eventSender, serial, surface);
			public delegate void RemovedDelegate(ZwpTabletPadV2 eventSender);
			public RemovedDelegate? OnRemoved { get; init; }
			protected override void Removed(ZwpTabletPadV2 eventSender) => OnRemoved?.Invoke(eventSender);
		}
	}
	/// <summary>
	/// Compositor-side resource. Each method's opcode equals the event's position in ProxyType.
	/// </summary>
	public sealed class Server : NWayland.Server.WlResource, NWayland.Interop.IWlProxyTypeDescriptorProvider
	{
		public static new NWayland.Interop.WlProxyTypeDescriptor ProxyType => ZwpTabletPadV2.ProxyType;
		internal Server(NWayland.Server.WlResourceCreationContext context) : base(context) { }
		/// <summary>
		/// Allocates a new object id and returns the pad group resource; requests on it are
		/// delivered to requestsListener.
		/// </summary>
		public ZwpTabletPadGroupV2.Server Group(ZwpTabletPadGroupV2.ServerListener? requestsListener = default) { using (NWayland.Interop.WaylandCallBuilder builder = NWayland.Interop.WaylandCallBuilder.Create(this, 0)) { builder.ArgNewId(); return builder.InvokeNewId<ZwpTabletPadGroupV2.Server>(requestsListener); } }
		public void Path(string path) { using (NWayland.Interop.WaylandCallBuilder builder = NWayland.Interop.WaylandCallBuilder.Create(this, 1)) { builder.Arg(path); builder.Invoke(); } }
		public void Buttons(uint buttons) { using (NWayland.Interop.WaylandCallBuilder builder = NWayland.Interop.WaylandCallBuilder.Create(this, 2)) { builder.Arg(buttons); builder.Invoke(); } }
		public void Done() { using (NWayland.Interop.WaylandCallBuilder builder = NWayland.Interop.WaylandCallBuilder.Create(this, 3)) { builder.Invoke(); } }
		/// <summary>
		/// The enum goes on the wire as its number; for example, Pressed is sent as 1.
		/// </summary>
		public void Button(uint time, uint button, ButtonStateEnum state) { using (NWayland.Interop.WaylandCallBuilder builder = NWayland.Interop.WaylandCallBuilder.Create(this, 4)) { builder.Arg(time); builder.Arg(button); builder.Arg((uint)state); builder.Invoke(); } }
		/// <summary>
		/// Takes server-side resources for the tablet and surface, which are written as object
		/// arguments after the serial.
		/// </summary>
		public void Enter(uint serial, ZwpTabletV2.Server tablet, WlSurface.Server surface) { using (NWayland.Interop.WaylandCallBuilder builder = NWayland.Interop.WaylandCallBuilder.Create(this, 5)) { builder.Arg(serial); builder.Arg(tablet); builder.Arg(surface); builder.Invoke(); } }
		public void Leave(uint serial, WlSurface.Server surface) { using (NWayland.Interop.WaylandCallBuilder builder = NWayland.Interop.WaylandCallBuilder.Create(this, 6)) { builder.Arg(serial); builder.Arg(surface); builder.Invoke(); } }
		public void Removed() { using (NWayland.Interop.WaylandCallBuilder builder = NWayland.Interop.WaylandCallBuilder.Create(this, 7)) { builder.Invoke(); } }
	}
	/// <summary>
	/// Both requests are abstract, so every implementation must handle feedback and destruction.
	/// </summary>
	public abstract class ServerListener : IWlEventsListener
	{
		protected abstract void SetFeedback(ZwpTabletPadV2.Server resource, uint button, string description, uint serial);
		protected abstract void Destroy(ZwpTabletPadV2.Server resource);
		/// <summary>
		/// Opcode 0 decodes button, description and serial from positions 0, 1 and 2, and opcode 1
		/// maps to Destroy.
		/// </summary>
		void IWlEventsListener.DispatchEvent(WlEventArgs arguments) { switch (arguments.Opcode) { case 0: SetFeedback((ZwpTabletPadV2.Server)arguments.Sender, arguments.GetUInt32(0), arguments.GetString(1), arguments.GetUInt32(2)); break; case 1: Destroy((ZwpTabletPadV2.Server)arguments.Sender); break; } }
	}
}
