/*
 * Implements the script function pset, which draws on a Windows Forms control through a Graphics
 * obtained from the control's window handle. With three params it draws one black pixel at (x, y);
 * with four, a Bitmap given as the fourth param is drawn at (x, y) at its natural size. The result
 * starts as false and becomes true only when a draw call is made. A static 1x1 bitmap, coloured
 * black on first use, serves as the pixel for every call.
 */
using System;
using System.Collections.Generic;
using bsn.GoldParser.Parser;
using Sputnik;

namespace Sputnik
{
    public class cfPSet : COREFunction
    {
        public override String Name { get { return "pset"; } }

        /// <summary>
        /// Shared by all calls; BitmapDone records that its pixel has been set, so SetPixel runs
        /// only once.
        /// </summary>
        public static System.Drawing.Bitmap Pt = new System.Drawing.Bitmap(1, 1);
        public static Boolean BitmapDone = false;

        public override void Call(ReturnStruct rs, List<Computable> Params, STACK paramStack, STACK mystack, IToken myToken)
        {
            if (Params.Count != 3 && Params.Count != 4)
            {
                rs.Sv.SetValueBool(false);
                mystack.ThrowException(myToken, StackErrors.ErrSyntax, Name + "() requires 3 or 4 params");
                return;
            }
            // False by default, so a GUI object that is not a Control, or a fourth param that is
            // not a Bitmap, returns false without an exception.
            rs.Sv.SetValueBool(false);
            SV o = Params[0].GetSv(paramStack);
            if (o.DataType() == SvType.OBJECT && o.GetObject().IsGuiObject())
            {
                GuiObject OG = o.GetObject().GetGuiObject();
                if (OG.MyObj is System.Windows.Forms.Control)
                {
                    // Drawing goes straight to the window's surface outside any Paint handler, so
                    // the next repaint of the control erases it.
                    System.Drawing.Graphics g = System.Drawing.Graphics.FromHwnd(((System.Windows.Forms.Control)OG.MyObj).Handle);
                    Int32 x = (Int32)Params[1].GetSv(paramStack);
                    Int32 y = (Int32)Params[2].GetSv(paramStack);
                    // The one-time colouring happens here, on the first call that reaches a
                    // Control.
                    if (!BitmapDone)
                    {
                        BitmapDone = true;
                        Pt.SetPixel(0, 0, System.Drawing.Color.Black);
                    }
                    if (Params.Count == 4)
                    {
                        SV bmpsv = Params[3].GetSv(paramStack);
                        if (bmpsv.DataType() == SvType.OBJECT)
                        {
                            object obj = bmpsv.GetObject().Object();
                            if (obj is System.Drawing.Bitmap)
                            {
                                System.Drawing.Bitmap bmp = obj as System.Drawing.Bitmap;
                                // DrawImageUnscaled puts the bitmap's top-left corner at (x, y) in
                                // client pixels without resizing it.
                                g.DrawImageUnscaled(bmp, x, y);
                                rs.Sv.SetValueBool(true);
                            }
                        }
                    }
                    else
                    {
                        // Drawing the 1x1 bitmap paints exactly the single pixel at (x, y).
                        g.DrawImageUnscaled(Pt, x, y);
                        rs.Sv.SetValueBool(true);
                    }
                    // Releases the Graphics created by FromHwnd for this call.
                    g.Dispose();
                }
            }
            else
            {
                rs.Sv.SetValueBool(false);
                // Reached when the first param is not a GUI object; the result stays false.
                mystack.ThrowException(myToken, StackErrors.ErrPropertyNotFound, Name + "() No GUI Object found on variable");
            }
        }
    }
}
