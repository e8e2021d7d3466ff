/*
 * Drives the wl_data_device_manager interface from both ends of the connection. On the client
 * side, requests are built with WaylandCallBuilder using an opcode and then sent. On the server
 * side, ServerListener receives the same opcodes and routes each one to an abstract handler. Both
 * directions rely on the method order declared in ProxyType, since each opcode is a message's
 * index in that list. The interface defines no events, so the client-side Listener has nothing to
 * dispatch. DndActionEnum holds the drag-and-drop action bits that WlDataSource sends and receives
 * as a uint.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using NWayland.Interop;
using NWayland.Server;

namespace NWayland.Protocols.Wayland
{
	public sealed class WlDataDeviceManager: global::NWayland.Interop.WlProxy, IWlProxyTypeDescriptorProvider
	{
		public static WlDataDeviceManager Bind(WlRegistry registry, uint name, uint version, Listener? eventsListener = default, IWlTargetQueue? dispatchOnQueue = default)
		{
			return registry.Bind<WlDataDeviceManager>(name, version, eventsListener, dispatchOnQueue);
		}
		
		///	
		///Create a new data source.
		/// 
		public WlDataSource CreateDataSource(WlDataSource.Listener? eventsListener = default, IWlTargetQueue? dispatchOnQueue = default)
		{
			// Opcode 0 is create_data_source because it is the first AddMethod entry in ProxyType;
			// renumbering here without reordering that list would send the wrong message.
			using var __builder = Interop.WaylandCallBuilder.Create(this, 0);
			// The new-id slot is added before any other argument because each message description
			// lists its NewId argument first.
			__builder.ArgNewId();
			return __builder.InvokeNewId<WlDataSource>(eventsListener, dispatchOnQueue);
		}

		///	
		///Create a new data device for a given seat.
		/// 
		public WlDataDevice GetDataDevice(global::NWayland.Protocols.Wayland.WlSeat seat, WlDataDevice.Listener? eventsListener = default, IWlTargetQueue? dispatchOnQueue = default)
		{
			using var __builder = Interop.WaylandCallBuilder.Create(this, 1);
			__builder.ArgNewId();
			// The seat fills slot 1, after the new id in slot 0, matching the get_data_device
			// description in ProxyType.
			__builder.Arg(seat);
			return __builder.InvokeNewId<WlDataDevice>(eventsListener, dispatchOnQueue);
		}

		///	
		///All objects created by the manager will still remain valid, until their
		///appropriate destroy request has been called.
		/// 
		[Since(4)]
		public void Release()
		{
			using var __builder = Interop.WaylandCallBuilder.Create(this, 2);
			__builder.Invoke();
		}

		/// <summary>
		/// Compares the bound version with the 4 passed to SinceVersion for release, so callers can
		/// test this before calling Release.
		/// </summary>
		public bool IsReleaseAvailable => Version >= 4;

		private WlDataDeviceManager(Interop.WlProxyCreationContext context)
		: base(context)
		{
		}
		
		public static WlDataDeviceManager Import(WlDisplay display, IWlTargetQueue queue, global::System.IntPtr handle, bool ownsHandle, Interop.IWlEventsListener listener)
		{
			return (WlDataDeviceManager) global::NWayland.Interop.WlProxy.Import(ProxyType, display, queue, handle, ownsHandle, listener);
		}
		
		/// <summary>
		/// The interface version is capped at 4, and the AddMethod order fixes the opcodes 0 to 2
		/// used by both the proxy and ServerListener. The final arguments supply the server
		/// resource type and its factory.
		/// </summary>
		public static Interop.WlProxyTypeDescriptor ProxyType { get; } = new Interop.WlProxyTypeDescriptor(
			Interop.WlInterfaceDescription.Create("wl_data_device_manager", 4)
				.AddMethod(Interop.WlMessageDescription.Create("create_data_source")
					.Add(Interop.WlMessageArgumentDescription.NewId(global::NWayland.Protocols.Wayland.WlDataSource.ProxyType))
					.Build())
				.AddMethod(Interop.WlMessageDescription.Create("get_data_device")
					.Add(Interop.WlMessageArgumentDescription.NewId(global::NWayland.Protocols.Wayland.WlDataDevice.ProxyType))
					.Add(Interop.WlMessageArgumentDescription.Object(global::NWayland.Protocols.Wayland.WlSeat.ProxyType))
					.Build())
				.AddMethod(Interop.WlMessageDescription.Create("release")
					.SinceVersion(4)
					.IsDestructor()
					.Build())
				.Build(),
			typeof(WlDataDeviceManager),
			(ctx) => new WlDataDeviceManager(ctx),
			false,
			typeof(Server),
			(ctx) => new Server(ctx)
		);
		
		public abstract class Listener : Interop.IWlEventsListener
		{

			/// <inheritdoc />
			void global::NWayland.Interop.IWlEventsListener.DispatchEvent(Interop.WlEventArgs arguments)
			{
			}
			/// <summary>
			/// A listener that relays events to delegates provided on initialization.
			/// </summary>
			public sealed class Relay: Listener
			{
				
			}
		}
		
		public sealed class Server : global::NWayland.Server.WlResource, IWlProxyTypeDescriptorProvider
		{
			public static Interop.WlProxyTypeDescriptor ProxyType => WlDataDeviceManager.ProxyType;
			
			internal Server(WlResourceCreationContext context)
				: base(context)
			{
			}
		}
		
		public abstract class ServerListener : Interop.IWlEventsListener
		{
			protected abstract void CreateDataSource(Server resource, NewId<WlDataSource.Server, WlDataSource.ServerListener> id);
			protected abstract void GetDataDevice(Server resource, NewId<WlDataDevice.Server, WlDataDevice.ServerListener> id, global::NWayland.Protocols.Wayland.WlSeat.Server seat);
			protected abstract void Release(Server resource);
			/// <inheritdoc />
			void global::NWayland.Interop.IWlEventsListener.DispatchEvent(Interop.WlEventArgs arguments)
			{
				// The cases follow the AddMethod order: 0 is create_data_source, 1 is
				// get_data_device and 2 is release.
				switch (arguments.Opcode)
				{
					case 0:
						CreateDataSource((Server) arguments.Sender, arguments.GetServerNewId<WlDataSource.Server, WlDataSource.ServerListener>(0));
						break;
					case 1:
						// The seat argument is declared non-nullable in ProxyType, so the resource
						// is asserted non-null with !.
						GetDataDevice((Server) arguments.Sender, arguments.GetServerNewId<WlDataDevice.Server, WlDataDevice.ServerListener>(0), arguments.GetServerResource<global::NWayland.Protocols.Wayland.WlSeat.Server>(1)!);
						break;
					case 2:
						Release((Server) arguments.Sender);
						break;
				}
			}
		}
		/// <summary>
		/// The values are bits and combine, so Copy|Move is 3, and None (0) means no action.
		/// </summary>
		[Flags]
		public enum DndActionEnum
		{
			None = 0,
			Copy = 1,
			Move = 2,
			Ask = 4,
		}
	}
}
