/*
 * Hosts one editor of a list. It reports its own position among its parent's controls, keeps a
 * selection flag, and raises Item_Clicked naming itself when its base panel is clicked.
 */
using System;
using System.Windows.Forms;

namespace Agilent.B1500.GuiModels.Composition
{
  /// <summary>
  /// One editor of a ParamEditorCollection; its editing controls go on basepanel.
  /// </summary>
  public class ParamEditPane : UserControl, IParamEditorUI
  {
    #region Components
    protected System.Windows.Forms.Panel basepanel;
    #endregion

    #region Fields
    private bool selected;
    #endregion

    #region constructor
    public ParamEditPane()
    {
      InitializeComponent();
    }
    #endregion

    #region IParamEditorUI members
    public event ParamEditEventHandler Item_Clicked;

    /// <summary>
    /// Position among the parent's controls, which is the place in the collection; -1 without a
    /// parent.
    /// </summary>
    public int Index
    {
      get
      {
        // IndexOf reflects the current order, so moving the control within its parent changes this
        // value with no bookkeeping.
        return Parent == null ? -1 : Parent.Controls.IndexOf(this);
      }
    }

    public bool Selected
    {
      get
      {
        return this.selected;
      }
      set
      {
        // Only stores the flag; nothing here repaints on selection.
        this.selected = value;
      }
    }

    public Control Control
    {
      get
      {
        return this;
      }
    }
    #endregion

    #region Event handlers
    private void basepanel_Click(object sender, EventArgs e)
    {
      if (Item_Clicked != null)
      {
        // Passing this as target lets one handler shared by all editors tell which one was
        // clicked.
        Item_Clicked(this, new ParamEditEventArgs(this));
      }
    }
    #endregion

    #region Designer
    #region Component Designer generated code
    private void InitializeComponent()
    {
      this.basepanel = new System.Windows.Forms.Panel();
      this.SuspendLayout();
      // 
      // basepanel
      // 
      this.basepanel.Location = new System.Drawing.Point(0, 0);
      this.basepanel.Name = "basepanel";
      this.basepanel.Size = new System.Drawing.Size(640, 200);
      this.basepanel.TabIndex = 0;
      this.basepanel.Click += new System.EventHandler(this.basepanel_Click);
      // 
      // ParamEditPane
      // 
      this.Controls.Add(this.basepanel);
      this.Name = "ParamEditPane";
      this.Size = new System.Drawing.Size(640, 200);
      this.ResumeLayout(false);

    }
    #endregion
    #endregion
  }
}
