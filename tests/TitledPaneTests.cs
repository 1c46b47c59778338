/*
 * Tests the two titled pane types through subclasses that expose their protected buttons, caption,
 * context menu, Cancel item and base panel. Button events are raised by calling PerformClick
 * directly. The item click and the caption menu are driven with the real mouse through Host in a
 * shown window, pumping messages until the handlers have run. A shared helper checks the caption
 * colours and font, which menu items are enabled and the size measured for the Cancel item.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Agilent.B1500.GuiModels.Composition.Tests
{
  public class TitledPaneTests
  {
    class CollectionPane : TitledParamCollectionEditPane
    {
      public Button[] Buttons { get { return new[] { button_Add, button_Delete, button_Up, button_Down }; } }
      public Label Caption { get { return label_Caption; } }
      public ContextMenu Menu { get { return baseContextMenu; } }
      public MenuItem Cancel { get { return menuCancel; } }
      /// <summary>
      /// InvokeOnClick raises the panel's Click without any mouse input.
      /// </summary>
      public void ClickBase() { InvokeOnClick(basepanel, EventArgs.Empty); }
    }

    class EditPane : TitledParamEditPane
    {
      public Label Caption { get { return label_Caption; } }
      public ContextMenu Menu { get { return baseContextMenu; } }
      public MenuItem Cancel { get { return menuCancel; } }
    }

    [Fact]
    public void CollectionPaneButtonsRaiseTheirEventsAndCanBeDisabled()
    {
      CollectionPane pane = new CollectionPane();
      string raised = "";
      pane.AddItem += (s, e) => raised += "add ";
      pane.DeleteItem += (s, e) => raised += "delete ";
      // Any direction other than Up or Down is recorded as "stay".
      pane.SortItem += (s, e) => raised += (e.Direction == ParamEditSortEventArgs.Up ? "up " : e.Direction == ParamEditSortEventArgs.Down ? "down " : "stay ");
      pane.Item_Clicked += (s, e) => raised += "base";

      // The array order of add, delete, up, down sets the order of the expected string.
      foreach (Button button in pane.Buttons)
      {
        button.PerformClick();
      }
      pane.ClickBase();
      Assert.Equal("add delete up down base", raised);

      // Each *_Enabled property drives one button and leaves the others as they were.
      pane.Delete_Enabled = false;
      Assert.False(pane.Buttons[1].Enabled);
      Assert.True(pane.Add_Enabled && pane.Up_Enabled && pane.Down_Enabled);
      pane.Down_Enabled = false;
      Assert.Equal(new[] { true, false, true, false }, pane.Buttons.Select(b => b.Enabled));
      Assert.Throws<ArgumentOutOfRangeException>(() => new ParamEditSortEventArgs().Direction = 3);
    }

    [Fact]
    public void EditPaneRaisesItemClickedForItself()
    {
      Example.EditorList list = new Example.EditorList();
      using (Host.Show(list))
      {
        for (int i = 0; i < 3; i++)
        {
          list.Add(new Example.NamedProxy("P" + i));
        }
        IParamEditorUI pane = (IParamEditorUI)list.Controls[1];
        IParamEditorUI clicked = null;
        pane.Item_Clicked += (s, e) => clicked = e.Target;
        // The panel is found by its control name, and PointToScreen turns the 5, 5 offset into the
        // screen point that xdotool needs.
        Point p = pane.Control.Controls["basepanel"].PointToScreen(new Point(5, 5));
        // A real click tests the mouse path, which InvokeOnClick would bypass.
        Host.Xdotool("mousemove " + p.X + " " + p.Y + " click 1");
        Host.PumpUntil(() => clicked != null);
        Assert.Same(pane, clicked);
      }
    }

    /// <summary>
    /// Loads the pane in a shown form, then right-clicks its caption with the real mouse and reads
    /// the menu while it is open; a click away from it closes it.
    /// </summary>
    static void AssertCaptionBarAndMenu(UserControl pane, Label caption, ContextMenu menu, MenuItem cancel)
    {
      using (Form form = Host.Show(pane))
      {
        Assert.Equal(Color.SteelBlue, caption.BackColor);
        Assert.Equal(Color.White, caption.ForeColor);
        Assert.True(caption.Font.Bold);

        Size measured = Size.Empty;
        bool[] enabled = null;
        cancel.MeasureItem += (s, e) => measured = new Size(e.ItemWidth, e.ItemHeight);
        // BeginInvoke lets Popup return and the menu open before the items are read and the
        // closing click is sent, so the read happens while the menu is still open.
        menu.Popup += (s, e) => form.BeginInvoke(new Action(() =>
        {
          // Separators are skipped, so the array holds only real items: the first enabled, the
          // other three disabled.
          enabled = menu.MenuItems.Cast<MenuItem>().Where(m => m.Text != "-").Select(m => m.Enabled).ToArray();
          Host.Xdotool("mousemove 630 470 click 1");
        }));
        Point p = caption.PointToScreen(new Point(5, 5));
        Host.Xdotool("mousemove " + p.X + " " + p.Y + " click 3");
        Host.PumpUntil(() => enabled != null);

        Assert.Same(caption, menu.SourceControl);
        Assert.Equal(new[] { true, false, false, false }, enabled);
        // MeasureItem fires only for owner-drawn items; Cancel is sized to the caption's full
        // width and one pixel less than its height.
        Assert.Equal(new Size(caption.Width, caption.Height - 1), measured);
      }
    }

    [Fact]
    public void CollectionPaneCaptionHasTheBannerLookAndOpensTheMenu()
    {
      CollectionPane pane = new CollectionPane();
      AssertCaptionBarAndMenu(pane, pane.Caption, pane.Menu, pane.Cancel);
    }

    [Fact]
    public void EditPaneCaptionHasTheBannerLookAndOpensTheMenu()
    {
      EditPane pane = new EditPane();
      AssertCaptionBarAndMenu(pane, pane.Caption, pane.Menu, pane.Cancel);
    }
  }
}
