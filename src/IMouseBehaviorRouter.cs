namespace Agilent.B1500.GuiModels.Composition {
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// Takes the mouse events of the controls below it, located in its own client coordinates.
    /// </summary>
    public interface IMouseBehaviorRouter {
        void RouteMouseUpToUpper(object sender, MouseEventArgs args);

        void RouteMouseDownToUpper(object sender, MouseEventArgs args);

        void RouteMouseMoveToUpper(object sender, MouseEventArgs args);

        void RouteMouseCpatureChangeToUpper(object sender, EventArgs args);
    }
}
