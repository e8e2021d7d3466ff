#pragma warning disable CS0169 // Field is never used.
#pragma warning disable CS0067 // Event is never used.
#pragma warning disable CS0649 // Field is never assigned to.
#pragma warning disable CS0108 // Field hides a field from a base class.

namespace NWayland.Protocols.XdgShell;

using System;
using System.Runtime.InteropServices;
using NWayland.Interop;
using NWayland.Protocols.Wayland;
using NWayland.Server;

/// <summary>
/// child surface positioner
/// 
/// The xdg_positioner provides a collection of rules for the placement of a
/// child surface relative to a parent surface. Rules can be defined to ensure
/// the child surface remains within the visible area's borders, and to
/// specify how the child surface changes its position, such as sliding along
/// an axis, or flipping around a rectangle. These positioner-created rules are
/// constrained by the requirement that a child surface must intersect with or
/// be at least partially adjacent to its parent surface.
/// 
/// See the various requests for details about possible rules.
/// 
/// At the time of the request, the compositor makes a copy of the rules
/// specified by the xdg_positioner. Thus, after the request is complete the
/// xdg_positioner object can be destroyed or reused; further changes to the
/// object will have no effect on previous usages.
/// 
/// For an xdg_positioner object to be considered complete, it must have a
/// non-zero size set by set_size, and a non-zero anchor rectangle set by
/// set_anchor_rect. Passing an incomplete xdg_positioner object when
/// positioning a surface raises an invalid_positioner error.
///
/// </summary>
public sealed class XdgPositioner : WlProxy, IWlProxyTypeDescriptorProvider
{
    /// <summary>
    /// Binds through the registry under the given global name and version; events go to the
    /// listener on the given queue, if one is passed.
    /// </summary>
    public static XdgPositioner Bind(WlRegistry registry, uint name, uint version, XdgPositioner.Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null) =>
        registry.Bind<XdgPositioner>(name, version, eventsListener, dispatchOnQueue);

    /// <summary>
    /// destroy the xdg_positioner object
    /// 
    /// Notify the compositor that the xdg_positioner will no longer be used.
    ///
    /// </summary>
    public void Destroy()
    {
        using var _ = WaylandCallBuilder.Create(this, 0/* destroy */);
        _.Invoke();
    }

    /// <summary>
    /// set the size of the to-be positioned rectangle
    /// 
    /// Set the size of the surface that is to be positioned with the positioner
    /// object. The size is in surface-local coordinates and corresponds to the
    /// window geometry. See xdg_surface.set_window_geometry.
    /// 
    /// If a zero or negative size is set the invalid_input error is raised.
    ///
    /// </summary>
    public void SetSize(int width, int height)
    {
        using var _ = WaylandCallBuilder.Create(this, 1/* set_size */);
        _.Arg(width);
        _.Arg(height);
        _.Invoke();
    }

    /// <summary>
    /// set the anchor rectangle within the parent surface
    /// 
    /// Specify the anchor rectangle within the parent surface that the child
    /// surface will be placed relative to. The rectangle is relative to the
    /// window geometry as defined by xdg_surface.set_window_geometry of the
    /// parent surface.
    /// 
    /// When the xdg_positioner object is used to position a child surface, the
    /// anchor rectangle may not extend outside the window geometry of the
    /// positioned child's parent surface.
    /// 
    /// If a negative size is set the invalid_input error is raised.
    ///
    /// </summary>
    public void SetAnchorRect(int x, int y, int width, int height)
    {
        using var _ = WaylandCallBuilder.Create(this, 2/* set_anchor_rect */);
        _.Arg(x);
        _.Arg(y);
        _.Arg(width);
        _.Arg(height);
        _.Invoke();
    }

    /// <summary>
    /// set anchor rectangle anchor
    /// 
    /// Defines the anchor point for the anchor rectangle. The specified anchor
    /// is used derive an anchor point that the child surface will be
    /// positioned relative to. If a corner anchor is set (e.g. 'top_left' or
    /// 'bottom_right'), the anchor point will be at the specified corner;
    /// otherwise, the derived anchor point will be centered on the specified
    /// edge, or in the center of the anchor rectangle if no edge is specified.
    ///
    /// </summary>
    public void SetAnchor(AnchorEnum anchor)
    {
        using var _ = WaylandCallBuilder.Create(this, 3/* set_anchor */);
        _.Arg((uint)anchor);
        _.Invoke();
    }

    /// <summary>
    /// set child surface gravity
    /// 
    /// Defines in what direction a surface should be positioned, relative to
    /// the anchor point of the parent surface. If a corner gravity is
    /// specified (e.g. 'bottom_right' or 'top_left'), then the child surface
    /// will be placed towards the specified gravity; otherwise, the child
    /// surface will be centered over the anchor point on any axis that had no
    /// gravity specified. If the gravity is not in the ‘gravity’ enum, an
    /// invalid_input error is raised.
    ///
    /// </summary>
    public void SetGravity(GravityEnum gravity)
    {
        using var _ = WaylandCallBuilder.Create(this, 4/* set_gravity */);
        _.Arg((uint)gravity);
        _.Invoke();
    }

    /// <summary>
    /// set the adjustment to be done when constrained
    /// 
    /// Specify how the window should be positioned if the originally intended
    /// position caused the surface to be constrained, meaning at least
    /// partially outside positioning boundaries set by the compositor. The
    /// adjustment is set by constructing a bitmask describing the adjustment to
    /// be made when the surface is constrained on that axis.
    /// 
    /// If no bit for one axis is set, the compositor will assume that the child
    /// surface should not change its position on that axis when constrained.
    /// 
    /// If more than one bit for one axis is set, the order of how adjustments
    /// are applied is specified in the corresponding adjustment descriptions.
    /// 
    /// The default adjustment is none.
    ///
    /// </summary>
    public void SetConstraintAdjustment(ConstraintAdjustmentEnum constraintAdjustment)
    {
        using var _ = WaylandCallBuilder.Create(this, 5/* set_constraint_adjustment */);
        _.Arg((uint)constraintAdjustment);
        _.Invoke();
    }

    /// <summary>
    /// set surface position offset
    /// 
    /// Specify the surface position offset relative to the position of the
    /// anchor on the anchor rectangle and the anchor on the surface. For
    /// example if the anchor of the anchor rectangle is at (x, y), the surface
    /// has the gravity bottom|right, and the offset is (ox, oy), the calculated
    /// surface position will be (x + ox, y + oy). The offset position of the
    /// surface is the one used for constraint testing. See
    /// set_constraint_adjustment.
    /// 
    /// An example use case is placing a popup menu on top of a user interface
    /// element, while aligning the user interface element of the parent surface
    /// with some user interface element placed somewhere in the popup surface.
    ///
    /// </summary>
    public void SetOffset(int x, int y)
    {
        using var _ = WaylandCallBuilder.Create(this, 6/* set_offset */);
        _.Arg(x);
        _.Arg(y);
        _.Invoke();
    }

    /// <summary>
    /// continuously reconstrain the surface
    /// 
    /// When set reactive, the surface is reconstrained if the conditions used
    /// for constraining changed, e.g. the parent window moved.
    /// 
    /// If the conditions changed and the popup was reconstrained, an
    /// xdg_popup.configure event is sent with updated geometry, followed by an
    /// xdg_surface.configure event.
    ///
    /// </summary>
    public void SetReactive()
    {
        using var _ = WaylandCallBuilder.Create(this, 7/* set_reactive */);
        _.Invoke();
    }

    /// <summary>
    /// Set the parent window geometry the compositor should use when
    /// positioning the popup. The compositor may use this information to
    /// determine the future state the popup should be constrained using. If
    /// this doesn't match the dimension of the parent the popup is eventually
    /// positioned against, the behavior is undefined.
    /// 
    /// The arguments are given in the surface-local coordinate space.
    ///
    /// </summary>
    public void SetParentSize(int parentWidth, int parentHeight)
    {
        using var _ = WaylandCallBuilder.Create(this, 8/* set_parent_size */);
        _.Arg(parentWidth);
        _.Arg(parentHeight);
        _.Invoke();
    }

    /// <summary>
    /// set parent configure this is a response to
    /// 
    /// Set the serial of an xdg_surface.configure event this positioner will be
    /// used in response to. The compositor may use this information together
    /// with set_parent_size to determine what future state the popup should be
    /// constrained using.
    ///
    /// </summary>
    public void SetParentConfigure(uint serial)
    {
        using var _ = WaylandCallBuilder.Create(this, 9/* set_parent_configure */);
        _.Arg(serial);
        _.Invoke();
    }

    /// <summary>
    /// set_reactive is registered SinceVersion(3).
    /// </summary>
    public bool IsSetReactiveAvailable => this.Version >= 3;

    /// <summary>
    /// set_parent_size is registered SinceVersion(3).
    /// </summary>
    public bool IsSetParentSizeAvailable => this.Version >= 3;

    /// <summary>
    /// set_parent_configure is registered SinceVersion(3).
    /// </summary>
    public bool IsSetParentConfigureAvailable => this.Version >= 3;

    public enum ErrorEnum : int
    {
        /// <summary>
        /// invalid input provided
        /// </summary>
        InvalidInput = 0,
    }

    public enum AnchorEnum : int
    {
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

    public enum GravityEnum : int
    {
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
    /// 
    /// The constraint adjustment value define ways the compositor will adjust
    /// the position of the surface, if the unadjusted position would result
    /// in the surface being partly constrained.
    /// 
    /// Whether a surface is considered 'constrained' is left to the compositor
    /// to determine. For example, the surface may be partly outside the
    /// compositor's defined 'work area', thus necessitating the child surface's
    /// position be adjusted until it is entirely inside the work area.
    /// 
    /// The adjustments can be combined, according to a defined precedence: 1)
    /// Flip, 2) Slide, 3) Resize.
    ///
    /// </summary>
    [Flags]
    public enum ConstraintAdjustmentEnum : int
    {
        /// <summary>
        /// don't move the child surface when constrained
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

    private XdgPositioner(WlProxyCreationContext context) : base(context)
    {
    }

    public static new XdgPositioner Import(WlDisplay display, IWlTargetQueue queue, nint handle, bool ownsHandle, IWlEventsListener listener) =>
        (XdgPositioner)WlProxy.Import(ProxyType, display, queue, handle, ownsHandle, listener);

    public static WlProxyTypeDescriptor ProxyType { get; } = new WlProxyTypeDescriptor(
        WlInterfaceDescription.Create("xdg_positioner", 7)
            .AddMethod(WlMessageDescription.Create("destroy").IsDestructor().Build())
            .AddMethod(WlMessageDescription.Create("set_size").Add(WlMessageArgumentDescription.Int32).Add(WlMessageArgumentDescription.Int32).Build())
            .AddMethod(WlMessageDescription.Create("set_anchor_rect").Add(WlMessageArgumentDescription.Int32).Add(WlMessageArgumentDescription.Int32).Add(WlMessageArgumentDescription.Int32).Add(WlMessageArgumentDescription.Int32).Build())
            .AddMethod(WlMessageDescription.Create("set_anchor").Add(WlMessageArgumentDescription.UInt32).Build())
            .AddMethod(WlMessageDescription.Create("set_gravity").Add(WlMessageArgumentDescription.UInt32).Build())
            .AddMethod(WlMessageDescription.Create("set_constraint_adjustment").Add(WlMessageArgumentDescription.UInt32).Build())
            .AddMethod(WlMessageDescription.Create("set_offset").Add(WlMessageArgumentDescription.Int32).Add(WlMessageArgumentDescription.Int32).Build())
            .AddMethod(WlMessageDescription.Create("set_reactive").SinceVersion(3).Build())
            .AddMethod(WlMessageDescription.Create("set_parent_size").SinceVersion(3).Add(WlMessageArgumentDescription.Int32).Add(WlMessageArgumentDescription.Int32).Build())
            .AddMethod(WlMessageDescription.Create("set_parent_configure").SinceVersion(3).Add(WlMessageArgumentDescription.UInt32).Build())
            .AddError((uint)XdgPositioner.ErrorEnum.InvalidInput, "invalid_input", "invalid input provided")
            .Build(),
        typeof(XdgPositioner),
        ctx => new XdgPositioner(ctx),
        false,
        typeof(XdgPositioner.Server),
        ctx => new XdgPositioner.Server(ctx)
    );

    /// <summary>
    /// xdg_positioner has no events.
    /// </summary>
    public abstract class Listener : IWlEventsListener
    {
        void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
        {
            switch(arguments.Opcode)
            {
                default:
                {
                    break;
                }
            }
        }

        public sealed class Relay : Listener
        {
        }
    }

    public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider
    {
        public new static WlProxyTypeDescriptor ProxyType { get => XdgPositioner.ProxyType; }

        internal Server(WlResourceCreationContext context) : base(context)
        {
        }

        public void PostError(XdgPositioner.ErrorEnum code, string? message = null) =>
            this.PostError((uint)code, message);
    }

    public abstract class ServerListener : IWlEventsListener
    {
        protected abstract void Destroy(Server resource);

        protected abstract void SetSize(Server resource, int width, int height);

        protected abstract void SetAnchorRect(Server resource, int x, int y, int width, int height);

        protected abstract void SetAnchor(Server resource, XdgPositioner.AnchorEnum anchor);

        protected abstract void SetGravity(Server resource, XdgPositioner.GravityEnum gravity);

        protected abstract void SetConstraintAdjustment(Server resource, XdgPositioner.ConstraintAdjustmentEnum constraintAdjustment);

        protected abstract void SetOffset(Server resource, int x, int y);

        protected abstract void SetReactive(Server resource);

        protected abstract void SetParentSize(Server resource, int parentWidth, int parentHeight);

        protected abstract void SetParentConfigure(Server resource, uint serial);

        void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
        {
            switch(arguments.Opcode)
            {
                case 0/* destroy */:
                {
                    this.Destroy((Server)arguments.Sender);
                    break;
                }
                case 1/* set_size */:
                {
                    this.SetSize((Server)arguments.Sender, arguments.GetInt32(0), arguments.GetInt32(1));
                    break;
                }
                case 2/* set_anchor_rect */:
                {
                    this.SetAnchorRect((Server)arguments.Sender, arguments.GetInt32(0), arguments.GetInt32(1), arguments.GetInt32(2), arguments.GetInt32(3));
                    break;
                }
                case 3/* set_anchor */:
                {
                    this.SetAnchor((Server)arguments.Sender, (XdgPositioner.AnchorEnum)arguments.GetUInt32(0));
                    break;
                }
                case 4/* set_gravity */:
                {
                    this.SetGravity((Server)arguments.Sender, (XdgPositioner.GravityEnum)arguments.GetUInt32(0));
                    break;
                }
                case 5/* set_constraint_adjustment */:
                {
                    this.SetConstraintAdjustment((Server)arguments.Sender, (XdgPositioner.ConstraintAdjustmentEnum)arguments.GetUInt32(0));
                    break;
                }
                case 6/* set_offset */:
                {
                    this.SetOffset((Server)arguments.Sender, arguments.GetInt32(0), arguments.GetInt32(1));
                    break;
                }
                case 7/* set_reactive */:
                {
                    this.SetReactive((Server)arguments.Sender);
                    break;
                }
                case 8/* set_parent_size */:
                {
                    this.SetParentSize((Server)arguments.Sender, arguments.GetInt32(0), arguments.GetInt32(1));
                    break;
                }
                case 9/* set_parent_configure */:
                {
                    this.SetParentConfigure((Server)arguments.Sender, arguments.GetUInt32(0));
                    break;
                }
                default:
                {
                    break;
                }
            }
        }
    }
}
