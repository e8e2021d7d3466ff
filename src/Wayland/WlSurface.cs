using System;
using NWayland;
using NWayland.Interop;
using NWayland.Server;
namespace NWayland.Protocols.Wayland
{
    /// <summary>
    /// an onscreen surface
    /// </summary>
    public sealed unsafe class WlSurface : WlProxy, IWlProxyTypeDescriptorProvider
    {
        public static WlSurface Bind(WlRegistry registry, uint name, uint version, WlSurface.Listener eventsListener = null, IWlTargetQueue dispatchOnQueue = null)
        {
            return registry.Bind<WlSurface>(name, version, eventsListener, dispatchOnQueue);
        }

        /// <summary>
        /// delete surface. Request opcode 0, a destructor.
        /// </summary>
        public void Destroy()
        {
            using var methodBuilder = WaylandCallBuilder.Create(this, 0);
            methodBuilder.Invoke();
        }

        /// <summary>
        /// set the surface contents. Request opcode 1.
        /// </summary>
        public void Attach(WlBuffer? buffer, int x, int y)
        {
            using var methodBuilder = WaylandCallBuilder.Create(this, 1);
            methodBuilder.Arg(buffer);
            methodBuilder.Arg(x);
            methodBuilder.Arg(y);
            methodBuilder.Invoke();
        }

        /// <summary>
        /// mark part of the surface damaged. Request opcode 2.
        /// </summary>
        public void Damage(int x, int y, int width, int height)
        {
            using var methodBuilder = WaylandCallBuilder.Create(this, 2);
            methodBuilder.Arg(x);
            methodBuilder.Arg(y);
            methodBuilder.Arg(width);
            methodBuilder.Arg(height);
            methodBuilder.Invoke();
        }

        /// <summary>
        /// request a frame throttling hint. Request opcode 3.
        /// </summary>
        public WlCallback Frame(WlCallback.Listener eventsListener = null, IWlTargetQueue dispatchOnQueue = null)
        {
            using var methodBuilder = WaylandCallBuilder.Create(this, 3);
            methodBuilder.ArgNewId();
            return methodBuilder.InvokeNewId<WlCallback>(eventsListener, dispatchOnQueue);
        }

        /// <summary>
        /// set opaque region. Request opcode 4.
        /// </summary>
        public void SetOpaqueRegion(WlRegion? region)
        {
            using var methodBuilder = WaylandCallBuilder.Create(this, 4);
            methodBuilder.Arg(region);
            methodBuilder.Invoke();
        }

        /// <summary>
        /// set input region. Request opcode 5.
        /// </summary>
        public void SetInputRegion(WlRegion? region)
        {
            using var methodBuilder = WaylandCallBuilder.Create(this, 5);
            methodBuilder.Arg(region);
            methodBuilder.Invoke();
        }

        /// <summary>
        /// commit pending surface state. Request opcode 6.
        /// </summary>
        public void Commit()
        {
            using var methodBuilder = WaylandCallBuilder.Create(this, 6);
            methodBuilder.Invoke();
        }

        /// <summary>
        /// sets the buffer transformation. Request opcode 7, since version 2.
        /// </summary>
        public void SetBufferTransform(WlOutput.TransformEnum transform)
        {
            using var methodBuilder = WaylandCallBuilder.Create(this, 7);
            methodBuilder.Arg((int)transform);
            methodBuilder.Invoke();
        }

        /// <summary>
        /// sets the buffer scaling factor. Request opcode 8, since version 3.
        /// </summary>
        public void SetBufferScale(int scale)
        {
            using var methodBuilder = WaylandCallBuilder.Create(this, 8);
            methodBuilder.Arg(scale);
            methodBuilder.Invoke();
        }

        /// <summary>
        /// mark part of the surface damaged using buffer coordinates. Request opcode 9, since version 4.
        /// </summary>
        public void DamageBuffer(int x, int y, int width, int height)
        {
            using var methodBuilder = WaylandCallBuilder.Create(this, 9);
            methodBuilder.Arg(x);
            methodBuilder.Arg(y);
            methodBuilder.Arg(width);
            methodBuilder.Arg(height);
            methodBuilder.Invoke();
        }

        /// <summary>
        /// set the surface contents offset. Request opcode 10, since version 5.
        /// </summary>
        public void Offset(int x, int y)
        {
            using var methodBuilder = WaylandCallBuilder.Create(this, 10);
            methodBuilder.Arg(x);
            methodBuilder.Arg(y);
            methodBuilder.Invoke();
        }

        /// <summary>
        /// get a release callback. Request opcode 11, since version 7.
        /// </summary>
        public WlCallback GetRelease(WlCallback.Listener eventsListener = null, IWlTargetQueue dispatchOnQueue = null)
        {
            using var methodBuilder = WaylandCallBuilder.Create(this, 11);
            methodBuilder.ArgNewId();
            return methodBuilder.InvokeNewId<WlCallback>(eventsListener, dispatchOnQueue);
        }

        /// Availability flags for the messages that have a `since` version: true when this object's
        /// version is at least that version. Each threshold equals the SinceVersion in ProxyType.
        public bool IsSetBufferTransformAvailable => this.Version >= 2;
        public bool IsSetBufferScaleAvailable => this.Version >= 3;
        public bool IsDamageBufferAvailable => this.Version >= 4;
        public bool IsOffsetAvailable => this.Version >= 5;
        public bool IsGetReleaseAvailable => this.Version >= 7;
        public bool IsPreferredBufferScaleEventAvailable => this.Version >= 6;
        public bool IsPreferredBufferTransformEventAvailable => this.Version >= 6;

        WlSurface(WlProxyCreationContext context)
            : base(context)
        {
        }

        public static WlSurface Import(WlDisplay display, IWlTargetQueue queue, IntPtr handle, bool ownsHandle, IWlEventsListener listener)
        {
            return (WlSurface)WlProxy.Import(ProxyType, display, queue, handle, ownsHandle, listener);
        }

        /// <summary>
        /// Advertised interface version is 7. Requests are listed in opcode order 0 to 11, then events 0 to 3.
        /// </summary>
        public static WlProxyTypeDescriptor ProxyType { get; } =
            new(
                WlInterfaceDescription
                .Create("wl_surface", 7)
                .AddMethod(
                    WlMessageDescription
                    .Create("destroy")
                    .IsDestructor()
                    .Build()
                )
                .AddMethod(
                    WlMessageDescription
                    .Create("attach")
                    .Add(WlMessageArgumentDescription.Object(WlBuffer.ProxyType).AsNullable())
                    .Add(WlMessageArgumentDescription.Int32)
                    .Add(WlMessageArgumentDescription.Int32)
                    .Build()
                )
                .AddMethod(
                    WlMessageDescription
                    .Create("damage")
                    .Add(WlMessageArgumentDescription.Int32)
                    .Add(WlMessageArgumentDescription.Int32)
                    .Add(WlMessageArgumentDescription.Int32)
                    .Add(WlMessageArgumentDescription.Int32)
                    .Build()
                )
                .AddMethod(
                    WlMessageDescription
                    .Create("frame")
                    .Add(WlMessageArgumentDescription.NewId(WlCallback.ProxyType))
                    .Build()
                )
                .AddMethod(
                    WlMessageDescription
                    .Create("set_opaque_region")
                    .Add(WlMessageArgumentDescription.Object(WlRegion.ProxyType).AsNullable())
                    .Build()
                )
                .AddMethod(
                    WlMessageDescription
                    .Create("set_input_region")
                    .Add(WlMessageArgumentDescription.Object(WlRegion.ProxyType).AsNullable())
                    .Build()
                )
                .AddMethod(
                    WlMessageDescription
                    .Create("commit")
                    .Build()
                )
                .AddMethod(
                    WlMessageDescription
                    .Create("set_buffer_transform")
                    .SinceVersion(2)
                    .Add(WlMessageArgumentDescription.Int32)
                    .Build()
                )
                .AddMethod(
                    WlMessageDescription
                    .Create("set_buffer_scale")
                    .SinceVersion(3)
                    .Add(WlMessageArgumentDescription.Int32)
                    .Build()
                )
                .AddMethod(
                    WlMessageDescription
                    .Create("damage_buffer")
                    .SinceVersion(4)
                    .Add(WlMessageArgumentDescription.Int32)
                    .Add(WlMessageArgumentDescription.Int32)
                    .Add(WlMessageArgumentDescription.Int32)
                    .Add(WlMessageArgumentDescription.Int32)
                    .Build()
                )
                .AddMethod(
                    WlMessageDescription
                    .Create("offset")
                    .SinceVersion(5)
                    .Add(WlMessageArgumentDescription.Int32)
                    .Add(WlMessageArgumentDescription.Int32)
                    .Build()
                )
                .AddMethod(
                    WlMessageDescription
                    .Create("get_release")
                    .SinceVersion(7)
                    .Add(WlMessageArgumentDescription.NewId(WlCallback.ProxyType))
                    .Build()
                )
                .AddEvent(
                    WlMessageDescription
                    .Create("enter")
                    .Add(WlMessageArgumentDescription.Object(WlOutput.ProxyType))
                    .Build()
                )
                .AddEvent(
                    WlMessageDescription
                    .Create("leave")
                    .Add(WlMessageArgumentDescription.Object(WlOutput.ProxyType))
                    .Build()
                )
                .AddEvent(
                    WlMessageDescription
                    .Create("preferred_buffer_scale")
                    .SinceVersion(6)
                    .Add(WlMessageArgumentDescription.Int32)
                    .Build()
                )
                .AddEvent(
                    WlMessageDescription
                    .Create("preferred_buffer_transform")
                    .SinceVersion(6)
                    .Add(WlMessageArgumentDescription.UInt32)
                    .Build()
                )
                .AddError(0, "invalid_scale", "buffer scale value is invalid")
                .AddError(1, "invalid_transform", "buffer transform value is invalid")
                .AddError(2, "invalid_size", "buffer size is invalid")
                .AddError(3, "invalid_offset", "buffer offset is invalid")
                .AddError(4, "defunct_role_object", "surface was destroyed before its role object")
                .AddError(5, "no_buffer", "no buffer was attached")
            .Build(), typeof(WlSurface), (ctx) => new WlSurface(ctx)
            , false, typeof(Server), (ctx) => new Server(ctx));

        /// <summary>
        /// Override only the events you need; unknown opcodes are ignored.
        /// </summary>
        public abstract class Listener : IWlEventsListener
        {
            /// <summary>
            /// surface enters an output.
            /// </summary>
            protected virtual void Enter(WlSurface eventSender, WlOutput output) { }
            /// <summary>
            /// surface leaves an output.
            /// </summary>
            protected virtual void Leave(WlSurface eventSender, WlOutput output) { }
            /// <summary>
            /// preferred buffer scale for the surface.
            /// </summary>
            protected virtual void PreferredBufferScale(WlSurface eventSender, int factor) { }
            /// <summary>
            /// preferred buffer transform for the surface.
            /// </summary>
            protected virtual void PreferredBufferTransform(WlSurface eventSender, WlOutput.TransformEnum transform) { }
            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                switch (arguments.Opcode)
                {
                    case 0: this.Enter((WlSurface)arguments.Sender, arguments.GetProxy<WlOutput>(0)); break;
                    case 1: this.Leave((WlSurface)arguments.Sender, arguments.GetProxy<WlOutput>(0)); break;
                    case 2: this.PreferredBufferScale((WlSurface)arguments.Sender, arguments.GetInt32(0)); break;
                    case 3: this.PreferredBufferTransform((WlSurface)arguments.Sender, (WlOutput.TransformEnum)arguments.GetUInt32(0)); break;
                }
            }

            /// <summary>
            /// Delegate-based listener; an unset delegate makes that event a no-op.
            /// </summary>
            public sealed class Relay : WlSurface.Listener
            {
                public delegate void EnterDelegate(WlSurface eventSender, WlOutput output);
                public EnterDelegate OnEnter { get; init; }
                protected override void Enter(WlSurface eventSender, WlOutput output) { OnEnter?.Invoke(eventSender, output); }
                public delegate void LeaveDelegate(WlSurface eventSender, WlOutput output);
                public LeaveDelegate OnLeave { get; init; }
                protected override void Leave(WlSurface eventSender, WlOutput output) { OnLeave?.Invoke(eventSender, output); }
                public delegate void PreferredBufferScaleDelegate(WlSurface eventSender, int factor);
                public PreferredBufferScaleDelegate OnPreferredBufferScale { get; init; }
                protected override void PreferredBufferScale(WlSurface eventSender, int factor) { OnPreferredBufferScale?.Invoke(eventSender, factor); }
                public delegate void PreferredBufferTransformDelegate(WlSurface eventSender, WlOutput.TransformEnum transform);
                public PreferredBufferTransformDelegate OnPreferredBufferTransform { get; init; }
                protected override void PreferredBufferTransform(WlSurface eventSender, WlOutput.TransformEnum transform) { OnPreferredBufferTransform?.Invoke(eventSender, transform); }
            }
        }

        /// <summary>
        /// Compositor-side resource. Each method sends the event whose opcode is its index among the
        /// AddEvent calls in ProxyType.
        /// </summary>
        public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider
        {
            public static WlProxyTypeDescriptor ProxyType => WlSurface.ProxyType;

            internal Server(WlResourceCreationContext context)
                : base(context)
            {
            }

            /// <summary>
            /// surface enters an output. Event opcode 0.
            /// </summary>
            public void Enter(WlOutput.Server output)
            {
                using var eventBuilder = WaylandCallBuilder.Create(this, 0);
                eventBuilder.Arg(output);
                eventBuilder.Invoke();
            }

            /// <summary>
            /// surface leaves an output. Event opcode 1.
            /// </summary>
            public void Leave(WlOutput.Server output)
            {
                using var eventBuilder = WaylandCallBuilder.Create(this, 1);
                eventBuilder.Arg(output);
                eventBuilder.Invoke();
            }

            /// <summary>
            /// preferred buffer scale for the surface. Event opcode 2, since version 6.
            /// </summary>
            public void PreferredBufferScale(int factor)
            {
                using var eventBuilder = WaylandCallBuilder.Create(this, 2);
                eventBuilder.Arg(factor);
                eventBuilder.Invoke();
            }

            /// <summary>
            /// preferred buffer transform for the surface. Event opcode 3, since version 6.
            /// </summary>
            public void PreferredBufferTransform(WlOutput.TransformEnum transform)
            {
                using var eventBuilder = WaylandCallBuilder.Create(this, 3);
                eventBuilder.Arg((uint)transform);
                eventBuilder.Invoke();
            }

            /// <summary>
            /// Typed overload that sends the enum as its uint code.
            /// </summary>
            public void PostError(ErrorEnum code, string? message = null) => base.PostError((uint)code, message);
        }

        /// <summary>
        /// Receives client requests, dispatched by opcode in descriptor order. Other opcodes are ignored.
        /// </summary>
        public abstract class ServerListener : IWlEventsListener
        {
            /// <summary>
            /// delete surface. The resource is destroyed once this returns.
            /// </summary>
            protected abstract void Destroy(Server resource);
            /// <summary>
            /// set the surface contents.
            /// </summary>
            protected abstract void Attach(Server resource, WlBuffer.Server? buffer, int x, int y);
            /// <summary>
            /// mark part of the surface damaged.
            /// </summary>
            protected abstract void Damage(Server resource, int x, int y, int width, int height);
            /// <summary>
            /// request a frame throttling hint.
            /// </summary>
            protected abstract void Frame(Server resource, NewId<WlCallback.Server, WlCallback.ServerListener> callback);
            /// <summary>
            /// set opaque region.
            /// </summary>
            protected abstract void SetOpaqueRegion(Server resource, WlRegion.Server? region);
            /// <summary>
            /// set input region.
            /// </summary>
            protected abstract void SetInputRegion(Server resource, WlRegion.Server? region);
            /// <summary>
            /// commit pending surface state.
            /// </summary>
            protected abstract void Commit(Server resource);
            /// <summary>
            /// sets the buffer transformation.
            /// </summary>
            protected abstract void SetBufferTransform(Server resource, WlOutput.TransformEnum transform);
            /// <summary>
            /// sets the buffer scaling factor.
            /// </summary>
            protected abstract void SetBufferScale(Server resource, int scale);
            /// <summary>
            /// mark part of the surface damaged using buffer coordinates.
            /// </summary>
            protected abstract void DamageBuffer(Server resource, int x, int y, int width, int height);
            /// <summary>
            /// set the surface contents offset.
            /// </summary>
            protected abstract void Offset(Server resource, int x, int y);
            /// <summary>
            /// get a release callback.
            /// </summary>
            protected abstract void GetRelease(Server resource, NewId<WlCallback.Server, WlCallback.ServerListener> callback);

            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                switch (arguments.Opcode)
                {
                    case 0: this.Destroy((Server)arguments.Sender); break;
                    case 1: this.Attach((Server)arguments.Sender, arguments.GetServerResource<WlBuffer.Server>(0), arguments.GetInt32(1), arguments.GetInt32(2)); break;
                    case 2: this.Damage((Server)arguments.Sender, arguments.GetInt32(0), arguments.GetInt32(1), arguments.GetInt32(2), arguments.GetInt32(3)); break;
                    case 3: this.Frame((Server)arguments.Sender, arguments.GetServerNewId<WlCallback.Server, WlCallback.ServerListener>(0)); break;
                    case 4: this.SetOpaqueRegion((Server)arguments.Sender, arguments.GetServerResource<WlRegion.Server>(0)); break;
                    case 5: this.SetInputRegion((Server)arguments.Sender, arguments.GetServerResource<WlRegion.Server>(0)); break;
                    case 6: this.Commit((Server)arguments.Sender); break;
                    case 7: this.SetBufferTransform((Server)arguments.Sender, (WlOutput.TransformEnum)arguments.GetInt32(0)); break;
                    case 8: this.SetBufferScale((Server)arguments.Sender, arguments.GetInt32(0)); break;
                    case 9: this.DamageBuffer((Server)arguments.Sender, arguments.GetInt32(0), arguments.GetInt32(1), arguments.GetInt32(2), arguments.GetInt32(3)); break;
                    case 10: this.Offset((Server)arguments.Sender, arguments.GetInt32(0), arguments.GetInt32(1)); break;
                    case 11: this.GetRelease((Server)arguments.Sender, arguments.GetServerNewId<WlCallback.Server, WlCallback.ServerListener>(0)); break;
                }
            }
        }

        /// <summary>
        /// wl_surface error values. Values equal the codes passed to AddError in ProxyType.
        /// </summary>
        public enum ErrorEnum : uint
        {
            /// <summary>
            /// buffer scale value is invalid
            /// </summary>
            InvalidScale = 0,
            /// <summary>
            /// buffer transform value is invalid
            /// </summary>
            InvalidTransform = 1,
            /// <summary>
            /// buffer size is invalid
            /// </summary>
            InvalidSize = 2,
            /// <summary>
            /// buffer offset is invalid
            /// </summary>
            InvalidOffset = 3,
            /// <summary>
            /// surface was destroyed before its role object
            /// </summary>
            DefunctRoleObject = 4,
            /// <summary>
            /// no buffer was attached
            /// </summary>
            NoBuffer = 5,
        }
    }
}
