/*
 * Implements colourdialog(): it shows the Windows Forms colour picker with the custom-colour
 * section open and returns the chosen colour as a four-element array of R, G, B and A. Cancelling,
 * or any exception while showing the dialog or building the array, yields null, and the dialog is
 * disposed in the finally block on every path once created.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using bsn.GoldParser.Parser;

namespace Sputnik
{
    public class cfColourDialog : COREFunction
    {
        public override String Name
        {
            get
            {
                return "colourdialog";
            }
        }

        public override void Call(ReturnStruct rs,
            List<Computable> Params, STACK paramStack, STACK mystack, IToken myToken)
        {
            if (Params.Count != 0)
            {
                rs.Sv.SetValueNull();
                mystack.ThrowException(myToken, StackErrors.ErrBadParams, Name + "() requires 0 params");
                return;
            }
            ColorDialog d = new ColorDialog();
            try
            {

                d.AllowFullOpen = true;
                d.ShowHelp = true;
                d.FullOpen = true;

                if (d.ShowDialog() == DialogResult.Cancel)
                {
                    rs.Sv.SetValueNull();
                    return;
                }
                // The array is cleared before filling so the result always holds exactly these
                // four numbers, each from 0 to 255, in R, G, B, A order.
                rs.Sv.SetValueArray();
                AV array = rs.Sv.GetArray();
                array.Clear(false);
                array.Push(new SV((long)d.Color.R));
                array.Push(new SV((long)d.Color.G));
                array.Push(new SV((long)d.Color.B));
                array.Push(new SV((long)d.Color.A));
            }
            catch
            {
                rs.Sv.SetValueNull();
            }
            finally
            {
                d.Dispose();
            }
        }
    }
}
