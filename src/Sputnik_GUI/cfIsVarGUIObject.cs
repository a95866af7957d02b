/*
 * Script function isvarguiobject reports whether a value holds a GUI object. Given a second
 * argument, it also checks whether the object's type has that name.
 */
using System;
using System.Collections.Generic;
using Sputnik;
using bsn.GoldParser.Parser;

namespace Sputnik
{
    public class cfIsVarGUIObject : COREFunction
    {
        public override string Name { get { return "isvarguiobject"; } }

        public override void Call(ReturnStruct rs, List<Computable> Params, STACK paramStack, STACK mystack, IToken myToken)
        {
            // Only the argument-count error throws; a value of the wrong kind simply returns
            // false.
            if (Params.Count != 1 && Params.Count != 2)
            {
                rs.Sv.SetValueBool(false);
                mystack.ThrowException(myToken, StackErrors.ErrWrongNumOfParams, String.Format("{0}() requires 1 or 2 params", Name));
                return;
            }

            SV parentsv = Params[0].GetSv(paramStack);

            if (parentsv.DataType() == SvType.OBJECT && OvExtender.IsGuiObject(parentsv.GetObject()))
            {
                if (Params.Count == 2)
                {
                    // Both sides are lowercased, so the name match ignores case: "font" or "FONT"
                    // matches an object created as GuiObjectType.Font.
                    String type = ((String)Params[1].GetSv(paramStack)).ToLower();
                    GuiObject go = parentsv.GetObject().GetGuiObject();
                    rs.Sv.SetValueBool(go.Type().ToString().ToLower() == type);
                }
                else
                {
                    rs.Sv.SetValueBool(true);
                }
            }
            else
            {
                rs.Sv.SetValueBool(false);
            }
        }
    }
}
