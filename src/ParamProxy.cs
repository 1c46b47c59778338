/*
 * A MultiAutoRefHolder with protected constructors only, so only derived types create instances;
 * it adds no members.
 */
using Agilent.B1500.InterOpModels;

namespace Agilent.B1500.GuiModels.Composition
{
  public class ParamProxy : MultiAutoRefHolder
  {
    protected ParamProxy() 
      : base()
    {}

    protected ParamProxy(params object[] objs)
      : base(objs)
    {}
  }

}
