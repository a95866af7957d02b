/*
 * Implements bitmapsetpixel(bitmap, x, y, colour): it converts the script's packed colour number
 * to a .NET Color and writes it into a Bitmap held in an object value, returning true once the
 * pixel is set. A wrong argument count returns false and raises a script error, while a first
 * argument that is not a Bitmap returns false with no error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using bsn.GoldParser.Parser;
using System.Drawing;

namespace Sputnik
{
    public class cfBitmapSetPixel : COREFunction
    {
        public override String Name
        {
            get
            {
                return "bitmapsetpixel";
            }
        }

        public override void Call(ReturnStruct rs,
            List<Computable> Params, STACK paramStack, STACK mystack, IToken myToken)
        {
            if (Params.Count != 4)
            {
                rs.Sv.SetValueBool(false);
                mystack.ThrowException(myToken, StackErrors.ErrBadParams, Name + "() requires 4 params");
                return;
            }

            SV bitmapVar = Params[0].GetSv(paramStack);
            int x = (int)Params[1].GetSv(paramStack);
            int y = (int)Params[2].GetSv(paramStack);
            int colour = (int)Params[3].GetSv(paramStack);

            // Change from Sputnik RGB format to .NET BGR format - V.V. IMPORTANT
            int icol = ((colour & 0xFF) << 16) | (colour & 0xFF00)
                     | ((colour & 0xFF0000) >> 16);

            // The masks swap the lowest and third bytes and drop the top byte: 0x112233 becomes
            // 0x332211, which FromOle reads as red 0x11, green 0x22, blue 0x33.
            Color c = ColorTranslator.FromOle(icol);

            // The colour is converted before the bitmap is checked, so a bad first argument still
            // costs the conversion but changes nothing.
            if (bitmapVar.DataType() != SvType.OBJECT)
            {
                rs.Sv.SetValueBool(false);
                return;
            }
            OV ov = bitmapVar.GetObject();
            object obj = ov.Object();
            Bitmap bitmap = obj as Bitmap;
            if (bitmap == null)
            {
                rs.Sv.SetValueBool(false);
                return;
            }

            // Coordinates are not range-checked here; Bitmap.SetPixel throws for a point outside
            // the image.
            bitmap.SetPixel(x, y, c);
            rs.Sv.SetValueBool(true);
            return;
        }
    }
}
