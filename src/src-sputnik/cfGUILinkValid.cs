/*
 * Implements guilinkvalid, which returns whether a named event link is allowed on a GUI object's
 * type. Unlike guilink, it raises no exception for a non-GUI first argument and simply returns
 * false; only a wrong argument count throws.
 */
using bsn.GoldParser.Parser;
using System;
using System.Collections.Generic;

namespace Sputnik
{
    public class cfGUILinkValid : COREFunction
    {
        public override string Name
        {
            get { return "guilinkvalid"; }
        }

        public override void Call(ReturnStruct rs, List<Computable> Params, STACK paramStack, STACK mystack, IToken myToken)
        {
            if (Params.Count != 2)
            {
                rs.Sv.SetValueBool(false);
                mystack.ThrowException(myToken, StackErrors.ErrWrongNumOfParams, Name + "() requires 2 params");
            }
            else
            {
                SV paramSV = Params[0].GetSv(paramStack);
                OV paramOV = paramSV.GetObject();

                if (paramSV.DataType() == SvType.OBJECT && paramOV.IsGuiObject())
                {
                    GuiObject thisObject = paramOV.GetGuiObject();
                    string paramLinkType = ((string)Params[1].GetSv(paramStack));

                    // Lowercased to match the form that guilink stores, so the check is
                    // case-insensitive from the script's side.
                    rs.Sv.SetValueBool(thisObject.IsLinkValid(paramLinkType.ToLower()));
                }
                else
                {
                    rs.Sv.SetValueBool(false);
                }
            }
        }
    }
}
