/*
 * Implements guimsgfilter, which parses script source and installs it as an application-wide
 * message filter tied to one GUI object's window handle. The handle is found by reflection on a
 * public instance Handle property, so any wrapped object exposing an IntPtr Handle qualifies, not
 * just Controls. A MsgFilter is built from the current stack, the handle, the parsed declarations
 * and an optional third argument. It is then registered through Application.AddMessageFilter.
 */
using bsn.GoldParser.Parser;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;


namespace Sputnik
{
    public class cfGUIMsgFilter : COREFunction
    {
        /// <summary>
        /// Counts parses so each snippet gets a distinct source name, such as "(GUIMsgFilter 2)".
        /// It grows even when the later handle lookup fails.
        /// </summary>
        public static long GuiMsgFilterCalls = 0;

        public override string Name
        {
            get { return "guimsgfilter"; }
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
                    object thisObj = guiObj.MyObj;

                    GuiMsgFilterCalls++;
                    Start gatherStart = mystack.MySputnik.P.Parse("(GUIMsgFilter " + GuiMsgFilterCalls + ")", (string)Params[1].GetSv(paramStack), false);
                    if (gatherStart != null)
                    {
                        PropertyInfo prop = thisObj.GetType().GetProperty("Handle", BindingFlags.Public | BindingFlags.Instance);
                        if (prop != null)
                        {
                            if (prop.CanRead)
                            {
                                // For a WinForms Control, reading Handle creates the native window
                                // if it does not exist yet.
                                var value = prop.GetValue(thisObj);

                                if (value is System.IntPtr)
                                {
                                    System.IntPtr thisHandle = (System.IntPtr)value;

                                    SV paramRefTmp = null;
                                    if (Params.Count >= 3)
                                    {
                                        paramRefTmp = Params[2].GetSv(paramStack);
                                    }

                                    // Filters are added to the application's list, not replaced,
                                    // so calling guimsgfilter twice on the same object registers
                                    // two filters. The success path returns without writing to rs.
                                    Application.AddMessageFilter(new MsgFilter(mystack, thisHandle, gatherStart.Decls.DeclList, paramRefTmp));
                                    return;
                                }
                            }
                        }

                        // Reached when the Handle property is missing, is write-only, or does not
                        // hold an IntPtr.
                        rs.Sv.SetValueNull();
                        mystack.ThrowException(myToken, StackErrors.ErrGuiOperation, Name + "() could not get prop 'Handle'");
                    }
                    else
                    {
                        rs.Sv.SetValueBool(false);
                        mystack.ThrowException(myToken, StackErrors.ErrParseFailed, "Failed to parse source in Eval()");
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
