/*
 * Implements bitmapgetpixel(bitmap, x, y): it reads a Bitmap held in an object value and returns
 * the Color at one point, stored into the return value by DotNet.ObjectToSv. A wrong argument
 * count sets null and raises a script error, while a first argument that is not an object, or not
 * a Bitmap, quietly returns null with no error.
 */
using System;
using System.Collections.Generic;
using bsn.GoldParser.Parser;
using System.Drawing;

namespace Sputnik
{
    public class cfBitmapGetPixel : COREFunction
    {
        public override String Name
        {
            get
            {
                return "bitmapgetpixel";
            }
        }

        public override void Call(ReturnStruct rs,
            List<Computable> Params, STACK paramStack, STACK mystack, IToken myToken)
        {
            if (Params.Count != 3)
            {
                rs.Sv.SetValueNull();
                mystack.ThrowException(myToken, StackErrors.ErrBadParams, Name + "() requires 3 params");
                return;
            }

            SV bitmapVar = Params[0].GetSv(paramStack);
            int x = (int)Params[1].GetSv(paramStack);
            int y = (int)Params[2].GetSv(paramStack);

            if (bitmapVar.DataType() != SvType.OBJECT)
            {
                rs.Sv.SetValueNull();
                return;
            }
            OV ov = bitmapVar.GetObject();
            object obj = ov.Object();
            Bitmap bitmap = obj as Bitmap;
            if (bitmap == null)
            {
                rs.Sv.SetValueNull();
                return;
            }

            // Coordinates are not range-checked here; Bitmap.GetPixel throws if the point lies
            // outside the image.
            Color c = bitmap.GetPixel(x, y);

            DotNet.ObjectToSv(rs.Sv, c);
            return;
        }
    }
}
