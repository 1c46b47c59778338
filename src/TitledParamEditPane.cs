/*
 * Extends ParamEditPane with a bold caption label at the top, anchored to the top, left and right
 * edges and styled by BannerTraits on load, above basepanel at y 22. A context menu on the label
 * owner-draws its first item with the caption text, sized to match the label. The constructor
 * enables only that item and disables reset, copy and paste.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.B1500.GuiModels.Composition
{
  public class TitledParamEditPane : ParamEditPane
  {
    #region Components
    private System.ComponentModel.IContainer components;

    protected System.Windows.Forms.Label label_Caption;
    protected System.Windows.Forms.ContextMenu baseContextMenu;
    protected System.Windows.Forms.MenuItem menuReset;
    protected System.Windows.Forms.MenuItem menuCopy;
    protected System.Windows.Forms.MenuItem menuPaste;
    protected System.Windows.Forms.MenuItem menuSplit2;
    protected System.Windows.Forms.MenuItem menuSplit1;
    protected System.Windows.Forms.MenuItem menuCancel;
    #endregion

    #region constructor
    public TitledParamEditPane()
    {
      InitializeComponent();

      //// change the BaseContextMenu type
      menuCancel.DrawItem += new DrawItemEventHandler(menuCancel_DrawItem);
      menuCancel.MeasureItem += new MeasureItemEventHandler(menuCancel_MeasureItem);
      SetBaseContextMenuEnabled();
    }
    #endregion

    #region Local utility
    private void SetBaseContextMenuEnabled()
    {
      menuCancel.Enabled = true;
      menuReset.Enabled = false;
      menuCopy.Enabled = false;
      menuPaste.Enabled = false;
    }
    #endregion

    #region Event handlers
    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);
      BannerTraits bt = new BannerTraits();
      bt.ApplyTo(label_Caption);
    }

    void menuCancel_MeasureItem(object sender, MeasureItemEventArgs e)
    {
      MenuItem menuItem = sender as MenuItem;

      // Height is the source label's height minus one pixel and width matches it; a 640 by 22
      // label gives a 640 by 21 item.
      e.ItemHeight = menuItem.GetContextMenu().SourceControl.Height - 1;
      e.ItemWidth = menuItem.GetContextMenu().SourceControl.Width;
    }

    void menuCancel_DrawItem(object sender, DrawItemEventArgs e)
    {
      MenuItem menuItem = sender as MenuItem;
      Control c = menuItem.GetContextMenu().SourceControl;
      Graphics g = e.Graphics;

      g.FillRectangle(SystemBrushes.Control, e.Bounds);
      // Drawn at (0, 0) in the source control's font, after e.Bounds is filled with the control
      // color.
      g.DrawString(c.Text, c.Font, SystemBrushes.ControlText, 0, 0);
    }
    #endregion

    #region Designer
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code
    /// <summary>
    /// Child order ends with label_Caption at index 0, in front of basepanel.
    /// </summary>
    private void InitializeComponent()
    {
      this.label_Caption = new System.Windows.Forms.Label();
      this.baseContextMenu = new System.Windows.Forms.ContextMenu();
      this.menuCancel = new System.Windows.Forms.MenuItem();
      this.menuSplit1 = new System.Windows.Forms.MenuItem();
      this.menuReset = new System.Windows.Forms.MenuItem();
      this.menuSplit2 = new System.Windows.Forms.MenuItem();
      this.menuCopy = new System.Windows.Forms.MenuItem();
      this.menuPaste = new System.Windows.Forms.MenuItem();
      this.SuspendLayout();
      // 
      // basepanel
      // 
      this.basepanel.BackColor = Color.FromArgb(248, 247, 242);
      this.basepanel.Location = new System.Drawing.Point(0, 22);
      this.basepanel.Size = new System.Drawing.Size(640, 178);
      this.basepanel.TabIndex = 1;
      // 
      // label_Caption
      // 
      this.label_Caption.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.label_Caption.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.label_Caption.ContextMenu = this.baseContextMenu;
      this.label_Caption.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.label_Caption.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
      this.label_Caption.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.label_Caption.Location = new System.Drawing.Point(0, 0);
      this.label_Caption.Name = "label_Caption";
      this.label_Caption.Size = new System.Drawing.Size(640, 22);
      this.label_Caption.TabIndex = 0;
      this.label_Caption.Text = "label1";
      this.label_Caption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // baseContextMenu
      // 
      this.baseContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuCancel,
            this.menuSplit1,
            this.menuReset,
            this.menuSplit2,
            this.menuCopy,
            this.menuPaste});
      // 
      // menuCancel
      // 
      this.menuCancel.Index = 0;
      this.menuCancel.OwnerDraw = true;
      this.menuCancel.Text = "Cancel";
      // 
      // menuSplit1
      // 
      this.menuSplit1.Index = 1;
      this.menuSplit1.Text = "-";
      // 
      // menuReset
      // 
      this.menuReset.Index = 2;
      this.menuReset.Text = "Reset to defaults";
      // 
      // menuSplit2
      // 
      this.menuSplit2.Index = 3;
      this.menuSplit2.Text = "-";
      // 
      // menuCopy
      // 
      this.menuCopy.Index = 4;
      this.menuCopy.Text = "Copy setup";
      // 
      // menuPaste
      // 
      this.menuPaste.Index = 5;
      this.menuPaste.Text = "Paste setup";
      // 
      // TitledParamEditPane
      // 
      this.Controls.Add(this.label_Caption);
      this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.Name = "TitledParamEditPane";
      this.Size = new System.Drawing.Size(640, 200);
      this.Controls.SetChildIndex(this.basepanel, 0);
      this.Controls.SetChildIndex(this.label_Caption, 0);
      this.ResumeLayout(false);

    }
    #endregion
    #endregion
  }
}
