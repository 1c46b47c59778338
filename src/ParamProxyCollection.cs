/*
 * A list of ParamProxy items built on CollectionBase. OnInsert rejects any value that is not a
 * ParamProxy, null included, for both Add and Insert. MoveTo reorders by removing an item and
 * reinserting it.
 */
using System;
using System.Collections;

namespace Agilent.B1500.GuiModels.Composition
{
  public class ParamProxyCollection : CollectionBase
  {
    public ParamProxy this[int index]
    {
      get { return (ParamProxy)List[index]; }
      set { List[index] = value; }
    }

    public int Add(ParamProxy value)
    {
      return List.Add(value);
    }

    public int IndexOf(ParamProxy value)
    {
      return List.IndexOf(value);
    }

    public void Insert(int index, ParamProxy value)
    {
      List.Insert(index, value);
    }

    public void Remove(ParamProxy value)
    {
      List.Remove(value);
    }

    public void MoveTo(int argSrcIndex, int argDstIndex)
    {
      if (argSrcIndex < 0 || argSrcIndex >= Count ||
        argDstIndex < 0 || argDstIndex >= Count)
      {
        return;
      }

      // Removing first shifts later items down, so the item ends at argDstIndex in the final list;
      // [A, B, C] moving 0 to 2 gives [B, C, A].
      ParamProxy t = this[argSrcIndex];
      RemoveAt(argSrcIndex);
      Insert(argDstIndex, t);
    }

    public bool Contains(ParamProxy value)
    {
      return List.Contains(value);
    }

    protected override void OnInsert(int index, Object value)
    {
      //// The type of this collection must not include NULL.
      if (value is ParamProxy == false)
      {
        throw new ArgumentException("Parameter must be type of ParamProxy.", "value");
      }
    }

    public ParamProxyCollection()
      : base()
    {
      List.Clear();
    }

    public ParamProxyCollection(ParamProxy value)
      : this()
    {
      Add(value);
    }

    public ParamProxyCollection(ParamProxyCollection valueset)
      : this()
    {
      // Copies references only, so both collections then share the same ParamProxy objects.
      foreach (ParamProxy param in valueset)
      {
        Add(param);
      }
    }
  }
}
