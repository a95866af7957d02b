/*
 * Implements the script function guitabsheet, which reorders, lists, removes and selects the pages
 * of a Windows Forms TabControl held by a script GUI object. After checking for at least two
 * params and a first param that is a GUI object of type Tabsheet, Call casts the control once and
 * dispatches on the lowercased second param. Each operation does its work inside try/catch, so an
 * exception from the control becomes a plain result (false, -1, an empty array or an empty string)
 * instead of a script exception. Wrong param counts and unknown names still raise one.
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
    public class cfGUITabSheet : COREFunction
    {
        public override String Name { get { return "guitabsheet"; } }
        public override void Call(ReturnStruct rs, List<Computable> Params, STACK paramStack, STACK mystack, IToken myToken)
        {
            if (Params.Count < 2)
            {
                mystack.ThrowException(myToken, StackErrors.ErrSyntax, Name + "() requires at least 2 params");
                return;
            }

            SV o = Params[0].GetSv(paramStack);
            OV ov = o.GetObject();
            // All three conditions must hold before MyObj is cast, since the cast below is not
            // guarded by an is check.
            if (o.DataType() == SvType.OBJECT && ov.IsGuiObject() && ov.GetGuiObject().Type() == GuiObjectType.Tabsheet)
            {
                GuiObject Sgo = ov.GetGuiObject();
                // Cast once here because every case works on the same TabControl.
                TabControl tc = (TabControl)Sgo.MyObj;
                // Lowercasing makes operation names case-insensitive.
                String type = ((String)Params[1].GetSv(paramStack)).ToLower();
                switch (type)
                {
                    // Rebuilds the page list in the order of the names given in an array param.
                    // Pages whose Name is not listed are removed from the control, and names with
                    // no matching page are skipped.
                    case ("orderto"):
                        {
                            if (Params.Count != 3)
                            {
                                mystack.ThrowException(myToken, StackErrors.ErrSyntax, Name + "() [" + type + "] requires 3 params");
                                return;
                            }
                            try
                            {
                                SV spl = Params[2].GetSv(paramStack);
                                // The type check runs before Clear, so a non-array param raises a
                                // syntax error and leaves the pages untouched.
                                if (spl.DataType() != SvType.ARRAY)
                                {
                                    mystack.ThrowException(myToken, StackErrors.ErrSyntax, Name + "() requires array");
                                    return;
                                }
                                // Element values are taken in the order GetHash yields them, and
                                // that order decides the new tab order; each value is converted to
                                // a string for matching.
                                List<String> tabnames = spl.GetArray().GetHash().Select(a => a.Value.ToString(false)).ToList();
                                // The pages are copied into a list before Clear so they can be
                                // added back; without the copy, the lookups below would find
                                // nothing.
                                List<TabPage> pages = tc.TabPages.Cast<TabPage>().ToList();
                                tc.TabPages.Clear();
                                foreach (String s in tabnames)
                                {
                                    // FirstOrDefault picks the first page with that Name; a name
                                    // that matches nothing yields null and is skipped.
                                    TabPage tp = pages.FirstOrDefault(t => t.Name == s);
                                    if (tp != null)
                                        tc.TabPages.Add(tp);
                                }
                                // True is reported even when some names matched no page.
                                rs.Sv.SetValueBool(true);
                            }
                            catch
                            {
                                // An exception during the rebuild returns false, and pages removed
                                // by Clear but not yet added back stay off the control.
                                rs.Sv.SetValueBool(false);
                            }
                            break;
                        }
                    // Same rebuild as orderto, but it matches entries against each page's visible
                    // caption (Text) instead of Name. When captions repeat, only the first page
                    // with a given caption is found.
                    case ("ordertotext"):
                        {
                            if (Params.Count != 3)
                            {
                                mystack.ThrowException(myToken, StackErrors.ErrSyntax, Name + "() [" + type + "] requires 3 params");
                                return;
                            }
                            try
                            {
                                SV spl = Params[2].GetSv(paramStack);
                                if (spl.DataType() != SvType.ARRAY)
                                {
                                    mystack.ThrowException(myToken, StackErrors.ErrSyntax, Name + "() requires array");
                                    return;
                                }
                                List<String> tabnames = spl.GetArray().GetHash().Select(a => a.Value.ToString(false)).ToList();
                                List<TabPage> pages = tc.TabPages.Cast<TabPage>().ToList();
                                tc.TabPages.Clear();
                                foreach (String s in tabnames)
                                {
                                    TabPage tp = pages.FirstOrDefault(t => t.Text == s);
                                    if (tp != null)
                                        tc.TabPages.Add(tp);
                                }
                                rs.Sv.SetValueBool(true);
                            }
                            catch
                            {
                                rs.Sv.SetValueBool(false);
                            }
                            break;
                        }
                    // Returns the Name of every page as an array, in the current tab order.
                    case ("tabnames"):
                        {
                            if (Params.Count != 2)
                            {
                                mystack.ThrowException(myToken, StackErrors.ErrSyntax, Name + "() [" + type + "] requires 2 params");
                                return;
                            }
                            try
                            {
                                AV ret = new AV();
                                foreach (TabPage tp in tc.TabPages)
                                    ret.Push(new SV(tp.Name));
                                rs.Sv.SetValueArray(ret, false);
                            }
                            catch
                            {
                                // On failure an empty array is returned instead of raising an
                                // exception.
                                rs.Sv.SetValueArray(new AV(), false);
                            }
                            break;
                        }
                    // Like tabnames but collects the captions shown on the tabs.
                    case ("tabtexts"):
                        {
                            if (Params.Count != 2)
                            {
                                mystack.ThrowException(myToken, StackErrors.ErrSyntax, Name + "() [" + type + "] requires 2 params");
                                return;
                            }
                            try
                            {
                                AV ret = new AV();
                                foreach (TabPage tp in tc.TabPages)
                                    ret.Push(new SV(tp.Text));
                                rs.Sv.SetValueArray(ret, false);
                            }
                            catch
                            {
                                rs.Sv.SetValueArray(new AV(), false);
                            }
                            break;
                        }
                    // Removes every page; on failure the result is the integer -1, not false.
                    case ("clear"):
                        {
                            if (Params.Count != 2)
                            {
                                mystack.ThrowException(myToken, StackErrors.ErrSyntax, Name + "() [" + type + "] requires 2 params");
                                return;
                            }
                            try
                            {
                                tc.TabPages.Clear();
                                rs.Sv.SetValueBool(true);
                            }
                            catch
                            {
                                rs.Sv.SetValueInt64(-1);
                            }
                            break;
                        }
                    case ("delpage"):
                        {
                            if (Params.Count != 3)
                            {
                                mystack.ThrowException(myToken, StackErrors.ErrSyntax, Name + "() [" + type + "] requires 3 params");
                                return;
                            }
                            try
                            {
                                SV sv = Params[2].GetSv(paramStack);
                                // A numeric value in 0..Count-1 is used as an index; anything
                                // else, including an out-of-range number, is looked up by its
                                // string form as a page key (Name). For example, with three pages
                                // 1 removes the second page, while 5 falls through to a key
                                // lookup.
                                if (sv.IsNumericOnly() && tc.TabPages.Count > (Int32)sv && (Int32)sv >= 0)
                                    tc.TabPages.RemoveAt((Int32)sv);
                                else if (tc.TabPages.ContainsKey((String)sv))
                                    tc.TabPages.RemoveByKey((String)sv);
                                // True is returned even when no index or key matched and nothing
                                // was removed.
                                rs.Sv.SetValueBool(true);
                            }
                            catch
                            {
                                rs.Sv.SetValueInt64(-1);
                            }
                            break;
                        }
                    case ("selectedtext"):
                        {
                            if (Params.Count != 2)
                            {
                                mystack.ThrowException(myToken, StackErrors.ErrSyntax, Name + "() [" + type + "] requires 2 params");
                                return;
                            }
                            try
                            {
                                // With no page selected, SelectedIndex is -1, the indexer throws,
                                // and the catch returns an empty string.
                                rs.Sv.SetValueString(tc.TabPages[tc.SelectedIndex].Text);
                            }
                            catch
                            {
                                rs.Sv.SetValueStringRef("");
                            }
                            break;
                        }
                    // Two params read the selected index and three set it. An exception from the
                    // conversion or the setter returns -1. A read with no page selected also gives
                    // -1.
                    case ("selectedindex"):
                        {
                            if (Params.Count != 2 && Params.Count != 3)
                            {
                                mystack.ThrowException(myToken, StackErrors.ErrSyntax, Name + "() [" + type + "] requires 2 or 3 params");
                                return;
                            }
                            try
                            {
                                if (Params.Count == 3)
                                {
                                    tc.SelectedIndex = (Int32)Params[2].GetSv(paramStack);
                                    rs.Sv.SetValueBool(true);
                                }
                                else
                                {
                                    rs.Sv.SetValueInt64(tc.SelectedIndex);
                                }
                            }
                            catch
                            {
                                rs.Sv.SetValueInt64(-1);
                            }
                            break;
                        }
                    default:
                        {
                            // Unknown names raise ErrPropertyNotFound, whereas bad param counts
                            // raise ErrSyntax.
                            mystack.ThrowException(myToken, StackErrors.ErrPropertyNotFound, Name + "() could not get prop '" + type + "'");
                            return;
                        }
                }
            }
            else
            {
                mystack.ThrowException(myToken, StackErrors.ErrPropertyNotFound, Name + "() No GUI Object (Or GUI TabSheet) found on variable");
            }
        }
    }
}
