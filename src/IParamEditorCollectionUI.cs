using System.Collections;
using System.Windows.Forms;

namespace Agilent.B1500.GuiModels.Composition
{
  /// <summary>
  /// List of parameter editors, addressed by 0-based position in display order.
  /// </summary>
  public interface IParamEditorCollectionUI : IEnumerable
  {
    #region Property
    /// <summary>
    /// Editor at the given 0-based position.
    /// </summary>
    IParamEditorUI this[int index] { get; }
    #endregion

    #region Methods
    /// <summary>
    /// Add an editor for the specified parameter into Controls
    /// </summary>
    /// <param name="param">the ParamEdit to be added to ParamEditor</param>
    /// <returns>new ParamEditor index</returns>
    int Add(ParamProxy param);

    /// <summary>
    /// Removes a IParamEditorUI from Controls
    /// </summary>
    /// <param name="argUIManip">specify the ParamEdit delete from Controls</param>
    void Remove(IParamEditorUI argUIManip);

    /// <summary>
    /// Removes a IParamEditorUI by the specified index
    /// </summary>
    /// <param name="argIndex">specify the ParamEdit delete from Controls</param>
    void RemoveAt(int argIndex);

    /// <summary>
    /// 將指定的 ParamEdit 元件搬移到目的地 containe index(0 based)
    /// </summary>
    /// <param name="argSrcIndex">指定欲搬移的 ParamEdit</param>
    /// <param name="argDstIndex">搬移去的 containe 的 index(0 based)</param>
    void MoveTo(int argSrcIndex, int argDstIndex);
    #endregion

    #region Inquiry
    int Count { get; }
    int IndexOf(IParamEditorUI argUIManip);
    bool Contains(IParamEditorUI argUIManip);
    /// <summary>
    /// Positions of the selected editors.
    /// </summary>
    int[] SelectedIndices { get; }
    /// <summary>
    /// Underlying child controls, in display order.
    /// </summary>
    Control.ControlCollection Controls{get;}
    #endregion

    #region event
    /// <summary>
    /// Raised after an editor has been added and placed.
    /// </summary>
    event ParamEditEventHandler EditorAdded;
    #endregion /* <- IParamEditorCollectionUI event */
  }
}
