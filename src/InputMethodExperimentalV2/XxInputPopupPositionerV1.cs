using NWayland.Interop;
using NWayland.Protocols.Wayland;
using NWayland.Server;
using System;

namespace NWayland.Protocols.InputMethodExperimentalV2
{
    #region Proxy
    /// <summary>
    /// input method popup positioner
    /// <para>The input_popup_positioner provides a collection of rules for the placement of an input method popup surface relative to the cursor.</para>
    /// <para>Upon receiving a request taking the positioner as an argument, the compositor makes a copy of the rules</para>
    /// <para>specified by the input_popup_positioner. Thus, after the request is complete the</para>
    /// <para>input_popup_positioner object can be destroyed or reused; further changes to the</para>
    /// <para>object will have no effect on previous usages.</para>
    /// <para>For an input_popup_positioner object to be considered complete, its state must contain a non-zero width and height.</para>
    /// </summary>
    public sealed class XxInputPopupPositionerV1 : WlProxy, IWlProxyTypeDescriptorProvider
    {
        /// <summary>
        /// Binds this type of proxy from <paramref name="registry"/> with specific version.
        /// </summary>
        public static XxInputPopupPositionerV1 Bind(NWayland.Protocols.Wayland.WlRegistry registry, uint name, uint version, Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null)
            => registry.Bind<XxInputPopupPositionerV1>(name, version, eventsListener, dispatchOnQueue);

        /// <summary>
        /// destroy the input_popup_positioner object
        /// <para>Notify the compositor that the positioner will no longer be used.</para>
        /// </summary>
        public void Destroy()
        {
            using var builder = WaylandCallBuilder.Create(this, 0);
            builder.Invoke();
        }

        /// <summary>
        /// set the size of the to-be positioned rectangle
        /// <para>Set the size of the surface that is to be positioned with the positioner</para>
        /// <para>object. The size is in surface-local coordinates and corresponds to the</para>
        /// <para>window geometry. See xdg_surface.set_window_geometry.</para>
        /// <para>If any dimension is set to zero, the invalid_input error is raised.</para>
        /// </summary>
        /// <param name="width">width of positioned rectangle</param>
        /// <param name="height">height of positioned rectangle</param>
        public void SetSize(uint width, uint height)
        {
            using var builder = WaylandCallBuilder.Create(this, 1);
            builder.Arg(width);
            builder.Arg(height);
            builder.Invoke();
        }

        /// <summary>
        /// set anchor rectangle anchor
        /// <para>Defines the anchor point for the anchor rectangle. The specified anchor</para>
        /// <para>is used to derive an anchor point that the popup surface will be</para>
        /// <para>positioned relative to. If a corner anchor is set (e.g. 'top_left' or</para>
        /// <para>'bottom_right'), the anchor point will be at the specified corner;</para>
        /// <para>otherwise, the derived anchor point will be centered on the specified</para>
        /// <para>edge, or in the center of the anchor rectangle if no edge is specified.</para>
        /// </summary>
        /// <param name="anchor">anchor</param>
        public void SetAnchor(AnchorEnum anchor)
        {
            using var builder = WaylandCallBuilder.Create(this, 2);
            builder.Arg((uint)anchor);
            builder.Invoke();
        }

        /// <summary>
        /// set surface gravity
        /// <para>Defines in what direction the surface should be positioned, relative to</para>
        /// <para>the anchor point of the anchor rectangle. If a corner gravity is</para>
        /// <para>specified (e.g. 'bottom_right' or 'top_left'), then the surface</para>
        /// <para>will be placed towards the specified gravity; otherwise, the child</para>
        /// <para>surface will be centered over the anchor point on any axis that had no</para>
        /// <para>gravity specified. If the gravity is not in the ‘gravity’ enum, an</para>
        /// <para>invalid_input error is raised.</para>
        /// </summary>
        /// <param name="gravity">gravity direction</param>
        public void SetGravity(GravityEnum gravity)
        {
            using var builder = WaylandCallBuilder.Create(this, 3);
            builder.Arg((uint)gravity);
            builder.Invoke();
        }

        /// <summary>
        /// set the adjustment to be done when constrained
        /// <para>Specify how the popup should be positioned if the originally intended</para>
        /// <para>position caused the surface to be constrained, meaning at least</para>
        /// <para>partially outside positioning boundaries set by the compositor. The</para>
        /// <para>adjustment is set by constructing a bitmask describing the adjustment to</para>
        /// <para>be made when the surface is constrained on that axis.</para>
        /// <para>The default adjustment is none.</para>
        /// </summary>
        /// <param name="constraintAdjustment">bit mask of constraint adjustments</param>
        public void SetConstraintAdjustment(ConstraintAdjustmentEnum constraintAdjustment)
        {
            using var builder = WaylandCallBuilder.Create(this, 4);
            builder.Arg((uint)constraintAdjustment);
            builder.Invoke();
        }

        /// <summary>
        /// set surface position offset
        /// <para>Specify the surface position offset relative to the position of the</para>
        /// <para>anchor on the anchor rectangle and the anchor on the surface. The offset</para>
        /// <para>position of the surface is the one used for constraint testing. See</para>
        /// <para>set_constraint_adjustment.</para>
        /// </summary>
        /// <param name="x">surface position x offset</param>
        /// <param name="y">surface position y offset</param>
        public void SetOffset(int x, int y)
        {
            using var builder = WaylandCallBuilder.Create(this, 5);
            builder.Arg(x);
            builder.Arg(y);
            builder.Invoke();
        }

        /// <summary>
        /// continuously reconstrain the surface
        /// <para>When set reactive, the surface is reconstrained if the conditions used</para>
        /// <para>for constraining changed, e.g. the window containing the text input moved.</para>
        /// <para>Whenever the conditions change and the popup gets reconstrained, a</para>
        /// <para>configure sequence is sent with updated geometry.</para>
        /// </summary>
        public void SetReactive()
        {
            using var builder = WaylandCallBuilder.Create(this, 6);
            builder.Invoke();
        }


        private XxInputPopupPositionerV1(WlProxyCreationContext context) : base(context) { }
        public static XxInputPopupPositionerV1 Import(NWayland.Protocols.Wayland.WlDisplay display, IWlTargetQueue? queue, nint handle, bool ownsHandle, IWlEventsListener? listener)
            => (XxInputPopupPositionerV1)WlProxy.Import(ProxyType, display, queue, handle, ownsHandle, listener);
        /// <summary>
        /// Requests in opcode order: destroy 0, set_size 1, set_anchor 2, set_gravity 3,
        /// set_constraint_adjustment 4, set_offset 5, set_reactive 6. The interface has no events.
        /// </summary>
        public static WlProxyTypeDescriptor ProxyType { get; } = new WlProxyTypeDescriptor(
            WlInterfaceDescription.Create(@"xx_input_popup_positioner_v1", 1)
            .AddMethod(
                WlMessageDescription.Create(@"destroy").IsDestructor()
                .Build())
            .AddMethod(
                WlMessageDescription.Create(@"set_size")
                .Add(WlMessageArgumentDescription.UInt32)
                .Add(WlMessageArgumentDescription.UInt32)
                .Build())
            .AddMethod(
                WlMessageDescription.Create(@"set_anchor")
                .Add(WlMessageArgumentDescription.UInt32)
                .Build())
            .AddMethod(
                WlMessageDescription.Create(@"set_gravity")
                .Add(WlMessageArgumentDescription.UInt32)
                .Build())
            .AddMethod(
                WlMessageDescription.Create(@"set_constraint_adjustment")
                .Add(WlMessageArgumentDescription.UInt32)
                .Build())
            .AddMethod(
                WlMessageDescription.Create(@"set_offset")
                .Add(WlMessageArgumentDescription.Int32)
                .Add(WlMessageArgumentDescription.Int32)
                .Build())
            .AddMethod(
                WlMessageDescription.Create(@"set_reactive")
                .Build())
            .AddError(0, @"invalid_input", @"invalid input provided")
            .Build(),
            typeof(XxInputPopupPositionerV1),
            ctx => new XxInputPopupPositionerV1(ctx),
            false,
            typeof(Server),
            ctx => new Server(ctx));


        /// <summary>
        /// input method popup positioner
        /// </summary>
        public abstract class Listener : IWlEventsListener
        {
            /// <summary>
            /// The interface declares no events, so nothing is ever dispatched here.
            /// </summary>
            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                switch (arguments.Opcode)
                {
                }
            }

            /// <summary>
            /// Construct a new <see cref="Listener"/> instance.
            /// </summary>
            protected Listener() : base() { }

            /// <summary>
            /// Event listener that forwards events to delegates.
            /// </summary>
            public sealed class Relay : Listener
            {
            }
        }
        #endregion

        #region Server
        /// <summary>
        /// input method popup positioner
        /// </summary>
        public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider
        {
            /// <summary>
            /// The server resource shares this descriptor with the client proxy.
            /// </summary>
            public static WlProxyTypeDescriptor ProxyType => XxInputPopupPositionerV1.ProxyType;

            internal Server(WlResourceCreationContext context) : base(context) { }

            /// <summary>
            /// Raise a protocol error event on this <see cref="Server"/> instance.
            /// </summary>
            public void PostError(ErrorEnum code, string? message = null)
                => base.PostError((uint)code, message);
        }

        /// <summary>
        /// input method popup positioner
        /// </summary>
        public abstract class ServerListener : IWlEventsListener
        {
            /// <summary>
            /// destroy the input_popup_positioner object
            /// </summary>
            protected abstract void Destroy(Server resource);

            /// <summary>
            /// set the size of the to-be positioned rectangle
            /// </summary>
            protected abstract void SetSize(Server resource, uint width, uint height);

            /// <summary>
            /// set anchor rectangle anchor
            /// </summary>
            protected abstract void SetAnchor(Server resource, AnchorEnum anchor);

            /// <summary>
            /// set surface gravity
            /// </summary>
            protected abstract void SetGravity(Server resource, GravityEnum gravity);

            /// <summary>
            /// set the adjustment to be done when constrained
            /// </summary>
            protected abstract void SetConstraintAdjustment(Server resource, ConstraintAdjustmentEnum constraintAdjustment);

            /// <summary>
            /// set surface position offset
            /// </summary>
            protected abstract void SetOffset(Server resource, int x, int y);

            /// <summary>
            /// continuously reconstrain the surface
            /// </summary>
            protected abstract void SetReactive(Server resource);

            /// <summary>
            /// Requests are matched by opcode in the AddMethod order.
            /// </summary>
            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                switch (arguments.Opcode)
                {
                case 0:
                    Destroy((Server)arguments.Sender);
                    break;
                case 1:
                    SetSize((Server)arguments.Sender, arguments.GetUInt32(0), arguments.GetUInt32(1));
                    break;
                case 2:
                    SetAnchor((Server)arguments.Sender, (AnchorEnum)arguments.GetUInt32(0));
                    break;
                case 3:
                    SetGravity((Server)arguments.Sender, (GravityEnum)arguments.GetUInt32(0));
                    break;
                case 4:
                    SetConstraintAdjustment((Server)arguments.Sender, (ConstraintAdjustmentEnum)arguments.GetUInt32(0));
                    break;
                case 5:
                    SetOffset((Server)arguments.Sender, arguments.GetInt32(0), arguments.GetInt32(1));
                    break;
                case 6:
                    SetReactive((Server)arguments.Sender);
                    break;
                }
            }

            /// <summary>
            /// Construct an new <see cref="ServerListener"/> instance.
            /// </summary>
            protected ServerListener() : base() { }
        }
        #endregion

        #region Enums
        /// <summary>
        /// error values
        /// </summary>
        public enum ErrorEnum : int
        {
            /// <summary>
            /// invalid input provided
            /// </summary>
            InvalidInput = 0,

        }


        /// <summary>
        /// anchor
        /// </summary>
        public enum AnchorEnum : int
        {
            /// <summary>
            /// no edge, specifies center
            /// </summary>
            None = 0,
            Top = 1,
            Bottom = 2,
            Left = 3,
            Right = 4,
            TopLeft = 5,
            BottomLeft = 6,
            TopRight = 7,
            BottomRight = 8,

        }


        /// <summary>
        /// gravity
        /// </summary>
        public enum GravityEnum : int
        {
            /// <summary>
            /// center to center
            /// </summary>
            None = 0,
            Top = 1,
            Bottom = 2,
            Left = 3,
            Right = 4,
            TopLeft = 5,
            BottomLeft = 6,
            TopRight = 7,
            BottomRight = 8,

        }


        /// <summary>
        /// constraint adjustments
        /// <para>The constraint adjustment value define ways the compositor will adjust</para>
        /// <para>the position of the surface, if the unadjusted position would result</para>
        /// <para>in the surface being partly constrained.</para>
        /// <para>The adjustments can be combined, according to a defined precedence: 1)</para>
        /// <para>Flip, 2) Slide, 3) Resize.</para>
        /// </summary>
        [Flags]
        public enum ConstraintAdjustmentEnum : int
        {
            /// <summary>
            /// don't move the surface when constrained
            /// </summary>
            None = 0,

            /// <summary>
            /// move along the x axis until unconstrained
            /// </summary>
            SlideX = 1,

            /// <summary>
            /// move along the y axis until unconstrained
            /// </summary>
            SlideY = 2,

            /// <summary>
            /// invert the anchor and gravity on the x axis
            /// </summary>
            FlipX = 4,

            /// <summary>
            /// invert the anchor and gravity on the y axis
            /// </summary>
            FlipY = 8,

            /// <summary>
            /// horizontally resize the surface
            /// </summary>
            ResizeX = 16,

            /// <summary>
            /// vertically resize the surface
            /// </summary>
            ResizeY = 32,

        }


        #endregion
    }

}
