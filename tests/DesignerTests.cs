/*
 * Loads a form into a design surface and checks which designers Folder and FolderPane get. A
 * folder may be neither moved nor resized by hand but stays visible, and the pane's designer is a
 * scrollable-control designer.
 */
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Xunit;

namespace Agilent.B1500.GuiModels.Composition.Tests
{
  public class DesignerTests
  {
    [Fact]
    public void FolderCannotBeMovedOrResizedAndThePaneIsScrollable()
    {
      using (DesignSurface surface = new DesignSurface())
      {
        // BeginLoad with Form creates the root component, which CreateComponent needs in order to
        // attach new components.
        surface.BeginLoad(typeof(Form));
        IDesignerHost host = (IDesignerHost)surface.GetService(typeof(IDesignerHost));

        IDesigner folderDesigner = host.GetDesigner(host.CreateComponent(typeof(Folder)));
        SelectionRules rules = Assert.IsType<FolderDesigner>(folderDesigner).SelectionRules;
        SelectionRules handMade = SelectionRules.Moveable | SelectionRules.TopSizeable | SelectionRules.BottomSizeable | SelectionRules.LeftSizeable | SelectionRules.RightSizeable;
        // None of the move or resize bits may be set.
        Assert.Equal((SelectionRules)0, rules & handMade);
        Assert.True((rules & SelectionRules.Visible) != 0);

        IDesigner paneDesigner = host.GetDesigner(host.CreateComponent(typeof(FolderPane)));
        Assert.IsType<FolderPaneDesigner>(paneDesigner);
        Assert.IsAssignableFrom<ScrollableControlDesigner>(paneDesigner);
      }
    }
  }
}
