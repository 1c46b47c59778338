using System;
using System.Windows.Forms;

namespace Agilent.B1500.GuiModels.Composition
{

  // Specifies the delegate to use to handle step editor events.
  public delegate void ParamEditEventHandler(object sender, ParamEditEventArgs target);
  /// <summary>
  /// Handler for reorder requests carrying a direction.
  /// </summary>
  public delegate void ParamEditSortEventHandler(object sender, ParamEditSortEventArgs target);

  /// <summary>
  /// Access to one editor's position, selection state and underlying control.
  /// </summary>
  public interface IParamEditorUIManipulator
  {
    int Index { get; }
    bool Selected { get; set; }
    Control Control { get; }

    /// <summary>
    /// assign input focus to this control & move this control into the visual region
    /// </summary>
    bool Focus();
  }

  public interface IParamEditorUIEvent
  {
    event ParamEditEventHandler Item_Clicked;
  }


  /// <summary>
  /// Complete contract each editor in the list must implement.
  /// </summary>
  public interface IParamEditorUI: 
    IParamEditorUIEvent,
    IParamEditorUIManipulator
  {
  }


  /// <summary>
  /// Toolbar-like coordinator with add, delete, up and down commands that can each be enabled
  /// separately.
  /// </summary>
  public interface IParamsEditCoordinatorUI
  {
    #region property
    DockStyle Dock
    {
      get;
      set;
    }

    /// <summary>
    /// specifies whether the control is enabled or not
    /// </summary>
    bool Enabled{get;set;}

    bool Add_Enabled
    {
      get;
      set;
    }

    bool Delete_Enabled
    {
      get;
      set;
    }

    bool Up_Enabled
    {
      get;
      set;
    }

    bool Down_Enabled
    {
      get;
      set;
    }

    #endregion
    #region event
    event ParamEditEventHandler Item_Clicked;
    event ParamEditEventHandler AddItem;
    event ParamEditEventHandler DeleteItem;
    /// <summary>
    /// Raised for up or down moves; the direction is in ParamEditSortEventArgs.
    /// </summary>
    event ParamEditSortEventHandler SortItem;
    #endregion
  }

}
