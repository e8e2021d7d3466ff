using System.Diagnostics;
using NWayland.Interop;
using NWayland.Protocols.Wayland;
using NWayland.Server;

namespace NWayland.Protocols.ZwpLinuxExplicitSynchronizationUnstableV1;

/// <code>
/// interface zwp_linux_surface_synchronization_v1
/// </code>
public sealed class ZwpLinuxSurfaceSynchronizationV1 : WlProxy, IWlProxyTypeDescriptorProvider
{
	/// <code>
	/// Create a new remote object from a global
	/// 
	/// registry Registry to bind the interface on
	/// eventsListener to attach to new proxy
	/// dispatchOnQueue to designate on which queue will callbacks be invoked
	/// </code>
	public static ZwpLinuxSurfaceSynchronizationV1 Bind(WlRegistry registry, uint name, uint version, Listener eventsListener = null, IWlTargetQueue dispatchOnQueue = null) => registry.Bind<ZwpLinuxSurfaceSynchronizationV1>(name, version, eventsListener, dispatchOnQueue);

	/// <summary>
	/// <code>
	/// zwp_linux_surface_synchronization_v1 error values
	/// </code>
	/// </summary>
	public enum ErrorEnum : int
	{
		/// <summary>the fence specified by the client could not be imported</summary>
		InvalidFence = 0,
		/// <summary>multiple fences added for a single surface commit</summary>
		DuplicateFence = 1,
		/// <summary>multiple releases added for a single surface commit</summary>
		DuplicateRelease = 2,
		/// <summary>the associated wl_surface was destroyed</summary>
		NoSurface = 3,
		/// <summary>the buffer does not support explicit synchronization</summary>
		UnsupportedBuffer = 4,
		/// <summary>no buffer was attached</summary>
		NoBuffer = 5,
	}

	/// <code>
	/// destroy synchronization object
	/// 
	/// <para>
	/// Destroy this explicit synchronization object.
	/// </para>
	/// 
	/// <para>
	/// Any fence set by this object with set_acquire_fence since the last
	/// commit will be discarded by the server. Any fences set by this object
	/// before the last commit are not affected.
	/// </para>
	/// 
	/// <para>
	/// zwp_linux_buffer_release_v1 objects created by this object are not
	/// affected by this request.
	/// </para>
	/// </code>
	public void Destroy()
	{
		using var _b = WaylandCallBuilder.Create(this, 0);
		_b.Invoke();
	}

	/// <code>
	/// set the acquire fence
	/// 
	/// <para>
	/// Set the acquire fence that must be signaled before the compositor
	/// may sample from the buffer attached with wl_surface.attach. The fence
	/// is a dma_fence kernel object.
	/// </para>
	/// 
	/// <para>
	/// The acquire fence is double-buffered state, and will be applied on the
	/// next wl_surface.commit request for the associated surface. Thus, it
	/// applies only to the buffer that is attached to the surface at commit
	/// time.
	/// </para>
	/// 
	/// <para>
	/// If the provided fd is not a valid dma_fence fd, then an INVALID_FENCE
	/// error is raised.
	/// </para>
	/// 
	/// <para>
	/// If a fence has already been attached during the same commit cycle, a
	/// DUPLICATE_FENCE error is raised.
	/// </para>
	/// 
	/// <para>
	/// If the associated wl_surface was destroyed, a NO_SURFACE error is
	/// raised.
	/// </para>
	/// 
	/// <para>
	/// If at surface commit time the attached buffer does not support explicit
	/// synchronization, an UNSUPPORTED_BUFFER error is raised.
	/// </para>
	/// 
	/// <para>
	/// If at surface commit time there is no buffer attached, a NO_BUFFER
	/// error is raised.
	/// </para>
	/// </code>
	/// <param name="fd">acquire fence fd</param>
	public void SetAcquireFence(int fd)
	{
		using var _b = WaylandCallBuilder.Create(this, 1);
		_b.Arg(fd);
		_b.Invoke();
	}

	/// <code>
	/// release fence for last-attached buffer
	/// 
	/// <para>
	/// Create a listener for the release of the buffer attached by the
	/// client with wl_surface.attach. See zwp_linux_buffer_release_v1
	/// documentation for more information.
	/// </para>
	/// 
	/// <para>
	/// The release object is double-buffered state, and will be associated
	/// with the buffer that is attached to the surface at wl_surface.commit
	/// time.
	/// </para>
	/// 
	/// <para>
	/// If a zwp_linux_buffer_release_v1 object has already been requested for
	/// the surface in the same commit cycle, a DUPLICATE_RELEASE error is
	/// raised.
	/// </para>
	/// 
	/// <para>
	/// If the associated wl_surface was destroyed, a NO_SURFACE error
	/// is raised.
	/// </para>
	/// 
	/// <para>
	/// If at surface commit time there is no buffer attached, a NO_BUFFER
	/// error is raised.
	/// </para>
	/// </code>
	/// <returns>new zwp_linux_buffer_release_v1 object</returns>
	public ZwpLinuxBufferReleaseV1 GetRelease(ZwpLinuxBufferReleaseV1.Listener eventsListener = null, IWlTargetQueue dispatchOnQueue = null)
	{
		using var _b = WaylandCallBuilder.Create(this, 2);
		_b.ArgNewId();
		return _b.InvokeNewId<ZwpLinuxBufferReleaseV1>(eventsListener, dispatchOnQueue);
	}

	private ZwpLinuxSurfaceSynchronizationV1(WlProxyCreationContext context) : base(context) { }

	public new static ZwpLinuxSurfaceSynchronizationV1 Import(WlDisplay display, IWlTargetQueue queue, nint handle, bool ownsHandle, IWlEventsListener listener) => (ZwpLinuxSurfaceSynchronizationV1)Import(ProxyType, display, queue, handle, ownsHandle, listener);

	/// <summary>
	/// The interface description with the client and server factories.
	/// </summary>
	public static WlProxyTypeDescriptor ProxyType { get; } = new(
		NWayland.Interop.WlInterfaceDescription.Create("zwp_linux_surface_synchronization_v1", 2)
			.AddMethod(NWayland.Interop.WlMessageDescription.Create("destroy").IsDestructor().Build())
			.AddMethod(NWayland.Interop.WlMessageDescription.Create("set_acquire_fence").Add(NWayland.Interop.WlMessageArgumentDescription.FileDescriptor).Build())
			.AddMethod(NWayland.Interop.WlMessageDescription.Create("get_release").Add(NWayland.Interop.WlMessageArgumentDescription.NewId(ZwpLinuxBufferReleaseV1.ProxyType)).Build())
			.AddError(0, "invalid_fence", "the fence specified by the client could not be imported")
			.AddError(1, "duplicate_fence", "multiple fences added for a single surface commit")
			.AddError(2, "duplicate_release", "multiple releases added for a single surface commit")
			.AddError(3, "no_surface", "the associated wl_surface was destroyed")
			.AddError(4, "unsupported_buffer", "the buffer does not support explicit synchronization")
			.AddError(5, "no_buffer", "no buffer was attached")
			.Build(),
		typeof(ZwpLinuxSurfaceSynchronizationV1),
		ctx => new ZwpLinuxSurfaceSynchronizationV1(ctx),
		false,
		typeof(ZwpLinuxSurfaceSynchronizationV1.Server),
		ctx => new ZwpLinuxSurfaceSynchronizationV1.Server(ctx));

	#region Listener

	/// <summary>
	/// Listener for events sent by zwp_linux_surface_synchronization_v1.
	/// </summary>
	public abstract class Listener : NWayland.Interop.IWlEventsListener
	{
		/// <summary>
		/// Empty: the interface declares no events.
		/// </summary>
		void NWayland.Interop.IWlEventsListener.DispatchEvent(NWayland.Interop.WlEventArgs arguments)
		{
		}

		protected Listener()
		{
		}

		/// <summary>
		/// Generic receptacle for zwp_linux_surface_synchronization_v1 events.
		/// </summary>
		public sealed class Relay : Listener
		{
		}
	}

	#endregion
	#region Server

	[DebuggerDisplay("Server {" + nameof(Id) + "}")]
	public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider
	{
		public static new WlProxyTypeDescriptor ProxyType => ZwpLinuxSurfaceSynchronizationV1.ProxyType;

		internal Server(WlResourceCreationContext context) : base(context)
		{
		}

		/// <code>
		/// report a protocol error
		/// </code>
		/// <param name="code">error code</param>
		/// <param name="message">error description</param>
		public void PostError(NWayland.Protocols.ZwpLinuxExplicitSynchronizationUnstableV1.ZwpLinuxSurfaceSynchronizationV1.ErrorEnum code, string message = null)
		{
			PostError((uint)code, message);
		}
	}

	public abstract class ServerListener : NWayland.Interop.IWlEventsListener
	{
		/// <summary>
		/// destroy synchronization object
		/// </summary>
		protected abstract void Destroy(ZwpLinuxSurfaceSynchronizationV1.Server resource);

		/// <summary>
		/// set the acquire fence
		/// 
		/// <para>
		/// Set the acquire fence that must be signaled before the compositor
		/// may sample from the buffer attached with wl_surface.attach. The
		/// descriptor is closed when the handler returns unless it takes it.
		/// </para>
		/// </summary>
		protected abstract void SetAcquireFence(ZwpLinuxSurfaceSynchronizationV1.Server resource, WaylandFd fd);

		/// <summary>
		/// release fence for last-attached buffer
		/// </summary>
		protected abstract void GetRelease(ZwpLinuxSurfaceSynchronizationV1.Server resource, NewId<ZwpLinuxBufferReleaseV1.Server, ZwpLinuxBufferReleaseV1.ServerListener> release);

		void NWayland.Interop.IWlEventsListener.DispatchEvent(NWayland.Interop.WlEventArgs arguments)
		{
			// Opcodes follow the method order: 0 destroy, 1 set_acquire_fence, 2 get_release.
			switch (arguments.Opcode)
			{
				case 0:
				{
					Destroy((ZwpLinuxSurfaceSynchronizationV1.Server)arguments.Sender);
					break;
				}

				case 1:
				{
					SetAcquireFence((ZwpLinuxSurfaceSynchronizationV1.Server)arguments.Sender, arguments.GetFd(0));
					break;
				}

				case 2:
				{
					GetRelease((ZwpLinuxSurfaceSynchronizationV1.Server)arguments.Sender, arguments.GetServerNewId<ZwpLinuxBufferReleaseV1.Server, ZwpLinuxBufferReleaseV1.ServerListener>(0));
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
