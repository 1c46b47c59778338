namespace Agilent.B1500.GuiModels.Composition {
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Hands a control's mouse events up to the nearest ancestor that is an IMouseBehaviorRouter.
    /// </summary>
    internal static class MouseBehaviorRouting {
        public static void Attach(Control source) {
            source.MouseUp += (sender, args) => Route(source, args, (upper, routed) => upper.RouteMouseUpToUpper(source, routed));
            source.MouseDown += (sender, args) => Route(source, args, (upper, routed) => upper.RouteMouseDownToUpper(source, routed));
            source.MouseMove += (sender, args) => Route(source, args, (upper, routed) => upper.RouteMouseMoveToUpper(source, routed));
            source.MouseCaptureChanged += (sender, args) => {
                IMouseBehaviorRouter upper = FindUpper(source);
                if (upper != null) {
                    upper.RouteMouseCpatureChangeToUpper(source, args);
                }
            };
        }

        private static IMouseBehaviorRouter FindUpper(Control source) {
            Control upper = source.Parent;
            while (upper != null && !(upper is IMouseBehaviorRouter)) {
                upper = upper.Parent;
            }
            return upper as IMouseBehaviorRouter;
        }

        /// <summary>
        /// The location is moved into the upper control's client coordinates, so the upper control
        /// can measure it against its own size.
        /// </summary>
        private static void Route(Control source, MouseEventArgs args, Action<IMouseBehaviorRouter, MouseEventArgs> route) {
            IMouseBehaviorRouter upper = FindUpper(source);
            if (upper != null) {
                Point location = ((Control)upper).PointToClient(source.PointToScreen(args.Location));
                route(upper, new MouseEventArgs(args.Button, args.Clicks, location.X, location.Y, args.Delta));
            }
        }
    }
}
