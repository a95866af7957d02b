/*
 * Implements fontdialog([font]): it shows the Windows Forms font picker, optionally preset from a
 * Font held in an object value, and returns the chosen font's name, size, and bold, italic,
 * strikeout and underline flags as a six-element array. The result is made an empty array before
 * anything else, so a wrong argument count, a bad argument, a cancel or a failure all leave an
 * empty array; all but a cancel also raise a bad-parameters script error.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using bsn.GoldParser.Parser;
using System.Drawing;

namespace Sputnik
{
    public class cfFontDialog : COREFunction
    {
        public override String Name
        {
            get
            {
                return "fontdialog";
            }
        }

        public override void Call(ReturnStruct rs,
            List<Computable> Params, STACK paramStack, STACK mystack, IToken myToken)
        {
            rs.Sv.SetValueArray();
            AV array = rs.Sv.GetArray();
            array.Clear(false);

            // Checked after the result array is set up, so even this early return hands back an
            // empty array rather than a leftover value.
            if (Params.Count != 0 && Params.Count != 1)
            {
                mystack.ThrowException(myToken, StackErrors.ErrBadParams, Name + "() requires 0 or 1 params");
                return;
            }

            FontDialog d = new FontDialog();
            try
            {
                if (Params.Count == 1)
                {
                    SV param1 = Params[0].GetSv(paramStack);
                    if (param1.DataType() == SvType.OBJECT)
                    {
                        OV ov = param1.GetObject();
                        // For a GUI object the Font is looked for in GetGuiObject().MyObj; for any
                        // other object value, in the wrapped object itself.
                        object obj = ov.IsGuiObject() ? ov.GetGuiObject().MyObj : ov.Object();
                        if (obj is Font)
                        {
                            d.Font = (Font)obj;
                        }
                        else
                        {
                            mystack.ThrowException(myToken, StackErrors.ErrBadParams, Name + "() type '" + obj.GetType().Name + "' cannot be used as a font");
                            return;
                        }
                    }
                    else
                    {
                        // A non-object argument, such as a plain string font name, is rejected
                        // here; the dialog is never shown.
                        mystack.ThrowException(myToken, StackErrors.ErrBadParams, Name + "() no font object found on variable");
                        return;
                    }
                }
                d.ShowHelp = true;
                // Cancelling returns without an error, leaving the empty array as the signal that
                // nothing was chosen.
                if (d.ShowDialog() == DialogResult.Cancel)
                    return;

                array.Push(new SV(d.Font.Name));
                // Size is a float, so the cast truncates: a font of 8.25 points is reported as 8.
                array.Push(new SV((long)d.Font.Size));
                array.Push(new SV(d.Font.Bold));
                array.Push(new SV(d.Font.Italic));
                array.Push(new SV(d.Font.Strikeout));
                array.Push(new SV(d.Font.Underline));
            }
            catch (Exception err)
            {
                // Any exception from reading the argument or showing the dialog becomes a
                // bad-parameters script error carrying its message; the array keeps whatever was
                // pushed before the failure.
                mystack.ThrowException(myToken, StackErrors.ErrBadParams, Name + "() failed (" + err.Message + ")");
            }
            finally
            {
                // Runs after every return inside the try as well, including the early error
                // returns and the cancel.
                d.Dispose();
            }
        }
    }
}
