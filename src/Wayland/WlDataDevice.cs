using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using NWayland.Interop;
using NWayland.Server;

namespace NWayland.Protocols.Wayland
{
	/// <summary>
	/// Client proxy for wl_data_device. It is obtained per seat from
	/// WlDataDeviceManager.GetDataDevice; the nested Server type is the compositor side.
	/// </summary>
	public sealed class WlDataDevice: global::NWayland.Interop.WlProxy, IWlProxyTypeDescriptorProvider
	{
		public static WlDataDevice Bind(WlRegistry registry, uint name, uint version, Listener? eventsListener = default, IWlTargetQueue? dispatchOnQueue = default)
		{
			return registry.Bind<WlDataDevice>(name, version, eventsListener, dispatchOnQueue);
		}
		
		///	
		///This request asks the compositor to start a drag-and-drop
		///operation on behalf of the client.
		///
		///The source argument is the data source that provides the data
		///for the eventual data transfer. If source is NULL, enter, leave
		///and motion events are sent only to the client that initiated the
		///drag and the client is expected to handle the data passing
		///internally.
		///
		///The origin surface is the surface where the drag originates and
		///the client must have an active implicit grab that matches the
		///serial.
		///
		///The icon surface is an optional (can be NULL) surface that
		///provides an icon to be moved around with the cursor.  Initially,
		///the top-left corner of the icon surface is placed at the cursor
		///hotspot, but subsequent wl_surface.attach request can move the
		///relative position. Attach requests must be confirmed with
		///wl_surface.commit as usual. The icon surface is given the role of
		///a drag-and-drop icon. If the icon surface already has another role,
		///it raises a protocol error.
		///
		///The current and pending input regions of the icon wl_surface are
		///cleared, and wl_surface.set_input_region is ignored until the
		///wl_surface is no longer used as the icon surface. When the use
		///as an icon ends, the current and pending input regions become
		///undefined, and the wl_surface is unmapped.
		/// 
		public void StartDrag(global::NWayland.Protocols.Wayland.WlDataSource? source, global::NWayland.Protocols.Wayland.WlSurface origin, global::NWayland.Protocols.Wayland.WlSurface? icon, uint serial)
		{
			// Arguments go out in descriptor order: source, origin, icon, serial. Reordering the
			// Arg calls would mismatch the declared wire types.
			using var __builder = Interop.WaylandCallBuilder.Create(this, 0);
			// Null is allowed here and for icon because both are declared nullable in ProxyType.
			// origin is not nullable.
			__builder.Arg(source);
			__builder.Arg(origin);
			__builder.Arg(icon);
			__builder.Arg(serial);
			__builder.Invoke();
		}

		///	
		///This request asks the compositor to set the selection
		///to the data from the source on behalf of the client.
		///
		///To unset the selection, set the source to NULL. 
		/// 
		public void SetSelection(global::NWayland.Protocols.Wayland.WlDataSource? source, uint serial)
		{
			// Opcode 1 is "set_selection", the second entry in the method list.
			using var __builder = Interop.WaylandCallBuilder.Create(this, 1);
			// Passing null clears the selection.
			__builder.Arg(source);
			__builder.Arg(serial);
			__builder.Invoke();
		}

		///	
		///This request destroys the data device. 
		/// 
		[Since(2)]
		public void Release()
		{
			using var __builder = Interop.WaylandCallBuilder.Create(this, 2);
			__builder.Invoke();
		}

		/// <summary>
		/// Mirrors SinceVersion(2). Below version 2 there is no destructor request to send.
		/// </summary>
		public bool IsReleaseAvailable => Version >= 2;

		private WlDataDevice(Interop.WlProxyCreationContext context)
		: base(context)
		{
		}
		
		/// <summary>
		/// Wraps an existing native handle. ownsHandle decides whether this proxy takes over the
		/// handle's lifetime.
		/// </summary>
		public static WlDataDevice Import(WlDisplay display, IWlTargetQueue queue, global::System.IntPtr handle, bool ownsHandle, Interop.IWlEventsListener listener)
		{
			return (WlDataDevice) global::NWayland.Interop.WlProxy.Import(ProxyType, display, queue, handle, ownsHandle, listener);
		}
		
		/// <summary>
		/// The method order (start_drag, set_selection, release) and the event order (data_offer,
		/// enter, leave, motion, drop, selection) fix the opcodes used below. The two Fixed
		/// arguments in enter and motion are the surface-local x and y.
		/// </summary>
		public static Interop.WlProxyTypeDescriptor ProxyType { get; } = new Interop.WlProxyTypeDescriptor(
			Interop.WlInterfaceDescription.Create("wl_data_device", 4)
				.AddMethod(Interop.WlMessageDescription.Create("start_drag")
					.Add(Interop.WlMessageArgumentDescription.Object(global::NWayland.Protocols.Wayland.WlDataSource.ProxyType).AsNullable())
					.Add(Interop.WlMessageArgumentDescription.Object(global::NWayland.Protocols.Wayland.WlSurface.ProxyType))
					.Add(Interop.WlMessageArgumentDescription.Object(global::NWayland.Protocols.Wayland.WlSurface.ProxyType).AsNullable())
					.Add(Interop.WlMessageArgumentDescription.UInt32)
					.Build())
				.AddMethod(Interop.WlMessageDescription.Create("set_selection")
					.Add(Interop.WlMessageArgumentDescription.Object(global::NWayland.Protocols.Wayland.WlDataSource.ProxyType).AsNullable())
					.Add(Interop.WlMessageArgumentDescription.UInt32)
					.Build())
				.AddMethod(Interop.WlMessageDescription.Create("release")
					.SinceVersion(2)
					.IsDestructor()
					.Build())
				.AddEvent(Interop.WlMessageDescription.Create("data_offer")
					.Add(Interop.WlMessageArgumentDescription.NewId(global::NWayland.Protocols.Wayland.WlDataOffer.ProxyType))
					.Build())
				.AddEvent(Interop.WlMessageDescription.Create("enter")
					.Add(Interop.WlMessageArgumentDescription.UInt32)
					.Add(Interop.WlMessageArgumentDescription.Object(global::NWayland.Protocols.Wayland.WlSurface.ProxyType))
					.Add(Interop.WlMessageArgumentDescription.Fixed)
					.Add(Interop.WlMessageArgumentDescription.Fixed)
					.Add(Interop.WlMessageArgumentDescription.Object(global::NWayland.Protocols.Wayland.WlDataOffer.ProxyType).AsNullable())
					.Build())
				.AddEvent(Interop.WlMessageDescription.Create("leave")
					.Build())
				.AddEvent(Interop.WlMessageDescription.Create("motion")
					.Add(Interop.WlMessageArgumentDescription.UInt32)
					.Add(Interop.WlMessageArgumentDescription.Fixed)
					.Add(Interop.WlMessageArgumentDescription.Fixed)
					.Build())
				.AddEvent(Interop.WlMessageDescription.Create("drop")
					.Build())
				.AddEvent(Interop.WlMessageDescription.Create("selection")
					.Add(Interop.WlMessageArgumentDescription.Object(global::NWayland.Protocols.Wayland.WlDataOffer.ProxyType).AsNullable())
					.Build())
				.AddError(0, "role", "given wl_surface has another role")
				.AddError(1, "used_source", "source has already been used")
				.Build(),
			typeof(WlDataDevice),
			(ctx) => new WlDataDevice(ctx),
			false,
			typeof(Server),
			(ctx) => new Server(ctx)
		);
		
		/// <summary>
		/// Values must equal the codes passed to AddError in ProxyType.
		/// </summary>
		public enum ErrorEnum
		{
			///given wl_surface has another role
			Role = 0,
			///source has already been used
			UsedSource = 1,
		}
		/// <summary>
		/// Handlers default to no-ops, so only the events that are needed have to be overridden.
		/// </summary>
		public abstract class Listener : Interop.IWlEventsListener
		{
			///	
			///The data_offer event introduces a new wl_data_offer object,
			///which will subsequently be used in either the
			///data_device.enter event (for drag-and-drop) or the
			///data_device.selection event (for selections).  Immediately
			///following the data_device_data_offer event, the new data_offer
			///object will send out data_offer.offer events to describe the
			///mime types it offers.
			/// 
			protected virtual void DataOffer(WlDataDevice eventSender, NewId<WlDataOffer, WlDataOffer.Listener> id)
			{
				
			}
			
			///	
			///This event is sent when an active drag-and-drop pointer enters
			///a surface owned by the client.  The position of the pointer at
			///enter time is provided by the x and y arguments, in surface-local
			///coordinates.
			/// 
			protected virtual void Enter(WlDataDevice eventSender, uint serial, WlSurface surface, WlFixed x, WlFixed y, WlDataOffer? id)
			{
				
			}
			
			///	
			///This event is sent when the drag-and-drop pointer leaves the
			///surface and the session ends.  The client must destroy the
			///wl_data_offer introduced at enter time at this point. 
			/// 
			protected virtual void Leave(WlDataDevice eventSender)
			{
				
			}
			
			///	
			///This event is sent when the drag-and-drop pointer moves within
			///the currently focused surface. The new position of the pointer
			///is provided by the x and y arguments, in surface-local
			///coordinates. 
			/// 
			protected virtual void Motion(WlDataDevice eventSender, uint time, WlFixed x, WlFixed y)
			{
				
			}
			
			///	
			///The event is sent when a drag-and-drop operation is ended
			///because the implicit grab is removed.
			///
			///The drag-and-drop destination is expected to honor the last action
			///received through wl_data_offer.action, if the resulting action is
			///"copy" or "move", the destination can still perform
			///wl_data_offer.receive requests, and is expected to end all
			///transfers with a wl_data_offer.finish request.
			///
			///If the resulting action is "ask", the action will not be considered
			///final. The drag-and-drop destination is expected to perform one last
			///wl_data_offer.set_actions request, or wl_data_offer.destroy in order
			///to cancel the operation. 
			/// 
			protected virtual void Drop(WlDataDevice eventSender)
			{
				
			}
			
			///	
			///The selection event is sent out to notify the client of a new
			///wl_data_offer for the selection for this device.  The
			///data_device.data_offer and the data_offer.offer events are
			///sent out immediately before this event to introduce the data
			///offer object.  The selection event is sent to a client
			///immediately before receiving keyboard focus and when a new
			///selection is set while the client has keyboard focus.  The
			///data_offer is valid until a new data_offer or NULL is received
			///or until the client loses keyboard focus.  The client must
			///destroy the previous selection data_offer, if any, upon receiving
			///this event. 
			/// 
			protected virtual void Selection(WlDataDevice eventSender, WlDataOffer? id)
			{
				
			}
			
			/// <inheritdoc />
			void global::NWayland.Interop.IWlEventsListener.DispatchEvent(Interop.WlEventArgs arguments)
			{
				// Cases follow AddEvent order. Unknown opcodes are ignored.
				switch (arguments.Opcode)
				{
					case 0:
						// data_offer carries a new_id, so the offer arrives as a NewId typed with
						// WlDataOffer.Listener. It comes before the enter or selection event that
						// refers to it.
						DataOffer((WlDataDevice) arguments.Sender, arguments.GetNewId<WlDataOffer, global::NWayland.Protocols.Wayland.WlDataOffer.Listener>(0));
						break;
					case 1:
						// The surface is declared non-null, hence the null-forgiving operator. The
						// offer is declared nullable and may be null.
						Enter((WlDataDevice) arguments.Sender, arguments.GetUInt32(0), arguments.GetProxy<global::NWayland.Protocols.Wayland.WlSurface>(1)!, arguments.GetWlFixed(2), arguments.GetWlFixed(3), arguments.GetProxy<global::NWayland.Protocols.Wayland.WlDataOffer>(4));
						break;
					case 2:
						Leave((WlDataDevice) arguments.Sender);
						break;
					case 3:
						// The first argument is a timestamp, not a serial as in enter.
						Motion((WlDataDevice) arguments.Sender, arguments.GetUInt32(0), arguments.GetWlFixed(1), arguments.GetWlFixed(2));
						break;
					case 4:
						Drop((WlDataDevice) arguments.Sender);
						break;
					case 5:
						// A null offer means there is no selection. The client must still destroy
						// the previous selection offer, if any.
						Selection((WlDataDevice) arguments.Sender, arguments.GetProxy<global::NWayland.Protocols.Wayland.WlDataOffer>(0));
						break;
				}
			}
			/// <summary>
			/// A listener that relays events to delegates provided on initialization.
			/// </summary>
			public sealed class Relay: Listener
			{
				///	
				///The data_offer event introduces a new wl_data_offer object,
				///which will subsequently be used in either the
				///data_device.enter event (for drag-and-drop) or the
				///data_device.selection event (for selections).  Immediately
				///following the data_device_data_offer event, the new data_offer
				///object will send out data_offer.offer events to describe the
				///mime types it offers.
				/// 
				public Listener.Relay.DataOfferDelegate? OnDataOffer { get; init; } = default!;
				
				protected override void DataOffer(global::NWayland.Protocols.Wayland.WlDataDevice eventSender, NewId<WlDataOffer, WlDataOffer.Listener> id)
				{
					OnDataOffer?.Invoke(eventSender, id);
				}
				///	
				///This event is sent when an active drag-and-drop pointer enters
				///a surface owned by the client.  The position of the pointer at
				///enter time is provided by the x and y arguments, in surface-local
				///coordinates.
				/// 
				public Listener.Relay.EnterDelegate? OnEnter { get; init; } = default!;
				
				protected override void Enter(global::NWayland.Protocols.Wayland.WlDataDevice eventSender, uint serial, global::NWayland.Protocols.Wayland.WlSurface surface, WlFixed x, WlFixed y, WlDataOffer? id)
				{
					OnEnter?.Invoke(eventSender, serial, surface, x, y, id);
				}
				///	
				///This event is sent when the drag-and-drop pointer leaves the
				///surface and the session ends.  The client must destroy the
				///wl_data_offer introduced at enter time at this point. 
				/// 
				public Listener.Relay.LeaveDelegate? OnLeave { get; init; } = default!;
				
				protected override void Leave(global::NWayland.Protocols.Wayland.WlDataDevice eventSender)
				{
					OnLeave?.Invoke(eventSender);
				}
				///	
				///This event is sent when the drag-and-drop pointer moves within
				///the currently focused surface. The new position of the pointer
				///is provided by the x and y arguments, in surface-local
				///coordinates. 
				/// 
				public Listener.Relay.MotionDelegate? OnMotion { get; init; } = default!;
				
				protected override void Motion(global::NWayland.Protocols.Wayland.WlDataDevice eventSender, uint time, WlFixed x, WlFixed y)
				{
					OnMotion?.Invoke(eventSender, time, x, y);
				}
				///	
				///The event is sent when a drag-and-drop operation is ended
				///because the implicit grab is removed.
				///
				///The drag-and-drop destination is expected to honor the last action
				///received through wl_data_offer.action, if the resulting action is
				///"copy" or "move", the destination can still perform
				///wl_data_offer.receive requests, and is expected to end all
				///transfers with a wl_data_offer.finish request.
				///
				///If the resulting action is "ask", the action will not be considered
				///final. The drag-and-drop destination is expected to perform one last
				///wl_data_offer.set_actions request, or wl_data_offer.destroy in order
				///to cancel the operation. 
				/// 
				public Listener.Relay.DropDelegate? OnDrop { get; init; } = default!;
				
				protected override void Drop(global::NWayland.Protocols.Wayland.WlDataDevice eventSender)
				{
					OnDrop?.Invoke(eventSender);
				}
				///	
				///The selection event is sent out to notify the client of a new
				///wl_data_offer for the selection for this device.  The
				///data_device.data_offer and the data_offer.offer events are
				///sent out immediately before this event to introduce the data
				///offer object.  The selection event is sent to a client
				///immediately before receiving keyboard focus and when a new
				///selection is set while the client has keyboard focus.  The
				///data_offer is valid until a new data_offer or NULL is received
				///or until the client loses keyboard focus.  The client must
				///destroy the previous selection data_offer, if any, upon receiving
				///this event. 
				/// 
				public Listener.Relay.SelectionDelegate? OnSelection { get; init; } = default!;
				
				protected override void Selection(global::NWayland.Protocols.Wayland.WlDataDevice eventSender, WlDataOffer? id)
				{
					OnSelection?.Invoke(eventSender, id);
				}
				public delegate void DataOfferDelegate(global::NWayland.Protocols.Wayland.WlDataDevice eventSender, NewId<WlDataOffer, WlDataOffer.Listener> id);
				public delegate void EnterDelegate(global::NWayland.Protocols.Wayland.WlDataDevice eventSender, uint serial, global::NWayland.Protocols.Wayland.WlSurface surface, WlFixed x, WlFixed y, WlDataOffer? id);
				public delegate void LeaveDelegate(global::NWayland.Protocols.Wayland.WlDataDevice eventSender);
				public delegate void MotionDelegate(global::NWayland.Protocols.Wayland.WlDataDevice eventSender, uint time, WlFixed x, WlFixed y);
				public delegate void DropDelegate(global::NWayland.Protocols.Wayland.WlDataDevice eventSender);
				public delegate void SelectionDelegate(global::NWayland.Protocols.Wayland.WlDataDevice eventSender, WlDataOffer? id);
			}
		}
		
		/// <summary>
		/// Compositor-side resource. Its methods emit the events listed above, using the same
		/// opcodes the client Listener dispatches on.
		/// </summary>
		public sealed class Server : global::NWayland.Server.WlResource, IWlProxyTypeDescriptorProvider
		{
			public static Interop.WlProxyTypeDescriptor ProxyType => WlDataDevice.ProxyType;
			
			internal Server(WlResourceCreationContext context)
				: base(context)
			{
			}
			
			///Posts an error with one of the codes of ErrorEnum
			public void PostError(ErrorEnum code, string? message = default) => PostError((uint) code, message);
			///	
			///The data_offer event introduces a new wl_data_offer object,
			///which will subsequently be used in either the
			///data_device.enter event (for drag-and-drop) or the
			///data_device.selection event (for selections).  Immediately
			///following the data_device_data_offer event, the new data_offer
			///object will send out data_offer.offer events to describe the
			///mime types it offers.
			/// 
			public WlDataOffer.Server DataOffer(WlDataOffer.ServerListener? requestsListener = default)
			{
				// Creates the wl_data_offer resource and sends it as event 0. It has to go out
				// before any Enter or Selection that names it.
				using var __builder = Interop.WaylandCallBuilder.Create(this, 0);
				__builder.ArgNewId();
				// The listener given here handles the client's requests on the new offer.
				return __builder.InvokeNewId<WlDataOffer.Server>(requestsListener);
			}

			///	
			///This event is sent when an active drag-and-drop pointer enters
			///a surface owned by the client.  The position of the pointer at
			///enter time is provided by the x and y arguments, in surface-local
			///coordinates.
			/// 
			public void Enter(uint serial, WlSurface.Server surface, WlFixed x, WlFixed y, WlDataOffer.Server id)
			{
				// Argument order follows the enter declaration: serial, surface, x, y, offer.
				using var builder = Interop.WaylandCallBuilder.Create(this, 1);
				builder.Arg(serial);
				builder.Arg(surface);
				builder.Arg(x);
				builder.Arg(y);
				builder.Arg(id);
				builder.Invoke();
			}

			///	
			///This event is sent when the drag-and-drop pointer leaves the
			///surface and the session ends.  The client must destroy the
			///wl_data_offer introduced at enter time at this point. 
			/// 
			public void Leave()
			{
				using var builder = Interop.WaylandCallBuilder.Create(this, 2);
				builder.Invoke();
			}

			///	
			///This event is sent when the drag-and-drop pointer moves within
			///the currently focused surface. The new position of the pointer
			///is provided by the x and y arguments, in surface-local
			///coordinates. 
			/// 
			public void Motion(uint time, WlFixed x, WlFixed y)
			{
				using var builder = Interop.WaylandCallBuilder.Create(this, 3);
				// time is the event timestamp and is sent before the coordinates.
				builder.Arg(time);
				builder.Arg(x);
				builder.Arg(y);
				builder.Invoke();
			}

			///	
			///The event is sent when a drag-and-drop operation is ended
			///because the implicit grab is removed.
			///
			///The drag-and-drop destination is expected to honor the last action
			///received through wl_data_offer.action, if the resulting action is
			///"copy" or "move", the destination can still perform
			///wl_data_offer.receive requests, and is expected to end all
			///transfers with a wl_data_offer.finish request.
			///
			///If the resulting action is "ask", the action will not be considered
			///final. The drag-and-drop destination is expected to perform one last
			///wl_data_offer.set_actions request, or wl_data_offer.destroy in order
			///to cancel the operation. 
			/// 
			public void Drop()
			{
				using var builder = Interop.WaylandCallBuilder.Create(this, 4);
				builder.Invoke();
			}

			///	
			///The selection event is sent out to notify the client of a new
			///wl_data_offer for the selection for this device.  The
			///data_device.data_offer and the data_offer.offer events are
			///sent out immediately before this event to introduce the data
			///offer object.  The selection event is sent to a client
			///immediately before receiving keyboard focus and when a new
			///selection is set while the client has keyboard focus.  The
			///data_offer is valid until a new data_offer or NULL is received
			///or until the client loses keyboard focus.  The client must
			///destroy the previous selection data_offer, if any, upon receiving
			///this event. 
			/// 
			public void Selection(WlDataOffer.Server? id)
			{
				using var builder = Interop.WaylandCallBuilder.Create(this, 5);
				// Null tells the client there is no selection, which the descriptor allows.
				builder.Arg(id);
				builder.Invoke();
			}
		}
		
		/// <summary>
		/// Compositor implementation of the three requests. All are abstract, so every request must
		/// be handled.
		/// </summary>
		public abstract class ServerListener : Interop.IWlEventsListener
		{
			protected abstract void StartDrag(Server resource, WlDataSource.Server? source, WlSurface.Server origin, WlSurface.Server? icon, uint serial);
			protected abstract void SetSelection(Server resource, WlDataSource.Server? source, uint serial);
			protected abstract void Release(Server resource);
			/// <inheritdoc />
			void global::NWayland.Interop.IWlEventsListener.DispatchEvent(Interop.WlEventArgs arguments)
			{
				switch (arguments.Opcode)
				{
					case 0:
						// Source and icon may be null as declared. Only origin carries the
						// null-forgiving operator.
						StartDrag((Server) arguments.Sender, arguments.GetServerResource<WlDataSource.Server>(0), arguments.GetServerResource<WlSurface.Server>(1)!, arguments.GetServerResource<WlSurface.Server>(2), arguments.GetUInt32(3));
						break;
					case 1:
						// A null source is a request to clear the selection.
						SetSelection((Server) arguments.Sender, arguments.GetServerResource<WlDataSource.Server>(0), arguments.GetUInt32(1));
						break;
					case 2:
						// Release is the destructor request and only comes from clients bound at
						// version 2 or later.
						Release((Server) arguments.Sender);
						break;
				}
			}
		}
	}
}
