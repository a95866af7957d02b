/*
 * Script function getvarguiobjtype returns the numeric GuiObjectType of a GUI object, or -1 for
 * any other value, including objects that aren't GUI objects.
 */
using System;
using System.Collections.Generic;
using Sputnik;
using bsn.GoldParser.Parser;

namespace Sputnik
{
    public class cfGetVarGUIOBJType : COREFunction
    {
        public override string Name { get { return "getvarguiobjtype"; } }

        public override void Call(ReturnStruct rs, List<Computable> Params, STACK paramStack, STACK mystack, IToken myToken)
        {
            if (Params.Count != 1)
            {
                // A wrong argument count returns false, not -1, and raises a script exception.
                rs.Sv.SetValueBool(false);
                mystack.ThrowException(myToken, StackErrors.ErrWrongNumOfParams, String.Format("{0}() requires at 1", Name));
                return;
            }

            SV parentsv = Params[0].GetSv(paramStack);

            if (parentsv.DataType() == SvType.OBJECT)
            {
                OV ov = parentsv.GetObject();

                // The enum value is cast to long, so callers compare it against its numeric
                // members.
                if (OvExtender.IsGuiObject(ov))
                    rs.Sv.SetValueInt64((long)ov.GetGuiObject().Type());
                else
                    rs.Sv.SetValueInt64(-1);
            }
            else
            {
                rs.Sv.SetValueInt64(-1);
            }
        }
    }
}
