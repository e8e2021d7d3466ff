using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using NWayland.Interop;
using NWayland.Server;

namespace NWayland.Protocols.Wayland
{
	/// <summary>
	/// Client proxy for wl_data_source. The nested Server type is the compositor side and is built
	/// from the same descriptor, so both sides share one opcode table.
	/// </summary>
	public sealed class WlDataSource: global::NWayland.Interop.WlProxy, IWlProxyTypeDescriptorProvider
	{
		/// <summary>
		/// The version asked for here decides which of the Is...Available checks return true.
		/// </summary>
		public static WlDataSource Bind(WlRegistry registry, uint name, uint version, Listener? eventsListener = default, IWlTargetQueue? dispatchOnQueue = default)
		{
			return registry.Bind<WlDataSource>(name, version, eventsListener, dispatchOnQueue);
		}
		
		///	
		///This request adds a mime type to the set of mime types
		///advertised to targets.  Can be called several times to offer
		///multiple types.
		/// 
		public void Offer(string mimeType)
		{
			// Opcode 0 is the position of "offer" among the methods in ProxyType. The Create(this,
			// n) calls here, in Server, and in the dispatch switches all depend on that order.
			using var __builder = Interop.WaylandCallBuilder.Create(this, 0);
			// Each call adds one more mime type to the advertised set, so it may be called
			// repeatedly.
			__builder.Arg(mimeType);
			__builder.Invoke();
		}

		///	
		///Destroy the data source.
		/// 
		public void Destroy()
		{
			// "destroy" is marked as the destructor in ProxyType, so the proxy is not to be used
			// after this call.
			using var __builder = Interop.WaylandCallBuilder.Create(this, 1);
			__builder.Invoke();
		}

		///	
		///Sets the actions that the source side client supports for this
		///operation.
		/// 
		[Since(3)]
		public void SetActions(global::NWayland.Protocols.Wayland.WlDataDeviceManager.DndActionEnum dndActions)
		{
			using var __builder = Interop.WaylandCallBuilder.Create(this, 2);
			// Sent as a plain UInt32 bit mask. For example, Copy | Move goes out as 3.
			__builder.Arg((uint)dndActions);
			__builder.Invoke();
		}

		/// <summary>
		/// These checks mirror SinceVersion(3) in ProxyType. Below version 3, SetActions must not
		/// be sent and the three version-3 events never arrive.
		/// </summary>
		public bool IsSetActionsAvailable => Version >= 3;
		public bool IsDndDropPerformedEventAvailable => Version >= 3;
		public bool IsDndFinishedEventAvailable => Version >= 3;
		public bool IsActionEventAvailable => Version >= 3;

		private WlDataSource(Interop.WlProxyCreationContext context)
		: base(context)
		{
		}
		
		/// <summary>
		/// Wraps an existing native handle. ownsHandle decides whether this proxy takes over the
		/// handle's lifetime.
		/// </summary>
		public static WlDataSource Import(WlDisplay display, IWlTargetQueue queue, global::System.IntPtr handle, bool ownsHandle, Interop.IWlEventsListener listener)
		{
			return (WlDataSource) global::NWayland.Interop.WlProxy.Import(ProxyType, display, queue, handle, ownsHandle, listener);
		}
		
		/// <summary>
		/// The order of the AddMethod and AddEvent calls defines the opcodes. Reordering, inserting
		/// or removing an entry shifts every later opcode and breaks the switches and Create(this,
		/// n) calls. 4 is the highest interface version described.
		/// </summary>
		public static Interop.WlProxyTypeDescriptor ProxyType { get; } = new Interop.WlProxyTypeDescriptor(
			Interop.WlInterfaceDescription.Create("wl_data_source", 4)
				.AddMethod(Interop.WlMessageDescription.Create("offer")
					.Add(Interop.WlMessageArgumentDescription.String)
					.Build())
				.AddMethod(Interop.WlMessageDescription.Create("destroy")
					.IsDestructor()
					.Build())
				.AddMethod(Interop.WlMessageDescription.Create("set_actions")
					.SinceVersion(3)
					.Add(Interop.WlMessageArgumentDescription.UInt32)
					.Build())
				.AddEvent(Interop.WlMessageDescription.Create("target")
					.Add(Interop.WlMessageArgumentDescription.String.AsNullable())
					.Build())
				.AddEvent(Interop.WlMessageDescription.Create("send")
					.Add(Interop.WlMessageArgumentDescription.String)
					.Add(Interop.WlMessageArgumentDescription.FileDescriptor)
					.Build())
				.AddEvent(Interop.WlMessageDescription.Create("cancelled")
					.Build())
				.AddEvent(Interop.WlMessageDescription.Create("dnd_drop_performed")
					.SinceVersion(3)
					.Build())
				.AddEvent(Interop.WlMessageDescription.Create("dnd_finished")
					.SinceVersion(3)
					.Build())
				.AddEvent(Interop.WlMessageDescription.Create("action")
					.SinceVersion(3)
					.Add(Interop.WlMessageArgumentDescription.UInt32)
					.Build())
				.AddError(0, "invalid_action_mask", "action mask contains invalid values")
				.AddError(1, "invalid_source", "source doesn't accept this request")
				.Build(),
			typeof(WlDataSource),
			(ctx) => new WlDataSource(ctx),
			false,
			typeof(Server),
			(ctx) => new Server(ctx)
		);
		
		/// <summary>
		/// Values must equal the codes passed to AddError in ProxyType.
		/// </summary>
		public enum ErrorEnum
		{
			///action mask contains invalid values
			InvalidActionMask = 0,
			///source doesn't accept this request
			InvalidSource = 1,
		}
		/// <summary>
		/// Every handler defaults to doing nothing, so a subclass only overrides the events it
		/// needs.
		/// </summary>
		public abstract class Listener : Interop.IWlEventsListener
		{
			protected virtual void Target(WlDataSource eventSender, string? mimeType)
			{
				
			}
			
			protected virtual void Send(WlDataSource eventSender, string mimeType, WaylandFd fd)
			{
				
			}
			
			protected virtual void Cancelled(WlDataSource eventSender)
			{
				
			}
			
			protected virtual void DndDropPerformed(WlDataSource eventSender)
			{
				
			}
			
			protected virtual void DndFinished(WlDataSource eventSender)
			{
				
			}
			
			protected virtual void Action(WlDataSource eventSender, global::NWayland.Protocols.Wayland.WlDataDeviceManager.DndActionEnum dndAction)
			{
				
			}
			
			/// <inheritdoc />
			void global::NWayland.Interop.IWlEventsListener.DispatchEvent(Interop.WlEventArgs arguments)
			{
				// Cases follow AddEvent order: target, send, cancelled, dnd_drop_performed,
				// dnd_finished, action. Any other opcode is ignored.
				switch (arguments.Opcode)
				{
					case 0:
						// The target argument is declared nullable, so mimeType may be null here.
						Target((WlDataSource) arguments.Sender, arguments.GetString(0));
						break;
					case 1:
						// The send string is declared non-null, hence the null-forgiving operator.
						Send((WlDataSource) arguments.Sender, arguments.GetString(0)!, arguments.GetFd(1));
						break;
					case 2:
						Cancelled((WlDataSource) arguments.Sender);
						break;
					case 3:
						DndDropPerformed((WlDataSource) arguments.Sender);
						break;
					case 4:
						DndFinished((WlDataSource) arguments.Sender);
						break;
					case 5:
						// The raw value is cast without checking, so bits outside None, Copy, Move
						// and Ask reach the handler unchanged.
						Action((WlDataSource) arguments.Sender, (global::NWayland.Protocols.Wayland.WlDataDeviceManager.DndActionEnum)arguments.GetUInt32(0));
						break;
				}
			}
			/// <summary>
			/// A listener that relays events to delegates provided on initialization.
			/// </summary>
			public sealed class Relay: Listener
			{
				/// <summary>
				/// A delegate left unset makes the matching event a no-op.
				/// </summary>
				public Listener.Relay.TargetDelegate? OnTarget { get; init; } = default!;
				
				protected override void Target(global::NWayland.Protocols.Wayland.WlDataSource eventSender, string? mimeType)
				{
					OnTarget?.Invoke(eventSender, mimeType);
				}
				public Listener.Relay.SendDelegate? OnSend { get; init; } = default!;
				
				protected override void Send(global::NWayland.Protocols.Wayland.WlDataSource eventSender, string mimeType, WaylandFd fd)
				{
					OnSend?.Invoke(eventSender, mimeType, fd);
				}
				public Listener.Relay.CancelledDelegate? OnCancelled { get; init; } = default!;
				
				protected override void Cancelled(global::NWayland.Protocols.Wayland.WlDataSource eventSender)
				{
					OnCancelled?.Invoke(eventSender);
				}
				public Listener.Relay.DndDropPerformedDelegate? OnDndDropPerformed { get; init; } = default!;
				
				protected override void DndDropPerformed(global::NWayland.Protocols.Wayland.WlDataSource eventSender)
				{
					OnDndDropPerformed?.Invoke(eventSender);
				}
				public Listener.Relay.DndFinishedDelegate? OnDndFinished { get; init; } = default!;
				
				protected override void DndFinished(global::NWayland.Protocols.Wayland.WlDataSource eventSender)
				{
					OnDndFinished?.Invoke(eventSender);
				}
				public Listener.Relay.ActionDelegate? OnAction { get; init; } = default!;
				
				protected override void Action(global::NWayland.Protocols.Wayland.WlDataSource eventSender, global::NWayland.Protocols.Wayland.WlDataDeviceManager.DndActionEnum dndAction)
				{
					OnAction?.Invoke(eventSender, dndAction);
				}
				public delegate void TargetDelegate(global::NWayland.Protocols.Wayland.WlDataSource eventSender, string? mimeType);
				public delegate void SendDelegate(global::NWayland.Protocols.Wayland.WlDataSource eventSender, string mimeType, WaylandFd fd);
				public delegate void CancelledDelegate(global::NWayland.Protocols.Wayland.WlDataSource eventSender);
				public delegate void DndDropPerformedDelegate(global::NWayland.Protocols.Wayland.WlDataSource eventSender);
				public delegate void DndFinishedDelegate(global::NWayland.Protocols.Wayland.WlDataSource eventSender);
				public delegate void ActionDelegate(global::NWayland.Protocols.Wayland.WlDataSource eventSender, global::NWayland.Protocols.Wayland.WlDataDeviceManager.DndActionEnum dndAction);
			}
		}
		
		/// <summary>
		/// Compositor-side resource. Its methods send the events that the client Listener
		/// dispatches, using the same opcodes.
		/// </summary>
		public sealed class Server : global::NWayland.Server.WlResource, IWlProxyTypeDescriptorProvider
		{
			/// <summary>
			/// Shares the client descriptor so that both sides agree on opcodes and argument types.
			/// </summary>
			public static Interop.WlProxyTypeDescriptor ProxyType => WlDataSource.ProxyType;
			
			internal Server(WlResourceCreationContext context)
				: base(context)
			{
			}
			
			///Posts an error with one of the codes of ErrorEnum
			public void PostError(ErrorEnum code, string? message = default) => PostError((uint) code, message);
			///	
			///Sent when a target accepts a mime type offered by this data source.
			/// 
			public void Target(string mimeType)
			{
				using var builder = Interop.WaylandCallBuilder.Create(this, 0);
				builder.Arg(mimeType);
				builder.Invoke();
			}

			///	
			///Request for data from the client.  Send the data as the
			///specified mime type over the passed file description, then
			///close it. 
			/// 
			public void Send(string mimeType, int fd)
			{
				using var builder = Interop.WaylandCallBuilder.Create(this, 1);
				builder.Arg(mimeType);
				builder.Arg(fd);
				builder.Invoke();
			}

			///	
			///This data source is no longer valid. There are several reasons
			///why this could happen:
			///
			///- The data source has been replaced by another data source
			///- The drag-and-drop operation was performed, but the drop destination
			///did not accept any of the mime types offered through
			///wl_data_source.target
			///- The drag-and-drop operation was performed, but the drop destination
			///did not select any of the actions present in the mask posted by
			///wl_data_source.action
			///- The drag-and-drop operation was performed but didn't happen over a
			///surface
			///- The compositor cancelled the drag-and-drop operation (e.g. compositor
			///dependent timeouts to avoid stale drag-and-drop transfers)
			///
			///The client should clean up and destroy this data source. 
			/// 
			public void Cancelled()
			{
				using var builder = Interop.WaylandCallBuilder.Create(this, 2);
				builder.Invoke();
			}

			///	
			///The user performed the drop action. This event does not indicate
			///acceptance, wl_data_source.cancelled may still be emitted afterwards
			///if the drop destination does not accept any mime type.
			///
			///However, this event might however not be received if the compositor
			///cancelled the drag-and-drop operation before this event could happen.
			///
			///Note that the data_source may still be used in the future and should
			///not be destroyed here. 
			/// 
			public void DndDropPerformed()
			{
				using var builder = Interop.WaylandCallBuilder.Create(this, 3);
				builder.Invoke();
			}

			///	
			///The drop destination finished interoperating with this data
			///source, so the client is now free to destroy this data source and
			///free all associated data.
			///
			///If the action used to perform the operation was "move", the
			///source can now delete the transferred data. 
			/// 
			public void DndFinished()
			{
				using var builder = Interop.WaylandCallBuilder.Create(this, 4);
				builder.Invoke();
			}

			///	
			///This event indicates the action selected by the compositor after
			///matching the source/destination side actions. Only one action (or
			///none) will be offered here.
			///
			///This event can be emitted multiple times during the drag-and-drop
			///operation in response to destination side action changes through
			///wl_data_offer.set_actions.
			///
			///This event will no longer be emitted after wl_data_device.drop
			///happened on the drag-and-drop destination, the client must
			///honor the last action received, or the last preferred one set
			///through wl_data_offer.set_actions when handling an "ask" action.
			///
			///Compositors may also change the selected action on the fly, mainly
			///in response to keyboard modifier changes during the drag-and-drop
			///operation.
			///
			///The most recent action received is always the valid one. Prior to
			///receiving wl_data_device.drop, the chosen action may change (e.g.
			///due to keyboard modifiers being pressed). At the time of receiving
			///wl_data_device.drop the drag-and-drop destination must honor the
			///last action received.
			///
			///Action changes may still happen after wl_data_device.drop,
			///especially on "ask" actions, where the drag-and-drop destination
			///may choose another action afterwards. Action changes happening
			///at this stage are always the result of inter-client negotiation, the
			///compositor shall no longer be able to induce a different action.
			///
			///Upon "ask" actions, it is expected that the drag-and-drop destination
			///may potentially choose a different action and/or mime type,
			///based on wl_data_offer.source_actions and finally chosen by the
			///user (e.g. popping up a menu with the available options). The
			///final wl_data_offer.set_actions and wl_data_offer.accept requests
			///must happen before the call to wl_data_offer.finish.
			/// 
			public void Action(global::NWayland.Protocols.Wayland.WlDataDeviceManager.DndActionEnum dndAction)
			{
				using var builder = Interop.WaylandCallBuilder.Create(this, 5);
				builder.Arg((uint) dndAction);
				builder.Invoke();
			}
		}
		
		/// <summary>
		/// Compositor implementation of the three requests. All are abstract, so every request must
		/// be handled.
		/// </summary>
		public abstract class ServerListener : Interop.IWlEventsListener
		{
			protected abstract void Offer(Server resource, string mimeType);
			protected abstract void Destroy(Server resource);
			protected abstract void SetActions(Server resource, global::NWayland.Protocols.Wayland.WlDataDeviceManager.DndActionEnum dndActions);
			/// <inheritdoc />
			void global::NWayland.Interop.IWlEventsListener.DispatchEvent(Interop.WlEventArgs arguments)
			{
				switch (arguments.Opcode)
				{
					case 0:
						// The offer string is declared non-null, hence the null-forgiving
						// operator.
						Offer((Server) arguments.Sender, arguments.GetString(0)!);
						break;
					case 1:
						Destroy((Server) arguments.Sender);
						break;
					case 2:
						// The mask is cast without checking. ErrorEnum.InvalidActionMask is the
						// code for reporting values outside the enum.
						SetActions((Server) arguments.Sender, (global::NWayland.Protocols.Wayland.WlDataDeviceManager.DndActionEnum)arguments.GetUInt32(0));
						break;
				}
			}
		}
	}
}
