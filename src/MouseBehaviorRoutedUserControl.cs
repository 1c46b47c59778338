namespace Agilent.B1500.GuiModels.Composition {
    using System.Windows.Forms;

    /// <summary>
    /// A user control that hands its mouse events up to the nearest IMouseBehaviorRouter.
    /// </summary>
    public class MouseBehaviorRoutedUserControl : UserControl {
        public MouseBehaviorRoutedUserControl() {
            MouseBehaviorRouting.Attach(this);
        }
    }
}
