/*
 * Implements guilink, which attaches script code to a named event of a GUI object. The first
 * argument must be a GUI object, the second names the event and the third holds source text. That
 * text is parsed into declarations and handed, with an optional fourth root value, to
 * GuiObject.CreateLink. The result is true only when the link is created; every other path sets
 * false and raises a script exception.
 */
using bsn.GoldParser.Parser;
using System;
using System.Collections.Generic;

namespace Sputnik
{
    public class cfGUILink : COREFunction
    {
        /// <summary>
        /// Process-wide count of guilink parses, used only to give each parsed snippet a distinct
        /// source name, such as "(GUILink 3)" on the third call. It is incremented before the
        /// duplicate check, so rejected links still use up a number.
        /// </summary>
        public static long GuiLinkCalls = 0;

        public override string Name
        {
            get { return "guilink"; }
        }

        public override void Call(ReturnStruct rs, List<Computable> Params, STACK paramStack, STACK mystack, IToken myToken)
        {
            if (Params.Count != 3 && Params.Count != 4)
            {
                rs.Sv.SetValueBool(false);
                mystack.ThrowException(myToken, StackErrors.ErrWrongNumOfParams, Name + "() requires 3 or 4 params");
            }
            else
            {
                SV paramSV = Params[0].GetSv(paramStack);

                if (paramSV.DataType() == SvType.OBJECT && paramSV.GetObject().IsGuiObject())
                {
                    GuiObject thisObject = paramSV.GetObject().GetGuiObject();
                    // The event name is lowercased before it is validated and stored, so "Click"
                    // and "click" address the same link.
                    String thisEvent = ((string)Params[1].GetSv(paramStack)).ToLower();

                    if (thisObject.IsLinkValid(thisEvent)) 
                    {
                        GuiLinkCalls++;
                        Start gatherStart = mystack.MySputnik.P.Parse("(GUILink " + GuiLinkCalls + ")", (string)Params[2].GetSv(paramStack), false);

                        // Without a fourth argument, CreateLink receives null as the root value.
                        SV rootSV = (Params.Count > 3) ? Params[3].GetSv(paramStack) : null;

                        if (gatherStart != null)
                        {
                            // An event holds one link only, and a second guilink for the same
                            // event is refused rather than replacing the first.
                            if (thisObject.DoesLinkExist(thisEvent))
                            {
                                rs.Sv.SetValueBool(false);
                                mystack.ThrowException(myToken, StackErrors.ErrParseFailed, Name + "() Link type '" + thisObject.Type() + "' already exists on this object");
                            } else if (thisObject.CreateLink(thisEvent, gatherStart.Decls.DeclList, rootSV, mystack))
                            {
                                rs.Sv.SetValueBool(true);
                            }
                            else
                            {
                                rs.Sv.SetValueBool(false);
                                mystack.ThrowException(myToken, StackErrors.ErrParseFailed, Name + "() Failed to add link type '" + thisObject.Type() + "'");
                            }
                        }
                        else
                        {
                            rs.Sv.SetValueBool(false);
                            mystack.ThrowException(myToken, StackErrors.ErrParseFailed, Name + "() Failed to parse source in link type '" + thisObject.Type() + "'");
                        }
                    }
                    else
                    {
                        rs.Sv.SetValueBool(false);
                        mystack.ThrowException(myToken, StackErrors.ErrGuiOperation, Name + "() Link '" + thisEvent + "' is invalid on object type '" + thisObject.Type() + "'");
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
