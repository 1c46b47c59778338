namespace Agilent.B1500.GuiModels.Composition {
    using System.Windows.Forms;

    /// <summary>
    /// Cursors of grab-and-drag scrolling. There is no cursor art, so a stock cursor stands in.
    /// </summary>
    public static class GrabCursors {
        public static Cursor Drag {
            get {
                return Cursors.Hand;
            }
        }
    }
}
