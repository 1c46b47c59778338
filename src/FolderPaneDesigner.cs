/*
 * Designer attached to FolderPane; it adds nothing to ScrollableControlDesigner.
 */
namespace Agilent.B1500.GuiModels.Composition {
    using System.ComponentModel.Design;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;

    public class FolderPaneDesigner : ScrollableControlDesigner {
    }
}
