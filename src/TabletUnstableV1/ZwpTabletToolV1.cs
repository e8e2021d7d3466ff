using NWayland.Interop;
using NWayland.Protocols.Wayland;
using NWayland.Server;
namespace NWayland.Protocols.TabletUnstableV1;
/// <summary>
/// a physical tablet tool
/// <para>
/// An object that represents a physical tool that has been, or is
/// currently in use with a tablet in this seat. Each wp_tablet_tool
/// object stays valid until the client destroys it; the compositor
/// reuses the wp_tablet_tool object to indicate that the object's
/// respective physical tool has come into proximity of a tablet again.
///
/// A wp_tablet_tool object's relation to a physical tool depends on the
/// tablet's ability to report serial numbers. If the tablet supports
/// this capability, then the object represents a specific physical tool
/// and can be identified even when used on multiple tablets.
///
/// A tablet tool has a number of static characteristics, e.g. tool type,
/// hardware_serial and capabilities. These capabilities are sent in an
/// event sequence after the wp_tablet_seat.tool_added event before any
/// actual events from this tool. This initial event sequence is
/// terminated by a wp_tablet_tool.done event.
///
/// Tablet tool events are grouped by wp_tablet_tool.frame events.
/// Any events received before a wp_tablet_tool.frame event should be
/// considered part of the same hardware state change.
/// </para>
/// </summary>
#nullable disable
public sealed partial class ZwpTabletToolV1 : WlProxy, IWlProxyTypeDescriptorProvider
{
	/// <summary>
	/// The order of AddMethod and AddEvent calls fixes the wire opcodes. Requests: set_cursor 0, destroy 1.
	/// Events: type 0, hardware_serial 1, hardware_id_wacom 2, capability 3, done 4, removed 5, proximity_in 6, proximity_out 7, down 8, up 9, motion 10, pressure 11, distance 12, tilt 13, rotation 14, slider 15, wheel 16, button 17, frame 18.
	/// </summary>
	public static WlProxyTypeDescriptor ProxyType { get; } = new WlProxyTypeDescriptor(
		WlInterfaceDescription.Create("zwp_tablet_tool_v1", 1)
			.AddMethod(WlMessageDescription.Create("set_cursor").Add(WlMessageArgumentDescription.UInt32).Add(WlMessageArgumentDescription.Object(WlSurface.ProxyType).AsNullable()).Add(WlMessageArgumentDescription.Int32).Add(WlMessageArgumentDescription.Int32).Build())
			.AddMethod(WlMessageDescription.Create("destroy").IsDestructor().Build())
			.AddEvent(WlMessageDescription.Create("type").Add(WlMessageArgumentDescription.UInt32).Build())
			.AddEvent(WlMessageDescription.Create("hardware_serial").Add(WlMessageArgumentDescription.UInt32).Add(WlMessageArgumentDescription.UInt32).Build())
			.AddEvent(WlMessageDescription.Create("hardware_id_wacom").Add(WlMessageArgumentDescription.UInt32).Add(WlMessageArgumentDescription.UInt32).Build())
			.AddEvent(WlMessageDescription.Create("capability").Add(WlMessageArgumentDescription.UInt32).Build())
			.AddEvent(WlMessageDescription.Create("done").Build())
			.AddEvent(WlMessageDescription.Create("removed").Build())
			.AddEvent(WlMessageDescription.Create("proximity_in").Add(WlMessageArgumentDescription.UInt32).Add(WlMessageArgumentDescription.Object(ZwpTabletV1.ProxyType)).Add(WlMessageArgumentDescription.Object(WlSurface.ProxyType)).Build())
			.AddEvent(WlMessageDescription.Create("proximity_out").Build())
			.AddEvent(WlMessageDescription.Create("down").Add(WlMessageArgumentDescription.UInt32).Build())
			.AddEvent(WlMessageDescription.Create("up").Build())
			.AddEvent(WlMessageDescription.Create("motion").Add(WlMessageArgumentDescription.Fixed).Add(WlMessageArgumentDescription.Fixed).Build())
			.AddEvent(WlMessageDescription.Create("pressure").Add(WlMessageArgumentDescription.UInt32).Build())
			.AddEvent(WlMessageDescription.Create("distance").Add(WlMessageArgumentDescription.UInt32).Build())
			.AddEvent(WlMessageDescription.Create("tilt").Add(WlMessageArgumentDescription.Int32).Add(WlMessageArgumentDescription.Int32).Build())
			.AddEvent(WlMessageDescription.Create("rotation").Add(WlMessageArgumentDescription.Int32).Build())
			.AddEvent(WlMessageDescription.Create("slider").Add(WlMessageArgumentDescription.Int32).Build())
			.AddEvent(WlMessageDescription.Create("wheel").Add(WlMessageArgumentDescription.Int32).Add(WlMessageArgumentDescription.Int32).Build())
			.AddEvent(WlMessageDescription.Create("button").Add(WlMessageArgumentDescription.UInt32).Add(WlMessageArgumentDescription.UInt32).Add(WlMessageArgumentDescription.UInt32).Build())
			.AddEvent(WlMessageDescription.Create("frame").Add(WlMessageArgumentDescription.UInt32).Build())
			.AddError(0, "role", "given wl_surface has another role")
			.Build()
	, typeof(ZwpTabletToolV1)
	, static ctx => new ZwpTabletToolV1(ctx)
	, false
	, typeof(Server), static ctx => new Server(ctx)
	);
	/// <summary>
	/// The constructor is private, so instances come only from the factory registered in ProxyType.
	/// </summary>
	private ZwpTabletToolV1(WlProxyCreationContext context)
		: base(context)
	{}
	public static ZwpTabletToolV1 Bind(WlRegistry registry, uint name, uint version, Listener eventsListener = null, IWlTargetQueue dispatchOnQueue = null)
	{
		return registry.Bind<ZwpTabletToolV1>(name, version, eventsListener, dispatchOnQueue);
	}
	/// <summary>
	/// a physical tool type
	/// <para>
	/// Describes the physical type of a tool. The physical type of a tool
	/// generally defines its base usage.
	///
	/// The mouse tool represents a mouse-shaped tool that is not a relative
	/// device but bound to the tablet's surface, providing absolute
	/// coordinates.
	///
	/// The lens tool is a mouse-shaped tool with an attached lens to
	/// provide precision focus.
	/// </para>
	/// </summary>
	public enum TypeEnum : uint
	{
		/// <summary>
		/// Pen
		/// </summary>
		Pen = 0x140,
		/// <summary>
		/// Eraser
		/// </summary>
		Eraser = 0x141,
		/// <summary>
		/// Brush
		/// </summary>
		Brush = 0x142,
		/// <summary>
		/// Pencil
		/// </summary>
		Pencil = 0x143,
		/// <summary>
		/// Airbrush
		/// </summary>
		Airbrush = 0x144,
		/// <summary>
		/// Finger
		/// </summary>
		Finger = 0x145,
		/// <summary>
		/// Mouse
		/// </summary>
		Mouse = 0x146,
		/// <summary>
		/// Lens
		/// </summary>
		Lens = 0x147,
	}
	/// <summary>
	/// capability flags for a tool
	/// <para>
	/// Describes extra capabilities on a tablet.
	///
	/// Any tool must provide x and y values, extra axes are
	/// device-specific.
	/// </para>
	/// </summary>
	public enum CapabilityEnum : uint
	{
		/// <summary>
		/// Tilt axes
		/// </summary>
		Tilt = 1,
		/// <summary>
		/// Pressure axis
		/// </summary>
		Pressure = 2,
		/// <summary>
		/// Distance axis
		/// </summary>
		Distance = 3,
		/// <summary>
		/// Z-rotation axis
		/// </summary>
		Rotation = 4,
		/// <summary>
		/// Slider axis
		/// </summary>
		Slider = 5,
		/// <summary>
		/// Wheel axis
		/// </summary>
		Wheel = 6,
	}
	/// <summary>
	/// physical button state
	/// <para>
	/// Describes the physical state of a button that produced the button event.
	/// </para>
	/// </summary>
	public enum ButtonStateEnum : uint
	{
		/// <summary>
		/// button is not pressed
		/// </summary>
		Released = 0,
		/// <summary>
		/// button is pressed
		/// </summary>
		Pressed = 1,
	}
	public enum ErrorEnum : uint
	{
		/// <summary>
		/// given wl_surface has another role
		/// </summary>
		Role = 0,
	}
	/// <summary>
	/// Handles the events of zwp_tablet_tool_v1; every handler is an empty virtual.
	/// </summary>
	public abstract class Listener : IWlEventsListener
	{
		/// <summary>
		/// tool type
		/// <para>
		/// The tool type is the high-level type of the tool and usually decides
		/// the interaction expected from this tool.
		///
		/// This event is sent in the initial burst of events before the
		/// wp_tablet_tool.done event.
		/// </para>
		/// </summary>
		protected virtual void Type(ZwpTabletToolV1 eventSender, TypeEnum toolType)
		{}
		/// <summary>
		/// unique hardware serial number of the tool
		/// <para>
		/// If the physical tool can be identified by a unique 64-bit serial
		/// number, this event notifies the client of this serial number.
		///
		/// If multiple tablets are available in the same seat and the tool is
		/// uniquely identifiable by the serial number, that tool may move
		/// between tablets.
		///
		/// Otherwise, if the tool has no serial number and this event is
		/// missing, the tool is tied to the tablet it first comes into
		/// proximity with. Even if the physical tool is used on multiple
		/// tablets, separate wp_tablet_tool objects will be created, one per
		/// tablet.
		///
		/// This event is sent in the initial burst of events before the
		/// wp_tablet_tool.done event.
		/// </para>
		/// </summary>
		protected virtual void HardwareSerial(ZwpTabletToolV1 eventSender, uint hardwareSerialHi, uint hardwareSerialLo)
		{}
		/// <summary>
		/// hardware id notification in Wacom's format
		/// <para>
		/// This event notifies the client of a hardware id available on this tool.
		///
		/// The hardware id is a device-specific 64-bit id that provides extra
		/// information about the tool in use, beyond the wl_tool.type
		/// enumeration. The format of the id is specific to tablets made by
		/// Wacom Inc. For example, the hardware id of a Wacom Grip
		/// Pen (a stylus) is 0x802.
		///
		/// This event is sent in the initial burst of events before the
		/// wp_tablet_tool.done event.
		/// </para>
		/// </summary>
		protected virtual void HardwareIdWacom(ZwpTabletToolV1 eventSender, uint hardwareIdHi, uint hardwareIdLo)
		{}
		/// <summary>
		/// tool capability notification
		/// <para>
		/// This event notifies the client of any capabilities of this tool,
		/// beyond the main set of x/y axes and tip up/down detection.
		///
		/// One event is sent for each extra capability available on this tool.
		///
		/// This event is sent in the initial burst of events before the
		/// wp_tablet_tool.done event.
		/// </para>
		/// </summary>
		protected virtual void Capability(ZwpTabletToolV1 eventSender, CapabilityEnum capability)
		{}
		/// <summary>
		/// tool description events sequence complete
		/// <para>
		/// This event signals the end of the initial burst of descriptive
		/// events. A client may consider the static description of the tool to
		/// be complete and finalize initialization of the tool.
		/// </para>
		/// </summary>
		protected virtual void Done(ZwpTabletToolV1 eventSender)
		{}
		/// <summary>
		/// tool removed
		/// <para>
		/// This event is sent when the tool is removed from the system and will
		/// send no further events. Should the physical tool come back into
		/// proximity later, a new wp_tablet_tool object will be created.
		///
		/// It is compositor-dependent when a tool is removed. A compositor may
		/// remove a tool on proximity out, tablet removal or any other reason.
		/// A compositor may also keep a tool alive until shutdown.
		///
		/// If the tool is currently in proximity, a proximity_out event will be
		/// sent before the removed event. See wp_tablet_tool.proximity_out for
		/// the handling of any buttons logically down.
		///
		/// When this event is received, the client must wp_tablet_tool.destroy
		/// the object.
		/// </para>
		/// </summary>
		protected virtual void Removed(ZwpTabletToolV1 eventSender)
		{}
		/// <summary>
		/// proximity in event
		/// <para>
		/// Notification that this tool is focused on a certain surface.
		///
		/// This event can be received when the tool has moved from one surface to
		/// another, or when the tool has come back into proximity above the
		/// surface.
		///
		/// If any button is logically down when the tool comes into proximity,
		/// the respective button event is sent after the proximity_in event but
		/// within the same frame as the proximity_in event.
		/// </para>
		/// </summary>
		protected virtual void ProximityIn(ZwpTabletToolV1 eventSender, uint serial, ZwpTabletV1 tablet, WlSurface surface)
		{}
		/// <summary>
		/// proximity out event
		/// <para>
		/// Notification that this tool has either left proximity, or is no
		/// longer focused on a certain surface.
		///
		/// When the tablet tool leaves proximity of the tablet, button release
		/// events are sent for each button that was held down at the time of
		/// leaving proximity. These events are sent before the proximity_out
		/// event but within the same wp_tablet.frame.
		///
		/// If the tool stays within proximity of the tablet, but the focus
		/// changes from one surface to another, a button release event may not
		/// be sent until the button is actually released or the tool leaves the
		/// proximity of the tablet.
		/// </para>
		/// </summary>
		protected virtual void ProximityOut(ZwpTabletToolV1 eventSender)
		{}
		/// <summary>
		/// tablet tool is making contact
		/// <para>
		/// Sent whenever the tablet tool comes in contact with the surface of the
		/// tablet.
		///
		/// If the tool is already in contact with the tablet when entering the
		/// input region, the client owning said region will receive a
		/// wp_tablet.proximity_in event, followed by a wp_tablet.down
		/// event and a wp_tablet.frame event.
		///
		/// Note that this event describes logical contact, not physical
		/// contact. On some devices, a compositor may not consider a tool in
		/// logical contact until a minimum physical pressure threshold is
		/// exceeded.
		/// </para>
		/// </summary>
		protected virtual void Down(ZwpTabletToolV1 eventSender, uint serial)
		{}
		/// <summary>
		/// tablet tool is no longer making contact
		/// <para>
		/// Sent whenever the tablet tool stops making contact with the surface of
		/// the tablet, or when the tablet tool moves out of the input region
		/// and the compositor grab (if any) is dismissed.
		///
		/// If the tablet tool moves out of the input region while in contact
		/// with the surface of the tablet and the compositor does not have an
		/// ongoing grab on the surface, the client owning said region will
		/// receive a wp_tablet.up event, followed by a wp_tablet.proximity_out
		/// event and a wp_tablet.frame event. If the compositor has an ongoing
		/// grab on this device, this event sequence is sent whenever the grab
		/// is dismissed in the future.
		///
		/// Note that this event describes logical contact, not physical
		/// contact. On some devices, a compositor may not consider a tool out
		/// of logical contact until physical pressure falls below a specific
		/// threshold.
		/// </para>
		/// </summary>
		protected virtual void Up(ZwpTabletToolV1 eventSender)
		{}
		/// <summary>
		/// motion event
		/// <para>
		/// Sent whenever a tablet tool moves.
		/// </para>
		/// </summary>
		protected virtual void Motion(ZwpTabletToolV1 eventSender, WlFixed x, WlFixed y)
		{}
		/// <summary>
		/// pressure change event
		/// <para>
		/// Sent whenever the pressure axis on a tool changes. The value of this
		/// event is normalized to a value between 0 and 65535.
		///
		/// Note that pressure may be nonzero even when a tool is not in logical
		/// contact. See the down and up events for more details.
		/// </para>
		/// </summary>
		protected virtual void Pressure(ZwpTabletToolV1 eventSender, uint pressure)
		{}
		/// <summary>
		/// distance change event
		/// <para>
		/// Sent whenever the distance axis on a tool changes. The value of this
		/// event is normalized to a value between 0 and 65535.
		///
		/// Note that distance may be nonzero even when a tool is not in logical
		/// contact. See the down and up events for more details.
		/// </para>
		/// </summary>
		protected virtual void Distance(ZwpTabletToolV1 eventSender, uint distance)
		{}
		/// <summary>
		/// tilt change event
		/// <para>
		/// Sent whenever one or both of the tilt axes on a tool change. Each tilt
		/// value is in 0.01 of a degree, relative to the z-axis of the tablet.
		/// The angle is positive when the top of a tool tilts along the
		/// positive x or y axis.
		/// </para>
		/// </summary>
		protected virtual void Tilt(ZwpTabletToolV1 eventSender, int tiltX, int tiltY)
		{}
		/// <summary>
		/// z-rotation change event
		/// <para>
		/// Sent whenever the z-rotation axis on the tool changes. The
		/// rotation value is in 0.01 of a degree clockwise from the tool's
		/// logical neutral position.
		/// </para>
		/// </summary>
		protected virtual void Rotation(ZwpTabletToolV1 eventSender, int degrees)
		{}
		/// <summary>
		/// Slider position change event
		/// <para>
		/// Sent whenever the slider position on the tool changes. The
		/// value is normalized between -65535 and 65535, with 0 as the logical
		/// neutral position of the slider.
		///
		/// The slider is available on e.g. the Wacom Airbrush tool.
		/// </para>
		/// </summary>
		protected virtual void Slider(ZwpTabletToolV1 eventSender, int position)
		{}
		/// <summary>
		/// Wheel delta event
		/// <para>
		/// Sent whenever the wheel on the tool emits an event. This event
		/// contains two values for the same axis change. The degrees value is
		/// in 0.01 of a degree in the same orientation as the
		/// wl_pointer.vertical_scroll axis. The clicks value is in discrete
		/// logical clicks of the mouse wheel. This value may be zero if the
		/// movement of the wheel was less than one logical click.
		///
		/// Clients should choose either value and avoid mixing degrees and
		/// clicks. The compositor may accumulate values smaller than a logical
		/// click and emulate click events when a certain threshold is met.
		/// Thus, wl_tablet_tool.wheel events with non-zero clicks values may
		/// have different degrees values.
		/// </para>
		/// </summary>
		protected virtual void Wheel(ZwpTabletToolV1 eventSender, int degrees, int clicks)
		{}
		/// <summary>
		/// button event
		/// <para>
		/// Sent whenever a button on the tool is pressed or released.
		///
		/// If a button is held down when the tool moves in or out of proximity,
		/// button events are generated by the compositor. See
		/// wp_tablet_tool.proximity_in and wp_tablet_tool.proximity_out for
		/// details.
		/// </para>
		/// </summary>
		protected virtual void Button(ZwpTabletToolV1 eventSender, uint serial, uint button, ButtonStateEnum state)
		{}
		/// <summary>
		/// frame event
		/// <para>
		/// Marks the end of a series of axis and/or button updates from the
		/// tablet. The Wayland protocol requires axis updates to be sent
		/// sequentially, however all events within a frame should be considered
		/// one hardware event.
		/// </para>
		/// </summary>
		protected virtual void Frame(ZwpTabletToolV1 eventSender, uint time)
		{}
		void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
		{
			// The cases follow the event order in ProxyType; any other opcode is dropped.
			switch (arguments.Opcode)
			{
				case 0:
					Type((ZwpTabletToolV1)arguments.Sender, (TypeEnum)arguments.GetUInt32(0));
					break;
				case 1:
					HardwareSerial((ZwpTabletToolV1)arguments.Sender, arguments.GetUInt32(0), arguments.GetUInt32(1));
					break;
				case 2:
					HardwareIdWacom((ZwpTabletToolV1)arguments.Sender, arguments.GetUInt32(0), arguments.GetUInt32(1));
					break;
				case 3:
					Capability((ZwpTabletToolV1)arguments.Sender, (CapabilityEnum)arguments.GetUInt32(0));
					break;
				case 4:
					Done((ZwpTabletToolV1)arguments.Sender);
					break;
				case 5:
					Removed((ZwpTabletToolV1)arguments.Sender);
					break;
				case 6:
					ProximityIn((ZwpTabletToolV1)arguments.Sender, arguments.GetUInt32(0), arguments.GetProxy<ZwpTabletV1>(1), arguments.GetProxy<WlSurface>(2));
					break;
				case 7:
					ProximityOut((ZwpTabletToolV1)arguments.Sender);
					break;
				case 8:
					Down((ZwpTabletToolV1)arguments.Sender, arguments.GetUInt32(0));
					break;
				case 9:
					Up((ZwpTabletToolV1)arguments.Sender);
					break;
				case 10:
					Motion((ZwpTabletToolV1)arguments.Sender, arguments.GetWlFixed(0), arguments.GetWlFixed(1));
					break;
				case 11:
					Pressure((ZwpTabletToolV1)arguments.Sender, arguments.GetUInt32(0));
					break;
				case 12:
					Distance((ZwpTabletToolV1)arguments.Sender, arguments.GetUInt32(0));
					break;
				case 13:
					Tilt((ZwpTabletToolV1)arguments.Sender, arguments.GetInt32(0), arguments.GetInt32(1));
					break;
				case 14:
					Rotation((ZwpTabletToolV1)arguments.Sender, arguments.GetInt32(0));
					break;
				case 15:
					Slider((ZwpTabletToolV1)arguments.Sender, arguments.GetInt32(0));
					break;
				case 16:
					Wheel((ZwpTabletToolV1)arguments.Sender, arguments.GetInt32(0), arguments.GetInt32(1));
					break;
				case 17:
					Button((ZwpTabletToolV1)arguments.Sender, arguments.GetUInt32(0), arguments.GetUInt32(1), (ButtonStateEnum)arguments.GetUInt32(2));
					break;
				case 18:
					Frame((ZwpTabletToolV1)arguments.Sender, arguments.GetUInt32(0));
					break;
			}
		}
		/// <summary>
		/// Relays each event to an init-only delegate; an unset delegate drops the event.
		/// </summary>
		public sealed class Relay : Listener
		{
			public delegate void TypeDelegate(ZwpTabletToolV1 eventSender, TypeEnum toolType);
			public TypeDelegate OnType { get; init; }
			protected override void Type(ZwpTabletToolV1 eventSender, TypeEnum toolType)
			{
				OnType?.Invoke(eventSender, toolType);
			}
			public delegate void HardwareSerialDelegate(ZwpTabletToolV1 eventSender, uint hardwareSerialHi, uint hardwareSerialLo);
			public HardwareSerialDelegate OnHardwareSerial { get; init; }
			protected override void HardwareSerial(ZwpTabletToolV1 eventSender, uint hardwareSerialHi, uint hardwareSerialLo)
			{
				OnHardwareSerial?.Invoke(eventSender, hardwareSerialHi, hardwareSerialLo);
			}
			public delegate void HardwareIdWacomDelegate(ZwpTabletToolV1 eventSender, uint hardwareIdHi, uint hardwareIdLo);
			public HardwareIdWacomDelegate OnHardwareIdWacom { get; init; }
			protected override void HardwareIdWacom(ZwpTabletToolV1 eventSender, uint hardwareIdHi, uint hardwareIdLo)
			{
				OnHardwareIdWacom?.Invoke(eventSender, hardwareIdHi, hardwareIdLo);
			}
			public delegate void CapabilityDelegate(ZwpTabletToolV1 eventSender, CapabilityEnum capability);
			public CapabilityDelegate OnCapability { get; init; }
			protected override void Capability(ZwpTabletToolV1 eventSender, CapabilityEnum capability)
			{
				OnCapability?.Invoke(eventSender, capability);
			}
			public delegate void DoneDelegate(ZwpTabletToolV1 eventSender);
			public DoneDelegate OnDone { get; init; }
			protected override void Done(ZwpTabletToolV1 eventSender)
			{
				OnDone?.Invoke(eventSender);
			}
			public delegate void RemovedDelegate(ZwpTabletToolV1 eventSender);
			public RemovedDelegate OnRemoved { get; init; }
			protected override void Removed(ZwpTabletToolV1 eventSender)
			{
				OnRemoved?.Invoke(eventSender);
			}
			public delegate void ProximityInDelegate(ZwpTabletToolV1 eventSender, uint serial, ZwpTabletV1 tablet, WlSurface surface);
			public ProximityInDelegate OnProximityIn { get; init; }
			protected override void ProximityIn(ZwpTabletToolV1 eventSender, uint serial, ZwpTabletV1 tablet, WlSurface surface)
			{
				OnProximityIn?.Invoke(eventSender, serial, tablet, surface);
			}
			public delegate void ProximityOutDelegate(ZwpTabletToolV1 eventSender);
			public ProximityOutDelegate OnProximityOut { get; init; }
			protected override void ProximityOut(ZwpTabletToolV1 eventSender)
			{
				OnProximityOut?.Invoke(eventSender);
			}
			public delegate void DownDelegate(ZwpTabletToolV1 eventSender, uint serial);
			public DownDelegate OnDown { get; init; }
			protected override void Down(ZwpTabletToolV1 eventSender, uint serial)
			{
				OnDown?.Invoke(eventSender, serial);
			}
			public delegate void UpDelegate(ZwpTabletToolV1 eventSender);
			public UpDelegate OnUp { get; init; }
			protected override void Up(ZwpTabletToolV1 eventSender)
			{
				OnUp?.Invoke(eventSender);
			}
			public delegate void MotionDelegate(ZwpTabletToolV1 eventSender, WlFixed x, WlFixed y);
			public MotionDelegate OnMotion { get; init; }
			protected override void Motion(ZwpTabletToolV1 eventSender, WlFixed x, WlFixed y)
			{
				OnMotion?.Invoke(eventSender, x, y);
			}
			public delegate void PressureDelegate(ZwpTabletToolV1 eventSender, uint pressure);
			public PressureDelegate OnPressure { get; init; }
			protected override void Pressure(ZwpTabletToolV1 eventSender, uint pressure)
			{
				OnPressure?.Invoke(eventSender, pressure);
			}
			public delegate void DistanceDelegate(ZwpTabletToolV1 eventSender, uint distance);
			public DistanceDelegate OnDistance { get; init; }
			protected override void Distance(ZwpTabletToolV1 eventSender, uint distance)
			{
				OnDistance?.Invoke(eventSender, distance);
			}
			public delegate void TiltDelegate(ZwpTabletToolV1 eventSender, int tiltX, int tiltY);
			public TiltDelegate OnTilt { get; init; }
			protected override void Tilt(ZwpTabletToolV1 eventSender, int tiltX, int tiltY)
			{
				OnTilt?.Invoke(eventSender, tiltX, tiltY);
			}
			public delegate void RotationDelegate(ZwpTabletToolV1 eventSender, int degrees);
			public RotationDelegate OnRotation { get; init; }
			protected override void Rotation(ZwpTabletToolV1 eventSender, int degrees)
			{
				OnRotation?.Invoke(eventSender, degrees);
			}
			public delegate void SliderDelegate(ZwpTabletToolV1 eventSender, int position);
			public SliderDelegate OnSlider { get; init; }
			protected override void Slider(ZwpTabletToolV1 eventSender, int position)
			{
				OnSlider?.Invoke(eventSender, position);
			}
			public delegate void WheelDelegate(ZwpTabletToolV1 eventSender, int degrees, int clicks);
			public WheelDelegate OnWheel { get; init; }
			protected override void Wheel(ZwpTabletToolV1 eventSender, int degrees, int clicks)
			{
				OnWheel?.Invoke(eventSender, degrees, clicks);
			}
			public delegate void ButtonDelegate(ZwpTabletToolV1 eventSender, uint serial, uint button, ButtonStateEnum state);
			public ButtonDelegate OnButton { get; init; }
			protected override void Button(ZwpTabletToolV1 eventSender, uint serial, uint button, ButtonStateEnum state)
			{
				OnButton?.Invoke(eventSender, serial, button, state);
			}
			public delegate void FrameDelegate(ZwpTabletToolV1 eventSender, uint time);
			public FrameDelegate OnFrame { get; init; }
			protected override void Frame(ZwpTabletToolV1 eventSender, uint time)
			{
				OnFrame?.Invoke(eventSender, time);
			}
		}
	}
	/// <summary>
	/// Wraps an existing native proxy handle into a <see cref="ZwpTabletToolV1" /> instance.
	/// </summary>
	public static ZwpTabletToolV1 Import(WlDisplay display, IWlTargetQueue queue, nint handle, bool ownsHandle, IWlEventsListener listener)
	{
		return (ZwpTabletToolV1)WlProxy.Import(ZwpTabletToolV1.ProxyType, display, queue, handle, ownsHandle, listener);
	}
	/// <summary>
	/// set the tablet tool's surface
	/// <para>
	/// Sets the surface of the cursor used for this tool on the given
	/// tablet. This request only takes effect if the tool is in proximity
	/// of one of the requesting client's surfaces or the surface parameter
	/// is the current pointer surface. If there was a previous surface set
	/// with this request it is replaced. If surface is NULL, the cursor
	/// image is hidden.
	///
	/// The parameters hotspot_x and hotspot_y define the position of the
	/// pointer surface relative to the pointer location. Its top-left corner
	/// is always at (x, y) - (hotspot_x, hotspot_y), where (x, y) are the
	/// coordinates of the pointer location, in surface-local coordinates.
	///
	/// On surface.attach requests to the pointer surface, hotspot_x and
	/// hotspot_y are decremented by the x and y parameters passed to the
	/// request. Attach must be confirmed by wl_surface.commit as usual.
	///
	/// The hotspot can also be updated by passing the currently set pointer
	/// surface to this request with new values for hotspot_x and hotspot_y.
	///
	/// The current and pending input regions of the wl_surface are cleared,
	/// and wl_surface.set_input_region is ignored until the wl_surface is no
	/// longer used as the cursor. When the use as a cursor ends, the current
	/// and pending input regions become undefined, and the wl_surface is
	/// unmapped.
	///
	/// This request gives the surface the role of a cursor. The role
	/// assigned by this request is the same as assigned by
	/// wl_pointer.set_cursor meaning the same surface can be
	/// used both as a wl_pointer cursor and a wp_tablet cursor. If the
	/// surface already has another role, it raises a protocol error.
	/// The surface may be used on multiple tablets and across multiple
	/// seats.
	/// </para>
	/// </summary>
	public void SetCursor(uint serial, WlSurface surface, int hotspotX, int hotspotY)
	{
		using var builder = WaylandCallBuilder.Create(this, 0u);
		builder.Arg(serial);
		builder.Arg(surface);
		builder.Arg(hotspotX);
		builder.Arg(hotspotY);
		builder.Invoke();
	}
	/// <summary>
	/// destroy the tool object
	/// <para>
	/// This destroys the client's resource for this tool object.
	/// </para>
	/// </summary>
	public void Destroy()
	{
		using var builder = WaylandCallBuilder.Create(this, 1u);
		builder.Invoke();
	}
	/// <summary>
	/// Server-side resource of a ZwpTabletToolV1 object, used to send its events to the client.
	/// </summary>
	public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider
	{
		public static WlProxyTypeDescriptor ProxyType => ZwpTabletToolV1.ProxyType;
		internal Server(WlResourceCreationContext context)
			: base(context)
		{}
		/// <summary>
		/// tool type
		/// <para>
		/// The tool type is the high-level type of the tool and usually decides
		/// the interaction expected from this tool.
		///
		/// This event is sent in the initial burst of events before the
		/// wp_tablet_tool.done event.
		/// </para>
		/// </summary>
		public void Type(TypeEnum toolType)
		{
			using var builder = WaylandCallBuilder.Create(this, 0u);
			builder.Arg((uint)toolType);
			builder.Invoke();
		}
		/// <summary>
		/// unique hardware serial number of the tool
		/// <para>
		/// If the physical tool can be identified by a unique 64-bit serial
		/// number, this event notifies the client of this serial number.
		///
		/// If multiple tablets are available in the same seat and the tool is
		/// uniquely identifiable by the serial number, that tool may move
		/// between tablets.
		///
		/// Otherwise, if the tool has no serial number and this event is
		/// missing, the tool is tied to the tablet it first comes into
		/// proximity with. Even if the physical tool is used on multiple
		/// tablets, separate wp_tablet_tool objects will be created, one per
		/// tablet.
		///
		/// This event is sent in the initial burst of events before the
		/// wp_tablet_tool.done event.
		/// </para>
		/// </summary>
		public void HardwareSerial(uint hardwareSerialHi, uint hardwareSerialLo)
		{
			using var builder = WaylandCallBuilder.Create(this, 1u);
			builder.Arg(hardwareSerialHi);
			builder.Arg(hardwareSerialLo);
			builder.Invoke();
		}
		/// <summary>
		/// hardware id notification in Wacom's format
		/// <para>
		/// This event notifies the client of a hardware id available on this tool.
		///
		/// The hardware id is a device-specific 64-bit id that provides extra
		/// information about the tool in use, beyond the wl_tool.type
		/// enumeration. The format of the id is specific to tablets made by
		/// Wacom Inc. For example, the hardware id of a Wacom Grip
		/// Pen (a stylus) is 0x802.
		///
		/// This event is sent in the initial burst of events before the
		/// wp_tablet_tool.done event.
		/// </para>
		/// </summary>
		public void HardwareIdWacom(uint hardwareIdHi, uint hardwareIdLo)
		{
			using var builder = WaylandCallBuilder.Create(this, 2u);
			builder.Arg(hardwareIdHi);
			builder.Arg(hardwareIdLo);
			builder.Invoke();
		}
		/// <summary>
		/// tool capability notification
		/// <para>
		/// This event notifies the client of any capabilities of this tool,
		/// beyond the main set of x/y axes and tip up/down detection.
		///
		/// One event is sent for each extra capability available on this tool.
		///
		/// This event is sent in the initial burst of events before the
		/// wp_tablet_tool.done event.
		/// </para>
		/// </summary>
		public void Capability(CapabilityEnum capability)
		{
			using var builder = WaylandCallBuilder.Create(this, 3u);
			builder.Arg((uint)capability);
			builder.Invoke();
		}
		/// <summary>
		/// tool description events sequence complete
		/// <para>
		/// This event signals the end of the initial burst of descriptive
		/// events. A client may consider the static description of the tool to
		/// be complete and finalize initialization of the tool.
		/// </para>
		/// </summary>
		public void Done()
		{
			using var builder = WaylandCallBuilder.Create(this, 4u);
			builder.Invoke();
		}
		/// <summary>
		/// tool removed
		/// <para>
		/// This event is sent when the tool is removed from the system and will
		/// send no further events. Should the physical tool come back into
		/// proximity later, a new wp_tablet_tool object will be created.
		///
		/// It is compositor-dependent when a tool is removed. A compositor may
		/// remove a tool on proximity out, tablet removal or any other reason.
		/// A compositor may also keep a tool alive until shutdown.
		///
		/// If the tool is currently in proximity, a proximity_out event will be
		/// sent before the removed event. See wp_tablet_tool.proximity_out for
		/// the handling of any buttons logically down.
		///
		/// When this event is received, the client must wp_tablet_tool.destroy
		/// the object.
		/// </para>
		/// </summary>
		public void Removed()
		{
			using var builder = WaylandCallBuilder.Create(this, 5u);
			builder.Invoke();
		}
		/// <summary>
		/// proximity in event
		/// <para>
		/// Notification that this tool is focused on a certain surface.
		///
		/// This event can be received when the tool has moved from one surface to
		/// another, or when the tool has come back into proximity above the
		/// surface.
		///
		/// If any button is logically down when the tool comes into proximity,
		/// the respective button event is sent after the proximity_in event but
		/// within the same frame as the proximity_in event.
		/// </para>
		/// </summary>
		public void ProximityIn(uint serial, ZwpTabletV1.Server tablet, WlSurface.Server surface)
		{
			using var builder = WaylandCallBuilder.Create(this, 6u);
			builder.Arg(serial);
			builder.Arg(tablet);
			builder.Arg(surface);
			builder.Invoke();
		}
		/// <summary>
		/// proximity out event
		/// <para>
		/// Notification that this tool has either left proximity, or is no
		/// longer focused on a certain surface.
		///
		/// When the tablet tool leaves proximity of the tablet, button release
		/// events are sent for each button that was held down at the time of
		/// leaving proximity. These events are sent before the proximity_out
		/// event but within the same wp_tablet.frame.
		///
		/// If the tool stays within proximity of the tablet, but the focus
		/// changes from one surface to another, a button release event may not
		/// be sent until the button is actually released or the tool leaves the
		/// proximity of the tablet.
		/// </para>
		/// </summary>
		public void ProximityOut()
		{
			using var builder = WaylandCallBuilder.Create(this, 7u);
			builder.Invoke();
		}
		/// <summary>
		/// tablet tool is making contact
		/// <para>
		/// Sent whenever the tablet tool comes in contact with the surface of the
		/// tablet.
		///
		/// If the tool is already in contact with the tablet when entering the
		/// input region, the client owning said region will receive a
		/// wp_tablet.proximity_in event, followed by a wp_tablet.down
		/// event and a wp_tablet.frame event.
		///
		/// Note that this event describes logical contact, not physical
		/// contact. On some devices, a compositor may not consider a tool in
		/// logical contact until a minimum physical pressure threshold is
		/// exceeded.
		/// </para>
		/// </summary>
		public void Down(uint serial)
		{
			using var builder = WaylandCallBuilder.Create(this, 8u);
			builder.Arg(serial);
			builder.Invoke();
		}
		/// <summary>
		/// tablet tool is no longer making contact
		/// <para>
		/// Sent whenever the tablet tool stops making contact with the surface of
		/// the tablet, or when the tablet tool moves out of the input region
		/// and the compositor grab (if any) is dismissed.
		///
		/// If the tablet tool moves out of the input region while in contact
		/// with the surface of the tablet and the compositor does not have an
		/// ongoing grab on the surface, the client owning said region will
		/// receive a wp_tablet.up event, followed by a wp_tablet.proximity_out
		/// event and a wp_tablet.frame event. If the compositor has an ongoing
		/// grab on this device, this event sequence is sent whenever the grab
		/// is dismissed in the future.
		///
		/// Note that this event describes logical contact, not physical
		/// contact. On some devices, a compositor may not consider a tool out
		/// of logical contact until physical pressure falls below a specific
		/// threshold.
		/// </para>
		/// </summary>
		public void Up()
		{
			using var builder = WaylandCallBuilder.Create(this, 9u);
			builder.Invoke();
		}
		/// <summary>
		/// motion event
		/// <para>
		/// Sent whenever a tablet tool moves.
		/// </para>
		/// </summary>
		public void Motion(WlFixed x, WlFixed y)
		{
			using var builder = WaylandCallBuilder.Create(this, 10u);
			builder.Arg(x);
			builder.Arg(y);
			builder.Invoke();
		}
		/// <summary>
		/// pressure change event
		/// <para>
		/// Sent whenever the pressure axis on a tool changes. The value of this
		/// event is normalized to a value between 0 and 65535.
		///
		/// Note that pressure may be nonzero even when a tool is not in logical
		/// contact. See the down and up events for more details.
		/// </para>
		/// </summary>
		public void Pressure(uint pressure)
		{
			using var builder = WaylandCallBuilder.Create(this, 11u);
			builder.Arg(pressure);
			builder.Invoke();
		}
		/// <summary>
		/// distance change event
		/// <para>
		/// Sent whenever the distance axis on a tool changes. The value of this
		/// event is normalized to a value between 0 and 65535.
		///
		/// Note that distance may be nonzero even when a tool is not in logical
		/// contact. See the down and up events for more details.
		/// </para>
		/// </summary>
		public void Distance(uint distance)
		{
			using var builder = WaylandCallBuilder.Create(this, 12u);
			builder.Arg(distance);
			builder.Invoke();
		}
		/// <summary>
		/// tilt change event
		/// <para>
		/// Sent whenever one or both of the tilt axes on a tool change. Each tilt
		/// value is in 0.01 of a degree, relative to the z-axis of the tablet.
		/// The angle is positive when the top of a tool tilts along the
		/// positive x or y axis.
		/// </para>
		/// </summary>
		public void Tilt(int tiltX, int tiltY)
		{
			using var builder = WaylandCallBuilder.Create(this, 13u);
			builder.Arg(tiltX);
			builder.Arg(tiltY);
			builder.Invoke();
		}
		/// <summary>
		/// z-rotation change event
		/// <para>
		/// Sent whenever the z-rotation axis on the tool changes. The
		/// rotation value is in 0.01 of a degree clockwise from the tool's
		/// logical neutral position.
		/// </para>
		/// </summary>
		public void Rotation(int degrees)
		{
			using var builder = WaylandCallBuilder.Create(this, 14u);
			builder.Arg(degrees);
			builder.Invoke();
		}
		/// <summary>
		/// Slider position change event
		/// <para>
		/// Sent whenever the slider position on the tool changes. The
		/// value is normalized between -65535 and 65535, with 0 as the logical
		/// neutral position of the slider.
		///
		/// The slider is available on e.g. the Wacom Airbrush tool.
		/// </para>
		/// </summary>
		public void Slider(int position)
		{
			using var builder = WaylandCallBuilder.Create(this, 15u);
			builder.Arg(position);
			builder.Invoke();
		}
		/// <summary>
		/// Wheel delta event
		/// <para>
		/// Sent whenever the wheel on the tool emits an event. This event
		/// contains two values for the same axis change. The degrees value is
		/// in 0.01 of a degree in the same orientation as the
		/// wl_pointer.vertical_scroll axis. The clicks value is in discrete
		/// logical clicks of the mouse wheel. This value may be zero if the
		/// movement of the wheel was less than one logical click.
		///
		/// Clients should choose either value and avoid mixing degrees and
		/// clicks. The compositor may accumulate values smaller than a logical
		/// click and emulate click events when a certain threshold is met.
		/// Thus, wl_tablet_tool.wheel events with non-zero clicks values may
		/// have different degrees values.
		/// </para>
		/// </summary>
		public void Wheel(int degrees, int clicks)
		{
			using var builder = WaylandCallBuilder.Create(this, 16u);
			builder.Arg(degrees);
			builder.Arg(clicks);
			builder.Invoke();
		}
		/// <summary>
		/// button event
		/// <para>
		/// Sent whenever a button on the tool is pressed or released.
		///
		/// If a button is held down when the tool moves in or out of proximity,
		/// button events are generated by the compositor. See
		/// wp_tablet_tool.proximity_in and wp_tablet_tool.proximity_out for
		/// details.
		/// </para>
		/// </summary>
		public void Button(uint serial, uint button, ButtonStateEnum state)
		{
			using var builder = WaylandCallBuilder.Create(this, 17u);
			builder.Arg(serial);
			builder.Arg(button);
			builder.Arg((uint)state);
			builder.Invoke();
		}
		/// <summary>
		/// frame event
		/// <para>
		/// Marks the end of a series of axis and/or button updates from the
		/// tablet. The Wayland protocol requires axis updates to be sent
		/// sequentially, however all events within a frame should be considered
		/// one hardware event.
		/// </para>
		/// </summary>
		public void Frame(uint time)
		{
			using var builder = WaylandCallBuilder.Create(this, 18u);
			builder.Arg(time);
			builder.Invoke();
		}
		/// <summary>
		/// Posts one of the codes of <see cref="ErrorEnum" /> to the client.
		/// </summary>
		public void PostError(ErrorEnum code, string message = null) => base.PostError((uint)code, message);
	}
	/// <summary>
	/// Handles the requests of zwp_tablet_tool_v1 from clients.
	/// </summary>
	public abstract class ServerListener : IWlEventsListener
	{
		/// <summary>
		/// set the tablet tool's surface
		/// <para>
		/// Sets the surface of the cursor used for this tool on the given
		/// tablet. This request only takes effect if the tool is in proximity
		/// of one of the requesting client's surfaces or the surface parameter
		/// is the current pointer surface. If there was a previous surface set
		/// with this request it is replaced. If surface is NULL, the cursor
		/// image is hidden.
		///
		/// The parameters hotspot_x and hotspot_y define the position of the
		/// pointer surface relative to the pointer location. Its top-left corner
		/// is always at (x, y) - (hotspot_x, hotspot_y), where (x, y) are the
		/// coordinates of the pointer location, in surface-local coordinates.
		///
		/// On surface.attach requests to the pointer surface, hotspot_x and
		/// hotspot_y are decremented by the x and y parameters passed to the
		/// request. Attach must be confirmed by wl_surface.commit as usual.
		///
		/// The hotspot can also be updated by passing the currently set pointer
		/// surface to this request with new values for hotspot_x and hotspot_y.
		///
		/// The current and pending input regions of the wl_surface are cleared,
		/// and wl_surface.set_input_region is ignored until the wl_surface is no
		/// longer used as the cursor. When the use as a cursor ends, the current
		/// and pending input regions become undefined, and the wl_surface is
		/// unmapped.
		///
		/// This request gives the surface the role of a cursor. The role
		/// assigned by this request is the same as assigned by
		/// wl_pointer.set_cursor meaning the same surface can be
		/// used both as a wl_pointer cursor and a wp_tablet cursor. If the
		/// surface already has another role, it raises a protocol error.
		/// The surface may be used on multiple tablets and across multiple
		/// seats.
		/// </para>
		/// </summary>
		protected abstract void SetCursor(Server resource, uint serial, WlSurface.Server surface, int hotspotX, int hotspotY);
		/// <summary>
		/// destroy the tool object
		/// <para>
		/// This destroys the client's resource for this tool object.
		/// </para>
		/// </summary>
		protected abstract void Destroy(Server resource);
		void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
		{
			switch (arguments.Opcode)
			{
				case 0:
					SetCursor((Server)arguments.Sender, arguments.GetUInt32(0), arguments.GetServerResource<WlSurface.Server>(1), arguments.GetInt32(2), arguments.GetInt32(3));
					break;
				case 1:
					Destroy((Server)arguments.Sender);
					break;
			}
		}
	}
}
