using System.Diagnostics;
using NWayland.Interop;
using NWayland.Protocols.Wayland;
using NWayland.Server;

namespace NWayland.Protocols.ZwpLinuxExplicitSynchronizationUnstableV1;

/// <code>
/// interface zwp_linux_buffer_release_v1
/// </code>
public sealed class ZwpLinuxBufferReleaseV1 : WlProxy, IWlProxyTypeDescriptorProvider
{
	/// <code>
	/// Create a new remote object from a global
	/// 
	/// registry Registry to bind the interface on
	/// additionalEntropy additional entropy for id uniquification
	/// eventsListener to attach to new proxy
	/// dispatchOnQueue to designate on which queue will callbacks be invoked
	/// </code>
	public static ZwpLinuxBufferReleaseV1 Bind(WlRegistry registry, uint name, uint version, Listener eventsListener = null, IWlTargetQueue dispatchOnQueue = null) => registry.Bind<ZwpLinuxBufferReleaseV1>(name, version, eventsListener, dispatchOnQueue);

	/// <summary>
	/// Private so that instances only come from ProxyType's factory, for example when
	/// get_synchronization-style requests create this object by new_id.
	/// </summary>
	private ZwpLinuxBufferReleaseV1(WlProxyCreationContext context) : base(context) { }

	/// <summary>
	/// The cast holds because ProxyType's factory only produces ZwpLinuxBufferReleaseV1 for this
	/// descriptor.
	/// </summary>
	public new static ZwpLinuxBufferReleaseV1 Import(WlDisplay display, IWlTargetQueue queue, nint handle, bool ownsHandle, IWlEventsListener listener) => (ZwpLinuxBufferReleaseV1)Import(ProxyType, display, queue, handle, ownsHandle, listener);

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
		interfaceDescription: NWayland.Interop.WlInterfaceDescription.Create("zwp_linux_buffer_release_v1", 1)
			.AddEvent(NWayland.Interop.WlMessageDescription.Create("fenced_release").IsDestructor().Add(NWayland.Interop.WlMessageArgumentDescription.FileDescriptor).Build())
			.AddEvent(NWayland.Interop.WlMessageDescription.Create("immediate_release").IsDestructor().Build())
			.Build(),
		typeof(ZwpLinuxBufferReleaseV1),
		ctx => new ZwpLinuxBufferReleaseV1(ctx),
		false,
		typeof(ZwpLinuxBufferReleaseV1.Server),
		ctx => new ZwpLinuxBufferReleaseV1.Server(ctx));

	#region Listener

	/// <summary>
	/// Listener for events sent by zwp_linux_buffer_release_v1.
	/// </summary>
	public abstract class Listener : NWayland.Interop.IWlEventsListener
	{
		/// <summary>
		/// release event with explicit fence
		/// 
		/// <para>
		/// Sent when the compositor is done accessing resources referenced by
		/// the wl_buffer.
		/// </para>
		/// 
		/// <para>
		/// The client can avoid explicit synchronization of wl_buffer accesses
		/// by using the presented buffer only after the compositor has signalled
		/// the file descriptor.
		/// </para>
		/// </summary>
		protected virtual void FencedRelease(ZwpLinuxBufferReleaseV1 eventSender, WaylandFd fence)
		{
		}

		/// <summary>
		/// release event of implicit synchronization
		/// 
		/// <para>
		/// Sent when the compositor is done accessing resources referenced by
		/// the wl_buffer.
		/// </para>
		/// 
		/// <para>
		/// The client can avoid explicit synchronization of wl_buffer accesses
		/// by using implicit synchronization.  This buffer can be used only
		/// after the compositor supporting implicit synchronization has signalled
		/// operations (using dma_buf polling) referencing this buffer are
		/// complete.
		/// </para>
		/// 
		/// <para>
		/// This release mechanism may be used for application buffers and for
		/// passing buffers to the primary and overlay planes.
		/// </para>
		/// </summary>
		protected virtual void ImmediateRelease(ZwpLinuxBufferReleaseV1 eventSender)
		{
		}

		void NWayland.Interop.IWlEventsListener.DispatchEvent(NWayland.Interop.WlEventArgs arguments)
		{
			// Opcodes follow the AddEvent order: 0 is fenced_release and 1 is immediate_release.
			// Both are marked as destructor events, so the object ends after either one is
			// received.
			switch (arguments.Opcode)
			{
				case 0:
				{
					// The fence is argument 0, typed as a file descriptor in the descriptor.
					// According to the Relay parameter description, the handler must not close it.
					FencedRelease((ZwpLinuxBufferReleaseV1)arguments.Sender, arguments.GetFd(0));
					break;
				}

				case 1:
				{
					ImmediateRelease((ZwpLinuxBufferReleaseV1)arguments.Sender);
					break;
				}
			}
		}

		/// <summary>
		/// Protected so that only subclasses such as Relay, or a custom listener, can be
		/// instantiated.
		/// </summary>
		protected Listener()
		{
		}

		/// <summary>
		/// Generic receptacle for zwp_linux_buffer_release_v1 events.
		/// Events can added by initializing appropriately named properties.
		/// </summary>
		public sealed class Relay : Listener
		{
			/// <summary>
			/// Occurs when release event with explicit fence
			/// </summary>
			/// <param name="eventSender">Event sender</param>
			/// <param name="fence">
			/// <para>
			/// file descriptor that will signal when wl_buffer is available
			/// </para>
			/// 
			/// <para>
			/// Do not close this file descriptor.
			/// </para>
			/// </param>
			public delegate void FencedReleaseDelegate(ZwpLinuxBufferReleaseV1 eventSender, WaylandFd fence);

			/// <summary>
			/// release event with explicit fence
			/// 
			/// <para>
			/// Sent when the compositor is done accessing resources referenced by
			/// the wl_buffer.
			/// </para>
			/// 
			/// <para>
			/// The client can avoid explicit synchronization of wl_buffer accesses
			/// by using the presented buffer only after the compositor has signalled
			/// the file descriptor.
			/// </para>
			/// </summary>
			public FencedReleaseDelegate OnFencedRelease { get; init; }

			/// <inheritdoc/>
			protected override void FencedRelease(ZwpLinuxBufferReleaseV1 eventSender, WaylandFd fence) => OnFencedRelease?.Invoke(eventSender, fence);

			/// <summary>
			/// Occurs when release event of implicit synchronization
			/// </summary>
			/// <param name="eventSender">Event sender</param>
			public delegate void ImmediateReleaseDelegate(ZwpLinuxBufferReleaseV1 eventSender);

			/// <summary>
			/// release event of implicit synchronization
			/// 
			/// <para>
			/// Sent when the compositor is done accessing resources referenced by
			/// the wl_buffer.
			/// </para>
			/// 
			/// <para>
			/// The client can avoid explicit synchronization of wl_buffer accesses
			/// by using implicit synchronization.  This buffer can be used only
			/// after the compositor supporting implicit synchronization has signalled
			/// operations (using dma_buf polling) referencing this buffer are
			/// complete.
			/// </para>
			/// 
			/// <para>
			/// This release mechanism may be used for application buffers and for
			/// passing buffers to the primary and overlay planes.
			/// </para>
			/// </summary>
			public ImmediateReleaseDelegate OnImmediateRelease { get; init; }

			/// <inheritdoc/>
			protected override void ImmediateRelease(ZwpLinuxBufferReleaseV1 eventSender) => OnImmediateRelease?.Invoke(eventSender);
		}
	}

	#endregion
	#region Server

	/// <summary>
	/// Shows the resource id in the debugger so that release objects can be told apart.
	/// </summary>
	[DebuggerDisplay("Server {" + nameof(Id) + "}")]
	public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider
	{
		/// <summary>
		/// Sharing the client descriptor keeps the event opcodes and the file-descriptor argument
		/// type identical on both sides.
		/// </summary>
		public static new WlProxyTypeDescriptor ProxyType => ZwpLinuxBufferReleaseV1.ProxyType;

		internal Server(WlResourceCreationContext context) : base(context)
		{
		}

		/// <code>
		/// release event with explicit fence
		/// 
		/// <para>
		/// Sent when the compositor is done accessing resources referenced by
		/// the wl_buffer.
		/// </para>
		/// 
		/// <para>
		/// The client can avoid explicit synchronization of wl_buffer accesses
		/// by using the presented buffer only after the compositor has signalled
		/// the file descriptor.
		/// </para>
		/// </code>
		public void FencedRelease(int fence)
		{
			// Opcode 0 is fenced_release, a destructor event, so no further events should be sent
			// on this resource afterwards.
			using var _b = WaylandCallBuilder.Create(this, 0);
			// The plain int is sent as a file-descriptor argument because the descriptor types it
			// as FileDescriptor, not as an integer.
			_b.Arg(fence);
			_b.Invoke();
		}

		/// <code>
		/// release event of implicit synchronization
		/// 
		/// <para>
		/// Sent when the compositor is done accessing resources referenced by
		/// the wl_buffer.
		/// </para>
		/// 
		/// <para>
		/// The client can avoid explicit synchronization of wl_buffer accesses
		/// by using implicit synchronization.  This buffer can be used only
		/// after the compositor supporting implicit synchronization has signalled
		/// operations (using dma_buf polling) referencing this buffer are
		/// complete.
		/// </para>
		/// 
		/// <para>
		/// This release mechanism may be used for application buffers and for
		/// passing buffers to the primary and overlay planes.
		/// </para>
		/// </code>
		public void ImmediateRelease()
		{
			// Opcode 1 is immediate_release. It is also a destructor event and carries no fence.
			using var _b = WaylandCallBuilder.Create(this, 1);
			_b.Invoke();
		}
	}

	public abstract class ServerListener : NWayland.Interop.IWlEventsListener
	{
		/// <summary>
		/// This is empty because the interface defines no requests, so clients have nothing to send
		/// to the server.
		/// </summary>
		void NWayland.Interop.IWlEventsListener.DispatchEvent(NWayland.Interop.WlEventArgs arguments)
		{
		}

		/// <summary>
		/// Protected so that only derived server listeners can be created.
		/// </summary>
		protected ServerListener()
		{
		}
	}

	#endregion
}
