/*
 * Implements guiwndproc, which parses script source and installs it as the window-procedure
 * handler of a window wrapped in a GUI object. It gives the SpkWindow its own ReturnStruct and a
 * new STACK built from the caller's Sputnik and interpreter. It then stores the parsed
 * declarations and an optional third argument, and switches UseWndProcDecls on. Only Window-typed
 * objects are accepted; parse failures and other types set false and raise a script exception.
 */
using bsn.GoldParser.Parser;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Sputnik
{
    public class cfGUIWndProc : COREFunction
    {
        /// <summary>
        /// Counts parses to name each snippet, for example "(GUIWndProc 4)" on the fourth call; the
        /// parse-failure message reuses the same number.
        /// </summary>
        public static long GuiWndProcCalls = 0;

        public override string Name
        {
            get { return "guiwndproc"; }
        }

        public override void Call(ReturnStruct rs, List<Computable> Params, STACK paramStack, STACK mystack, IToken myToken)
        {
            if (Params.Count != 2 && Params.Count != 3)
            {
                rs.Sv.SetValueBool(false);
                mystack.ThrowException(myToken, StackErrors.ErrWrongNumOfParams, Name + "() requires 2 or 3 params");
            }
            else
            {
                SV paramSV = Params[0].GetSv(paramStack); 
                
                if (paramSV.DataType() == SvType.OBJECT && paramSV.GetObject().IsGuiObject())
                {
                    GuiObject guiObj = paramSV.GetObject().GetGuiObject();
                    switch (guiObj.Type())
                    {
                        case GuiObjectType.Window:
                            SpkWindow window = (SpkWindow)guiObj.MyObj;

                            GuiWndProcCalls++;                          
                            Start cs = mystack.MySputnik.P.Parse("(GUIWndProc " + GuiWndProcCalls + ")", (string)Params[1].GetSv(paramStack), false);
                            if (cs != null)
                            {
                                // A later call overwrites every field set here, so a window keeps
                                // one handler at a time. The handler runs on a fresh stack rather
                                // than the caller's own.
                                window.MyRs = new ReturnStruct();
                                window.MyRs.Breaks = 0;
                                window.MyRs.Sv = new SV();
                                window.MyStack = new STACK(mystack.MySputnik, mystack.MyInterp, true);
                                window.WndProcDecls = cs.Decls.DeclList;
                                if (Params.Count == 3)
                                {
                                    window.UseWndProcParam = true;
                                    // Stored as a new SV built from the third argument. Without a
                                    // third argument, UseWndProcParam is switched off, so a flag
                                    // left by an earlier call does not stay set.
                                    window.WndProcParam = new SV(Params[2].GetSv(paramStack), false);
                                }
                                else window.UseWndProcParam = false;

                                // Set last, after all the handler state above is in place.
                                window.UseWndProcDecls = true;

                                rs.Sv.SetValueBool(true);
                            }
                            else
                            {
                                rs.Sv.SetValueBool(false);
                                mystack.ThrowException(myToken, StackErrors.ErrParseFailed, "Failed to parse source in GUIWndProc " + GuiWndProcCalls + ")");
                            }
                            break;

                        default:
                            {
                                rs.Sv.SetValueBool(false);
                                mystack.ThrowException(myToken, StackErrors.ErrGuiOperation, Name + "() No GUI WINDOW found on variable");
                            }
                            break;
                    }
                }
                else
                {
                    rs.Sv.SetValueBool(false);
                    mystack.ThrowException(myToken, StackErrors.ErrGuiOperation, Name + "() No GUI Object found on variable");
                }
            }
        }
   }
}
