/*
 * Exposes the Wayland wl_pointer interface to clients and to servers. The static ProxyType
 * descriptor lists the interface's requests and events in order, and that order sets the opcodes
 * used throughout the file. On the client side, SetCursor and Release encode requests through
 * WaylandCallBuilder. Incoming events go to a Listener, whose DispatchEvent decodes the arguments
 * by opcode and calls overridable handlers; Relay forwards those handlers to delegates. On the
 * server side, Server encodes the same events outward, and ServerListener decodes the two requests
 * into abstract handlers.
 */
using System;
using System.IO;
using NWayland.Interop;

namespace NWayland.Protocols.Wayland;

public sealed class WlPointer : WlProxy, Interop.IWlProxyTypeDescriptorProvider
{
	/// <summary>
	/// Hands the work to the registry's generic Bind with this type, so the ProxyType factory
	/// builds the instance. The listener and queue are passed through unchanged and may be left at
	/// default.
	/// </summary>
	public static WlPointer Bind
	(
		WlRegistry registry, 
		uint name, 
		uint version, 
		WlPointer.Listener eventsListener = default, 
		IWlTargetQueue dispatchOnQueue = default
	)	
	{
		return registry.Bind<WlPointer>(name, version, eventsListener, dispatchOnQueue);
	}

	/// <summary>
	/// Opcode 0 is the position of set_cursor among the methods in ProxyType. The Arg calls must
	/// follow that message's argument list in order (uint, surface object, int, int), or the
	/// encoded request will not match the descriptor. The using block disposes the builder after
	/// Invoke.
	/// </summary>
	public void SetCursor(uint serial, WlSurface surface, int hotspotX, int hotspotY)
	{
		using ( var call = Interop.WaylandCallBuilder.Create(this, 0) )
		{
			call.Arg(serial);
			call.Arg(surface);
			call.Arg(hotspotX);
			call.Arg(hotspotY);
			call.Invoke();
		}
	}

	/// <summary>
	/// Opcode 1 is the second AddMethod entry, release. The descriptor marks it as a destructor
	/// that exists only from version 3, which IsReleaseAvailable reflects.
	/// </summary>
	public void Release()
	{
		using ( var call = Interop.WaylandCallBuilder.Create(this, 1) )
		{
			call.Invoke();
		}
	}

	/// <summary>
	/// Each availability property compares the bound Version with the SinceVersion given in
	/// ProxyType. For example, a pointer bound at version 5 reports frame, axis_source, axis_stop
	/// and axis_discrete as available. It does not report axis_value120 (8) or
	/// axis_relative_direction (9).
	/// </summary>
	public bool IsReleaseAvailable => Version >= 3;

	public bool IsFrameEventAvailable => Version >= 5;

	public bool IsAxisSourceEventAvailable => Version >= 5;

	public bool IsAxisStopEventAvailable => Version >= 5;

	public bool IsAxisDiscreteEventAvailable => Version >= 5;

	public bool IsAxisValue120EventAvailable => Version >= 8;

	public bool IsAxisRelativeDirectionEventAvailable => Version >= 9;

	/// <summary>
	/// Role = 0 matches the code passed to AddError in ProxyType. Server.PostError sends the value
	/// as a uint.
	/// </summary>
	public enum ErrorEnum
	{
		Role = 0,
	}

	/// <summary>
	/// Travels as a uint. Server.Button casts it to uint, and Listener.DispatchEvent casts the raw
	/// uint back. A received number that matches no member still arrives as an unnamed enum value.
	/// </summary>
	public enum ButtonStateEnum
	{
		Released = 0,
		Pressed = 1,
	}

	/// <summary>
	/// Carried as a uint in the axis, axis_stop, axis_discrete, axis_value120 and
	/// axis_relative_direction events, and cast the same way in both directions.
	/// </summary>
	public enum AxisEnum
	{
		VerticalScroll = 0,
		HorizontalScroll = 1,
	}

	public enum AxisSourceEnum
	{
		Wheel = 0,
		Finger = 1,
		Continuous = 2,
		WheelTilt = 3,
	}

	public enum AxisRelativeDirectionEnum
	{
		Identical = 0,
		Inverted = 1,
	}

	/// <summary>
	/// Private, so client instances come only from the factory lambda given to ProxyType. Bind and
	/// Import both reach it through that lambda.
	/// </summary>
	private WlPointer(Interop.WlProxyCreationContext context) : base(context) { }

	/// <summary>
	/// Wraps an existing native handle using this type's descriptor, passing the display, queue,
	/// ownership flag and listener through to WlProxy.Import. The result is cast back to WlPointer.
	/// </summary>
	public static WlPointer Import
	(
		WlDisplay display,
		IWlTargetQueue? queue,
		nint handle,
		bool ownsHandle,
		Interop.IWlEventsListener listener
	)
	{
		return (WlPointer)WlProxy.Import(ProxyType, display, queue, handle, ownsHandle, listener);
	}

	/// <summary>
	/// Describes the interface as a whole. The name is "wl_pointer" and the declared version is 10.
	/// It lists two requests, then eleven events; their order gives opcodes 0–1 for requests and
	/// 0–10 for events, and the switches and Create calls below depend on that order. The object
	/// argument of set_cursor is marked nullable. The trailing arguments register the client type
	/// and factory, a flag, and the server type and factory.
	/// </summary>
	public static Interop.WlProxyTypeDescriptor ProxyType { get; } = new(
		Interop.WlInterfaceDescription.Create("wl_pointer", 10)
		.AddMethod(Interop.WlMessageDescription.Create("set_cursor")
			.Add(Interop.WlMessageArgumentDescription.UInt32)
			.Add(Interop.WlMessageArgumentDescription.Object(WlSurface.ProxyType).AsNullable())
			.Add(Interop.WlMessageArgumentDescription.Int32)
			.Add(Interop.WlMessageArgumentDescription.Int32)
			.Build())
		.AddMethod(Interop.WlMessageDescription.Create("release")
			.SinceVersion(3)
			.IsDestructor()
			.Build())
		.AddEvent(Interop.WlMessageDescription.Create("enter")
			.Add(Interop.WlMessageArgumentDescription.UInt32)
			.Add(Interop.WlMessageArgumentDescription.Object(WlSurface.ProxyType))
			.Add(Interop.WlMessageArgumentDescription.Fixed)
			.Add(Interop.WlMessageArgumentDescription.Fixed)
			.Build())
		.AddEvent(Interop.WlMessageDescription.Create("leave")
			.Add(Interop.WlMessageArgumentDescription.UInt32)
			.Add(Interop.WlMessageArgumentDescription.Object(WlSurface.ProxyType))
			.Build())
		.AddEvent(Interop.WlMessageDescription.Create("motion")
			.Add(Interop.WlMessageArgumentDescription.UInt32)
			.Add(Interop.WlMessageArgumentDescription.Fixed)
			.Add(Interop.WlMessageArgumentDescription.Fixed)
			.Build())
		.AddEvent(Interop.WlMessageDescription.Create("button")
			.Add(Interop.WlMessageArgumentDescription.UInt32)
			.Add(Interop.WlMessageArgumentDescription.UInt32)
			.Add(Interop.WlMessageArgumentDescription.UInt32)
			.Add(Interop.WlMessageArgumentDescription.UInt32)
			.Build())
		.AddEvent(Interop.WlMessageDescription.Create("axis")
			.Add(Interop.WlMessageArgumentDescription.UInt32)
			.Add(Interop.WlMessageArgumentDescription.UInt32)
			.Add(Interop.WlMessageArgumentDescription.Fixed)
			.Build())
		.AddEvent(Interop.WlMessageDescription.Create("frame")
			.SinceVersion(5)
			.Build())
		.AddEvent(Interop.WlMessageDescription.Create("axis_source")
			.SinceVersion(5)
			.Add(Interop.WlMessageArgumentDescription.UInt32)
			.Build())
		.AddEvent(Interop.WlMessageDescription.Create("axis_stop")
			.SinceVersion(5)
			.Add(Interop.WlMessageArgumentDescription.UInt32)
			.Add(Interop.WlMessageArgumentDescription.UInt32)
			.Build())
		.AddEvent(Interop.WlMessageDescription.Create("axis_discrete")
			.SinceVersion(5)
			.Add(Interop.WlMessageArgumentDescription.UInt32)
			.Add(Interop.WlMessageArgumentDescription.Int32)
			.Build())
		.AddEvent(Interop.WlMessageDescription.Create("axis_value120")
			.SinceVersion(8)
			.Add(Interop.WlMessageArgumentDescription.UInt32)
			.Add(Interop.WlMessageArgumentDescription.Int32)
			.Build())
		.AddEvent(Interop.WlMessageDescription.Create("axis_relative_direction")
			.SinceVersion(9)
			.Add(Interop.WlMessageArgumentDescription.UInt32)
			.Add(Interop.WlMessageArgumentDescription.UInt32)
			.Build())
		.AddError(0, "role", "given wl_surface has another role")
		.Build(),
		typeof(WlPointer),
		(ctx) => new WlPointer(ctx),
		false,
		typeof(WlPointer.Server),
		(ctx) => new WlPointer.Server(ctx)
	);

	/// <summary>
	/// The base for client event handling. Each handler is an empty virtual method, so a subclass
	/// overrides only the events it needs. DispatchEvent is the single entry point that calls them.
	/// </summary>
	public abstract class Listener : Interop.IWlEventsListener
	{
		protected virtual void Enter
		(
			WlPointer eventSender,
			uint serial,
			WlSurface surface,
			WlFixed surfaceX,
			WlFixed surfaceY
		) { }

		protected virtual void Leave
		(
			WlPointer eventSender,
			uint serial,
			WlSurface surface
		) { }

		protected virtual void Motion
		(
			WlPointer eventSender,
			uint time,
			WlFixed surfaceX,
			WlFixed surfaceY
		) { }

		protected virtual void Button
		(
			WlPointer eventSender,
			uint serial,
			uint time,
			uint button,
			WlPointer.ButtonStateEnum state
		) { }

		protected virtual void Axis
		(
			WlPointer eventSender,
			uint time,
			WlPointer.AxisEnum axis,
			WlFixed value
		) { }

		protected virtual void Frame(WlPointer eventSender) { }

		protected virtual void AxisSource
		(
			WlPointer eventSender,
			WlPointer.AxisSourceEnum axisSource
		) { }

		protected virtual void AxisStop
		(
			WlPointer eventSender,
			uint time,
			WlPointer.AxisEnum axis
		) { }

		protected virtual void AxisDiscrete
		(
			WlPointer eventSender,
			WlPointer.AxisEnum axis,
			int discrete
		) { }

		protected virtual void AxisValue120
		(
			WlPointer eventSender,
			WlPointer.AxisEnum axis,
			int value120
		) { }

		protected virtual void AxisRelativeDirection
		(
			WlPointer eventSender,
			WlPointer.AxisEnum axis,
			WlPointer.AxisRelativeDirectionEnum direction
		) { }

		/// <summary>
		/// Maps the event opcode to its handler and reads each argument by index, in the order
		/// ProxyType declares for that event. Enum arguments are read as uint and cast. Opcodes
		/// outside 0–10 match no case and are ignored.
		/// </summary>
		void Interop.IWlEventsListener.DispatchEvent(Interop.WlEventArgs arguments)
		{
			switch ( arguments.Opcode )
			{
			case 0:
				Enter
				(
					(WlPointer)arguments.Sender,
					arguments.GetUInt32(0),
					arguments.GetProxy<WlSurface>(1),
					arguments.GetWlFixed(2),
					arguments.GetWlFixed(3)
				);
				break;
			case 1:
				Leave
				(
					(WlPointer)arguments.Sender,
					arguments.GetUInt32(0),
					arguments.GetProxy<WlSurface>(1)
				);
				break;
			case 2:
				Motion
				(
					(WlPointer)arguments.Sender,
					arguments.GetUInt32(0),
					arguments.GetWlFixed(1),
					arguments.GetWlFixed(2)
				);
				break;
			case 3:
				// Arguments 0–2 are the serial, time and button codes. Argument 3 is the state,
				// read as uint and cast to ButtonStateEnum.
				Button
				(
					(WlPointer)arguments.Sender,
					arguments.GetUInt32(0),
					arguments.GetUInt32(1),
					arguments.GetUInt32(2),
					(ButtonStateEnum)arguments.GetUInt32(3)
				);
				break;
			case 4:
				Axis
				(
					(WlPointer)arguments.Sender,
					arguments.GetUInt32(0),
					(AxisEnum)arguments.GetUInt32(1),
					arguments.GetWlFixed(2)
				);
				break;
			case 5:
				// Frame carries no arguments, so only the sender is passed. The descriptor
				// declares this event only from version 5.
				Frame((WlPointer)arguments.Sender);
				break;
			case 6:
				AxisSource
				(
					(WlPointer)arguments.Sender,
					(AxisSourceEnum)arguments.GetUInt32(0)
				);
				break;
			case 7:
				AxisStop
				(
					(WlPointer)arguments.Sender,
					arguments.GetUInt32(0),
					(AxisEnum)arguments.GetUInt32(1)
				);
				break;
			case 8:
				AxisDiscrete
				(
					(WlPointer)arguments.Sender,
					(AxisEnum)arguments.GetUInt32(0),
					arguments.GetInt32(1)
				);
				break;
			case 9:
				AxisValue120
				(
					(WlPointer)arguments.Sender,
					(AxisEnum)arguments.GetUInt32(0),
					arguments.GetInt32(1)
				);
				break;
			case 10:
				AxisRelativeDirection
				(
					(WlPointer)arguments.Sender,
					(AxisEnum)arguments.GetUInt32(0),
					(AxisRelativeDirectionEnum)arguments.GetUInt32(1)
				);
				break;
			}
		}

		/// <summary>
		/// Turns each event into an optional delegate call. A handler that was not set leaves its
		/// event ignored.
		/// </summary>
		public sealed class Relay : WlPointer.Listener
		{
			public delegate void EnterDelegate
			(
				WlPointer eventSender,
				uint serial,
				WlSurface surface,
				WlFixed surfaceX,
				WlFixed surfaceY
			);
			/// <summary>
			/// An init-only setter, so the delegate is fixed when the Relay is constructed. The
			/// same holds for every On* property below.
			/// </summary>
			public EnterDelegate? OnEnter { get; init; }
			protected override void Enter
			(
				WlPointer eventSender,
				uint serial,
				WlSurface surface,
				WlFixed surfaceX,
				WlFixed surfaceY
			)
			{
				OnEnter?.Invoke(eventSender, serial, surface, surfaceX, surfaceY);
			}

			public delegate void LeaveDelegate
			(
				WlPointer eventSender,
				uint serial,
				WlSurface surface
			);
			public LeaveDelegate? OnLeave { get; init; }
			protected override void Leave
			(
				WlPointer eventSender,
				uint serial,
				WlSurface surface
			)
			{
				OnLeave?.Invoke(eventSender, serial, surface);
			}

			public delegate void MotionDelegate
			(
				WlPointer eventSender,
				uint time,
				WlFixed surfaceX,
				WlFixed surfaceY
			);
			public MotionDelegate? OnMotion { get; init; }
			protected override void Motion
			(
				WlPointer eventSender,
				uint time,
				WlFixed surfaceX,
				WlFixed surfaceY
			)
			{
				OnMotion?.Invoke(eventSender, time, surfaceX, surfaceY);
			}

			public delegate void ButtonDelegate
			(
				WlPointer eventSender,
				uint serial,
				uint time,
				uint button,
				WlPointer.ButtonStateEnum state
			);
			public ButtonDelegate? OnButton { get; init; }
			protected override void Button
			(
				WlPointer eventSender,
				uint serial,
				uint time,
				uint button,
				WlPointer.ButtonStateEnum state
			)
			{
				OnButton?.Invoke(eventSender, serial, time, button, state);
			}

			public delegate void AxisDelegate
			(
				WlPointer eventSender,
				uint time,
				WlPointer.AxisEnum axis,
				WlFixed value
			);
			public AxisDelegate? OnAxis { get; init; }
			protected override void Axis
			(
				WlPointer eventSender,
				uint time,
				WlPointer.AxisEnum axis,
				WlFixed value
			)
			{
				OnAxis?.Invoke(eventSender, time, axis, value);
			}

			public delegate void FrameDelegate(WlPointer eventSender);
			public FrameDelegate? OnFrame { get; init; }
			protected override void Frame(WlPointer eventSender)
			{
				OnFrame?.Invoke(eventSender);
			}

			public delegate void AxisSourceDelegate
			(
				WlPointer eventSender,
				WlPointer.AxisSourceEnum axisSource
			);
			public AxisSourceDelegate? OnAxisSource { get; init; }
			protected override void AxisSource
			(
				WlPointer eventSender,
				WlPointer.AxisSourceEnum axisSource
			)
			{
				OnAxisSource?.Invoke(eventSender, axisSource);
			}

			public delegate void AxisStopDelegate
			(
				WlPointer eventSender,
				uint time,
				WlPointer.AxisEnum axis
			);
			public AxisStopDelegate? OnAxisStop { get; init; }
			protected override void AxisStop
			(
				WlPointer eventSender,
				uint time,
				WlPointer.AxisEnum axis
			)
			{
				OnAxisStop?.Invoke(eventSender, time, axis);
			}

			public delegate void AxisDiscreteDelegate
			(
				WlPointer eventSender,
				WlPointer.AxisEnum axis,
				int discrete
			);
			public AxisDiscreteDelegate? OnAxisDiscrete { get; init; }
			protected override void AxisDiscrete
			(
				WlPointer eventSender,
				WlPointer.AxisEnum axis,
				int discrete
			)
			{
				OnAxisDiscrete?.Invoke(eventSender, axis, discrete);
			}

			public delegate void AxisValue120Delegate
			(
				WlPointer eventSender,
				WlPointer.AxisEnum axis,
				int value120
			);
			public AxisValue120Delegate? OnAxisValue120 { get; init; }
			protected override void AxisValue120
			(
				WlPointer eventSender,
				WlPointer.AxisEnum axis,
				int value120
			)
			{
				OnAxisValue120?.Invoke(eventSender, axis, value120);
			}

			public delegate void AxisRelativeDirectionDelegate
			(
				WlPointer eventSender,
				WlPointer.AxisEnum axis,
				WlPointer.AxisRelativeDirectionEnum direction
			);
			public AxisRelativeDirectionDelegate? OnAxisRelativeDirection { get; init; }
			protected override void AxisRelativeDirection
			(
				WlPointer eventSender,
				WlPointer.AxisEnum axis,
				WlPointer.AxisRelativeDirectionEnum direction
			)
			{
				OnAxisRelativeDirection?.Invoke(eventSender, axis, direction);
			}
		}
	}

	/// <summary>
	/// The server-side resource for the same interface. It shares the client's descriptor, so event
	/// opcodes here match the client Listener's switch.
	/// </summary>
	public sealed class Server : NWayland.Server.WlResource, Interop.IWlProxyTypeDescriptorProvider
	{
		/// <summary>
		/// Returns the same descriptor object as the outer class, which keeps client and server
		/// opcodes identical.
		/// </summary>
		public static Interop.WlProxyTypeDescriptor ProxyType => WlPointer.ProxyType;

		internal Server(NWayland.Server.WlResourceCreationContext context) : base(context) { }

		/// <summary>
		/// Converts the typed code to uint before posting. ErrorEnum.Role becomes 0, matching the
		/// code registered by AddError.
		/// </summary>
		public void PostError(ErrorEnum code, string? message = default)
		{
			base.PostError((uint)code, message);
		}

		/// <summary>
		/// Sends event opcode 0. The arguments are written in the order enter declares them
		/// (serial, surface, x, y), and the client's DispatchEvent reads them back by index 0–3.
		/// </summary>
		public void Enter
		(
			uint serial,
			WlSurface.Server surface,
			WlFixed surfaceX,
			WlFixed surfaceY
		)
		{
			using ( var call = Interop.WaylandCallBuilder.Create(this, 0) )
			{
				call.Arg(serial);
				call.Arg(surface);
				call.Arg(surfaceX);
				call.Arg(surfaceY);
				call.Invoke();
			}
		}

		public void Leave
		(
			uint serial,
			WlSurface.Server surface
		)
		{
			using ( var call = Interop.WaylandCallBuilder.Create(this, 1) )
			{
				call.Arg(serial);
				call.Arg(surface);
				call.Invoke();
			}
		}

		public void Motion
		(
			uint time,
			WlFixed surfaceX,
			WlFixed surfaceY
		)
		{
			using ( var call = Interop.WaylandCallBuilder.Create(this, 2) )
			{
				call.Arg(time);
				call.Arg(surfaceX);
				call.Arg(surfaceY);
				call.Invoke();
			}
		}

		/// <summary>
		/// Sends event opcode 3. The state is cast to uint because the descriptor declares all four
		/// arguments as UInt32.
		/// </summary>
		public void Button
		(
			uint serial,
			uint time,
			uint button,
			ButtonStateEnum state
		)
		{
			using ( var call = Interop.WaylandCallBuilder.Create(this, 3) )
			{
				call.Arg(serial);
				call.Arg(time);
				call.Arg(button);
				call.Arg((uint)state);
				call.Invoke();
			}
		}

		public void Axis
		(
			uint time,
			AxisEnum axis,
			WlFixed value
		)
		{
			using ( var call = Interop.WaylandCallBuilder.Create(this, 4) )
			{
				call.Arg(time);
				call.Arg((uint)axis);
				call.Arg(value);
				call.Invoke();
			}
		}

		/// <summary>
		/// Sends event opcode 5, which has no arguments.
		/// </summary>
		public void Frame()
		{
			using ( var call = Interop.WaylandCallBuilder.Create(this, 5) )
			{
				call.Invoke();
			}
		}

		/// <summary>
		/// Sends event opcode 6. The source is written as a uint, matching axis_source's single
		/// UInt32 argument.
		/// </summary>
		public void AxisSource(AxisSourceEnum axisSource)
		{
			using ( var call = Interop.WaylandCallBuilder.Create(this, 6) )
			{
				call.Arg((uint)axisSource);
				call.Invoke();
			}
		}

		public void AxisStop
		(
			uint time,
			AxisEnum axis
		)
		{
			using ( var call = Interop.WaylandCallBuilder.Create(this, 7) )
			{
				call.Arg(time);
				call.Arg((uint)axis);
				call.Invoke();
			}
		}

		/// <summary>
		/// Sends event opcode 8. The axis goes out as a uint and the step count as a signed int.
		/// </summary>
		public void AxisDiscrete
		(
			AxisEnum axis,
			int discrete
		)
		{
			using ( var call = Interop.WaylandCallBuilder.Create(this, 8) )
			{
				call.Arg((uint)axis);
				call.Arg(discrete);
				call.Invoke();
			}
		}

		public void AxisValue120
		(
			AxisEnum axis,
			int value120
		)
		{
			using ( var call = Interop.WaylandCallBuilder.Create(this, 9) )
			{
				call.Arg((uint)axis);
				call.Arg(value120);
				call.Invoke();
			}
		}

		public void AxisRelativeDirection
		(
			AxisEnum axis,
			AxisRelativeDirectionEnum direction
		)
		{
			using ( var call = Interop.WaylandCallBuilder.Create(this, 10) )
			{
				call.Arg((uint)axis);
				call.Arg((uint)direction);
				call.Invoke();
			}
		}
	}

	/// <summary>
	/// Receives requests on the server side. Unlike Listener, both handlers are abstract, so a
	/// subclass must implement SetCursor and Release.
	/// </summary>
	public abstract class ServerListener : Interop.IWlEventsListener
	{
		protected abstract void SetCursor
		(
			WlPointer.Server resource,
			uint serial,
			WlSurface.Server surface,
			int hotspotX,
			int hotspotY
		);

		protected abstract void Release(WlPointer.Server resource);

		/// <summary>
		/// Opcode 0 is set_cursor and 1 is release, following the order of the methods in
		/// ProxyType. Any other opcode matches no case and is ignored.
		/// </summary>
		void Interop.IWlEventsListener.DispatchEvent(Interop.WlEventArgs arguments)
		{
			switch ( arguments.Opcode )
			{
			case 0:
				// The surface argument is looked up as a server resource rather than a client
				// proxy. The hotspot coordinates at indexes 2 and 3 are signed ints.
				SetCursor
				(
					(WlPointer.Server)arguments.Sender,
					arguments.GetUInt32(0),
					arguments.GetServerResource<WlSurface.Server>(1),
					arguments.GetInt32(2),
					arguments.GetInt32(3)
				);
				break;
			case 1:
				Release((WlPointer.Server)arguments.Sender);
				break;
			}
		}
	}
}
