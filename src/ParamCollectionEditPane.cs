/*
 * Presents the add, delete, up and down buttons of an editor list and turns their clicks into
 * coordinator events. Add and Delete raise AddItem and DeleteItem, Up and Down raise SortItem
 * carrying the matching direction, and a click on the bare panel raises Item_Clicked. Each Enabled
 * property reads and writes its button directly, so the listener decides which commands are
 * available. The pane keeps no list state of its own.
 */
using System;
using System.Windows.Forms;

namespace Agilent.B1500.GuiModels.Composition
{
  /// <summary>
  /// Coordinator of a list of editors: add, delete, up and down buttons on basepanel, each
  /// enabled separately.
  /// </summary>
  public class ParamCollectionEditPane : UserControl, IParamsEditCoordinatorUI
  {
    #region Components
    protected System.Windows.Forms.Panel basepanel;
    protected System.Windows.Forms.Button button_Add;
    protected System.Windows.Forms.Button button_Delete;
    protected System.Windows.Forms.Button button_Up;
    protected System.Windows.Forms.Button button_Down;
    #endregion

    #region constructor
    public ParamCollectionEditPane()
    {
      InitializeComponent();
    }
    #endregion

    #region IParamsEditCoordinatorUI members
    public bool Add_Enabled
    {
      get { return button_Add.Enabled; }
      set { button_Add.Enabled = value; }
    }

    public bool Delete_Enabled
    {
      get { return button_Delete.Enabled; }
      set { button_Delete.Enabled = value; }
    }

    public bool Up_Enabled
    {
      get { return button_Up.Enabled; }
      set { button_Up.Enabled = value; }
    }

    public bool Down_Enabled
    {
      get { return button_Down.Enabled; }
      set { button_Down.Enabled = value; }
    }

    public event ParamEditEventHandler Item_Clicked;
    public event ParamEditEventHandler AddItem;
    public event ParamEditEventHandler DeleteItem;
    public event ParamEditSortEventHandler SortItem;
    #endregion

    #region Event handlers
    private void basepanel_Click(object sender, EventArgs e)
    {
      Raise(Item_Clicked);
    }

    private void button_Add_Click(object sender, EventArgs e)
    {
      Raise(AddItem);
    }

    private void button_Delete_Click(object sender, EventArgs e)
    {
      Raise(DeleteItem);
    }

    private void button_Up_Click(object sender, EventArgs e)
    {
      RaiseSortItem(ParamEditSortEventArgs.Up);
    }

    private void button_Down_Click(object sender, EventArgs e)
    {
      RaiseSortItem(ParamEditSortEventArgs.Down);
    }

    /// <summary>
    /// Raises nothing when no handler is attached; the arguments carry no target because these
    /// commands concern the whole list, not one editor.
    /// </summary>
    private void Raise(ParamEditEventHandler handler)
    {
      if (handler != null)
      {
        handler(this, new ParamEditEventArgs());
      }
    }

    /// <summary>
    /// direction is ParamEditSortEventArgs.Up or Down; the arguments are built only when someone
    /// listens.
    /// </summary>
    private void RaiseSortItem(int direction)
    {
      if (SortItem != null)
      {
        ParamEditSortEventArgs args = new ParamEditSortEventArgs();
        args.Direction = direction;
        SortItem(this, args);
      }
    }
    #endregion

    #region Designer
    #region Component Designer generated code
    /// <summary>
    /// The four 80-pixel buttons sit in one row, 8 pixels apart, at x 8, 96, 184 and 272.
    /// </summary>
    private void InitializeComponent()
    {
      this.basepanel = new System.Windows.Forms.Panel();
      this.button_Add = new System.Windows.Forms.Button();
      this.button_Delete = new System.Windows.Forms.Button();
      this.button_Up = new System.Windows.Forms.Button();
      this.button_Down = new System.Windows.Forms.Button();
      this.basepanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // button_Add
      // 
      this.button_Add.Location = new System.Drawing.Point(8, 8);
      this.button_Add.Name = "button_Add";
      this.button_Add.Size = new System.Drawing.Size(80, 28);
      this.button_Add.TabIndex = 0;
      this.button_Add.Text = "Add";
      this.button_Add.Click += new System.EventHandler(this.button_Add_Click);
      // 
      // button_Delete
      // 
      this.button_Delete.Location = new System.Drawing.Point(96, 8);
      this.button_Delete.Name = "button_Delete";
      this.button_Delete.Size = new System.Drawing.Size(80, 28);
      this.button_Delete.TabIndex = 1;
      this.button_Delete.Text = "Delete";
      this.button_Delete.Click += new System.EventHandler(this.button_Delete_Click);
      // 
      // button_Up
      // 
      this.button_Up.Location = new System.Drawing.Point(184, 8);
      this.button_Up.Name = "button_Up";
      this.button_Up.Size = new System.Drawing.Size(80, 28);
      this.button_Up.TabIndex = 2;
      this.button_Up.Text = "Up";
      this.button_Up.Click += new System.EventHandler(this.button_Up_Click);
      // 
      // button_Down
      // 
      this.button_Down.Location = new System.Drawing.Point(272, 8);
      this.button_Down.Name = "button_Down";
      this.button_Down.Size = new System.Drawing.Size(80, 28);
      this.button_Down.TabIndex = 3;
      this.button_Down.Text = "Down";
      this.button_Down.Click += new System.EventHandler(this.button_Down_Click);
      // 
      // basepanel
      // 
      this.basepanel.Controls.Add(this.button_Add);
      this.basepanel.Controls.Add(this.button_Delete);
      this.basepanel.Controls.Add(this.button_Up);
      this.basepanel.Controls.Add(this.button_Down);
      this.basepanel.Location = new System.Drawing.Point(0, 0);
      this.basepanel.Name = "basepanel";
      this.basepanel.Size = new System.Drawing.Size(640, 200);
      this.basepanel.TabIndex = 0;
      this.basepanel.Click += new System.EventHandler(this.basepanel_Click);
      // 
      // ParamCollectionEditPane
      // 
      this.Controls.Add(this.basepanel);
      this.Name = "ParamCollectionEditPane";
      this.Size = new System.Drawing.Size(640, 200);
      this.basepanel.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion
    #endregion
  }
}
