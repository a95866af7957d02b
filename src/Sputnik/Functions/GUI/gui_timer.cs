/*
 * Implements the script function guitimer, which starts, stops and queries a Windows Forms Timer
 * held by a script GUI object of type Timer. Call checks the param count and object type, then
 * dispatches on the lowercased second param, and each command checks its own exact param count.
 * Start and stop return true, status returns whether the timer is enabled, and getinterval and
 * setinterval read or write Interval in milliseconds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using bsn.GoldParser.Parser;
using Sputnik;
using System.Windows.Forms;

namespace Sputnik
{
    /// <summary>
    /// Script-facing function object; its behaviour lives in Call.
    /// </summary>
    public class cfGUITimer : COREFunction
    {
        public override String Name { get { return "guitimer"; } }
        public override void Call(ReturnStruct rs, List<Computable> Params, STACK paramStack, STACK mystack, IToken myToken)
        {
            if (Params.Count < 2)
            {
                mystack.ThrowException(myToken, StackErrors.ErrSyntax, Name + "() requires at least 2 params");
                return;
            }

            SV o = Params[0].GetSv(paramStack);
            OV ov = o.GetObject();
            // MyObj is cast to Timer in each case on the strength of this GuiObjectType test.
            if (o.DataType() == SvType.OBJECT && ov.IsGuiObject() && ov.GetGuiObject().Type() == GuiObjectType.Timer)
            {
                GuiObject Sgo = ov.GetGuiObject();
                // Lowercasing makes command names case-insensitive.
                String what = ((String)Params[1].GetSv(paramStack)).ToLower();

                switch (what)
                {
                    case ("start"):
                        {
                            if (Params.Count != 2)
                            {
                                mystack.ThrowException(myToken, StackErrors.ErrSyntax, Name + "() [" + what + "] requires 2 params");
                                return;
                            }
                            Timer wnd = (Timer)Sgo.MyObj;
                            // Start sets Enabled to true, so Tick events begin after one Interval
                            // has elapsed.
                            wnd.Start();
                            rs.Sv.SetValueBool(true);
                            break;
                        }
                    case ("stop"):
                        {
                            if (Params.Count != 2)
                            {
                                mystack.ThrowException(myToken, StackErrors.ErrSyntax, Name + "() [" + what + "] requires 2 params");
                                return;
                            }
                            Timer wnd = (Timer)Sgo.MyObj;
                            // Stop sets Enabled to false; the timer keeps its Interval and can be
                            // started again.
                            wnd.Stop();
                            rs.Sv.SetValueBool(true);
                            break;
                        }
                    case ("status"):
                        {
                            if (Params.Count != 2)
                            {
                                mystack.ThrowException(myToken, StackErrors.ErrSyntax, Name + "() [" + what + "] requires 2 params");
                                return;
                            }
                            Timer wnd = (Timer)Sgo.MyObj;
                            // Enabled follows Start and Stop, so status reads true after start and
                            // false after stop.
                            rs.Sv.SetValueBool(wnd.Enabled);
                            break;
                        }
                    case ("getinterval"):
                        {
                            if (Params.Count != 2)
                            {
                                mystack.ThrowException(myToken, StackErrors.ErrSyntax, Name + "() [" + what + "] requires 2 params");
                                return;
                            }
                            Timer wnd = (Timer)Sgo.MyObj;
                            // Interval is in milliseconds and is widened to a 64-bit script
                            // integer.
                            rs.Sv.SetValueInt64(wnd.Interval);
                            break;
                        }
                    case ("setinterval"):
                        {
                            if (Params.Count != 3)
                            {
                                mystack.ThrowException(myToken, StackErrors.ErrSyntax, Name + "() [" + what + "] requires 3 params");
                                return;
                            }
                            Timer wnd = (Timer)Sgo.MyObj;
                            // Interval must be at least 1; WinForms throws
                            // ArgumentOutOfRangeException for smaller values, and this case does
                            // not catch it.
                            wnd.Interval = (Int32)Params[2].GetSv(paramStack);
                            rs.Sv.SetValueBool(true);
                            break;
                        }
                    default:
                        {
                            // Unknown commands raise ErrPropertyNotFound, whereas bad param counts
                            // raise ErrSyntax.
                            mystack.ThrowException(myToken, StackErrors.ErrPropertyNotFound, Name + "() could not get prop '" + what + "'");
                            return;
                        }
                }
            }
            else
            {
                mystack.ThrowException(myToken, StackErrors.ErrPropertyNotFound, Name + "() No GUI Object (Or GUI Timer) found on variable");
            }
        }
    }
}
