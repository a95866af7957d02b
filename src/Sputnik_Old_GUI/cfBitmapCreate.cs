/*
 * Implements the script function bitmapcreate(width, height): it checks for exactly two arguments,
 * converts both to int and returns a new blank Bitmap of that size wrapped in an OV object value.
 */
using System;
using System.Collections.Generic;
using bsn.GoldParser.Parser;
using System.Drawing;

namespace Sputnik
{
    public class cfBitmapCreate : COREFunction
    {
        public override String Name
        {
            get
            {
                return "bitmapcreate";
            }
        }

        public override void Call(ReturnStruct rs,
            List<Computable> Params, STACK paramStack, STACK mystack, IToken myToken)
        {
            if (Params.Count != 2)
            {
                rs.Sv.SetValueNull();
                mystack.ThrowException(myToken, StackErrors.ErrBadParams, Name + "() requires 2 params");
                return;
            }

            int width = (int)Params[0].GetSv(paramStack);
            int height = (int)Params[1].GetSv(paramStack);

            // The Bitmap constructor throws for a zero or negative width or height, and nothing
            // here catches that.
            rs.Sv.SetValueObject(new OV(new Bitmap(width, height)));
        }
    }
}
