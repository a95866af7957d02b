/*
 * Implements the script function guilistbox, which queries and edits a WinForms ListBox wrapped in
 * a GUI object. Call checks for at least two parameters and a Listbox GUI object, lowercases
 * Params[1] as the command name, and dispatches on it. Each command then dispatches on
 * Params.Count: two parameters read, three or four write or edit the item list. Items are always
 * added as strings converted from script values. Array arguments are walked through AV.GetHash,
 * skipping disposed values. Index-based edits return false for an out-of-range index instead of
 * raising an error. Wrong counts raise ErrNotAllowed; wrong types and unknown commands raise
 * ErrBadOperator.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;

using bsn.GoldParser.Parser;

namespace Sputnik {
    public class cfGUIListBox : COREFunction {
        public override string Name {  get { return "guilistbox"; } }
        /// <summary>
        /// Params[0] is the list box object, Params[1] the command, and Params[2] or Params[3]
        /// carry an item, an array or an index depending on the command. The outcome is written to
        /// rs.Sv.
        /// </summary>
        public override void Call(ReturnStruct rs, List<Computable> Params, STACK paramStack, STACK mystack, IToken myToken) {
            if (Params.Count >= 2) {
                SV paramSV = Params[0].GetSv(paramStack);
                OV paramOV = paramSV.GetObject();
                // Every branch casts GOb.MyObj directly to ListBox, so it relies on the Listbox
                // type check here passing first.
                if (paramSV.DataType() == SvType.OBJECT && paramOV.IsGuiObject() && paramOV.GetGuiObject().Type() == GuiObjectType.Listbox) {
                    GuiObject GOb = paramOV.GetGuiObject();
                    string prop = ((string)Params[1].GetSv(paramStack)).ToLower();
                    switch (prop) {
                        case "selectionmode": {
                                ListBox GOLb = (ListBox)GOb.MyObj;
                                switch (Params.Count) {
                                    case 2: {
                                            // The getter returns the numeric value of the
                                            // SelectionMode enum. The setter below accepts that
                                            // same number, or one of the names.
                                            rs.Sv.SetValueInt64((long)GOLb.SelectionMode);
                                            return;
                                        }
                                    case 3: {
                                            SV cmd = Params[2].GetSv(paramStack);
                                            // A string argument is matched by name,
                                            // case-insensitively. Any unrecognised name, such as
                                            // "single", falls to the default case and sets
                                            // SelectionMode.None rather than failing.
                                            if (cmd.DataType() == SvType.STRING) {
                                                switch (cmd.ToString(false).ToLower()) {
                                                    case "none": GOLb.SelectionMode = SelectionMode.None; break;
                                                    case "one": GOLb.SelectionMode = SelectionMode.One; break;
                                                    case "multisimple": GOLb.SelectionMode = SelectionMode.MultiSimple; break;
                                                    case "multiextended": GOLb.SelectionMode = SelectionMode.MultiExtended; break;
                                                    default: GOLb.SelectionMode = SelectionMode.None; break;
                                                }
                                            } else try { GOLb.SelectionMode = (SelectionMode)Params[2].GetSv(paramStack).ToInt32(false); } catch { rs.Sv.SetValueBool(false); return; }
                                            rs.Sv.SetValueBool(true);
                                            return;
                                        }
                                    default: {
                                            mystack.ThrowException(myToken, StackErrors.ErrNotAllowed, this.Name + "() [" + prop + "] requires 2 or 3 params");
                                            break;
                                        }
                                }
                                break;
                            }
                        case "clear": {
                                ListBox GOLb = (ListBox)GOb.MyObj;
                                switch (Params.Count) {
                                    case 2: {
                                            // Items.Clear removes every item; the selection goes
                                            // with them.
                                            GOLb.Items.Clear();
                                            rs.Sv.SetValueBool(true);
                                            return;
                                        }
                                    default: {
                                            mystack.ThrowException(myToken, StackErrors.ErrNotAllowed, this.Name + "() [" + prop + "] requires 2 params");
                                            break;
                                        }
                                }
                                break;
                            }
                        case "clearselected": {
                                ListBox GOLb = (ListBox)GOb.MyObj;
                                switch (Params.Count) {
                                    case 2: {
                                            // ClearSelected only deselects; the items themselves
                                            // stay in the list.
                                            GOLb.ClearSelected();
                                            rs.Sv.SetValueBool(true);
                                            return;
                                        }
                                    default: {
                                            mystack.ThrowException(myToken, StackErrors.ErrNotAllowed, this.Name + "() [" + prop + "] requires 2 params");
                                            break;
                                        }
                                }
                                break;
                            }
                        case "getitems": {
                                ListBox GOLb = (ListBox)GOb.MyObj;
                                switch (Params.Count) {
                                    case 2: {
                                            // SetValueArray turns the result into an array, and
                                            // Clear(false) empties it, so the returned array holds
                                            // only this list's items. Each item is pushed as its
                                            // ToString text in list order. For example, items
                                            // "a","b" give a two-element array "a","b".
                                            rs.Sv.SetValueArray();
                                            AV ReturnArray = rs.Sv.GetArray();
                                            ReturnArray.Clear(false);
                                            foreach (object o in GOLb.Items) ReturnArray.Push(new SV(o.ToString()));
                                            return;
                                        }
                                    default: {
                                            mystack.ThrowException(myToken, StackErrors.ErrNotAllowed, this.Name + "() [" + prop + "] requires 2 params");
                                            break;
                                        }
                                }
                                break;
                            }
                        case "itemexists": {
                                ListBox GOLb = (ListBox)GOb.MyObj;
                                switch (Params.Count) {
                                    case 3: {
                                            // The comparison uses string equality, so it is
                                            // case-sensitive and exact: "Apple" does not match an
                                            // item "apple".
                                            string sItem = (string)Params[2].GetSv(paramStack);
                                            if ((from object item in GOLb.Items where item.ToString() == sItem select item).Any()) rs.Sv.SetValueBool(true);
                                            else rs.Sv.SetValueBool(false);
                                            return;
                                        }
                                    default: {
                                            mystack.ThrowException(myToken, StackErrors.ErrNotAllowed, this.Name + "() [" + prop + "] requires 3 params");
                                            break;
                                        }
                                }
                                break;
                            }
                        case "itemexistslc": {
                                ListBox GOLb = (ListBox)GOb.MyObj;
                                switch (Params.Count) {
                                    case 3: {
                                            // Both the argument and each item's text are
                                            // lowercased before comparing, so "Apple" matches
                                            // "apple"; otherwise this mirrors itemexists.
                                            string sItem = Params[2].GetSv(paramStack).ToString(false).ToLower();
                                            if ((from object item in GOLb.Items where item.ToString().ToLower() == sItem select item).Any()) rs.Sv.SetValueBool(true);
                                            else rs.Sv.SetValueBool(false);
                                            return;
                                        }
                                    default: {
                                            mystack.ThrowException(myToken, StackErrors.ErrNotAllowed, this.Name + "() [" + prop + "] requires 3 params");
                                            break;
                                        }
                                }
                                break;
                            }
                        case "setitems": {
                                ListBox GOLb = (ListBox)GOb.MyObj;
                                switch (Params.Count) {
                                    case 3: {
                                            // The result is set to true before the array check. A
                                            // non-array argument raises ErrBadOperator before
                                            // Items.Clear runs, so the existing list is left
                                            // untouched.
                                            rs.Sv.SetValueBool(true);
                                            SV itemsSv = Params[2].GetSv(paramStack);
                                            if (itemsSv.DataType() != SvType.ARRAY) { mystack.ThrowException(myToken, StackErrors.ErrBadOperator, this.Name + "() [" + prop + "] requires an array"); return; }
                                            GOLb.Items.Clear();
                                            AV itemsAv = itemsSv.GetArray();
                                            // Items are added in the order GetHash enumerates
                                            // them. Disposed values are skipped, and each
                                            // remaining value is converted to a string before
                                            // being added.
                                            foreach (KeyValuePair<string, SV> item in itemsAv.GetHash()) {
                                                if (!item.Value.IsDisposed()) GOLb.Items.Add((string)item.Value);
                                            }
                                            return;
                                        }
                                    default: {
                                            mystack.ThrowException(myToken, StackErrors.ErrNotAllowed, this.Name + "() [" + prop + "] requires 3 params");
                                            break;
                                        }
                                }
                                break;
                            }
                        case "additem": {
                                ListBox GOLb = (ListBox)GOb.MyObj;
                                switch (Params.Count) {
                                    case 3: {
                                            rs.Sv.SetValueBool(true);
                                            // The argument is converted to a string, so numbers
                                            // are added as their text; duplicates are allowed and
                                            // simply appended.
                                            GOLb.Items.Add((string)Params[2].GetSv(paramStack));
                                            return;
                                        }
                                    default: {
                                            mystack.ThrowException(myToken, StackErrors.ErrNotAllowed, this.Name + "() [" + prop + "] requires 3 params");
                                            break;
                                        }
                                }
                                break;
                            }
                        case "additems": {
                                ListBox GOLb = (ListBox)GOb.MyObj;
                                switch (Params.Count) {
                                    case 3: {
                                            rs.Sv.SetValueBool(true);
                                            SV itemsSv = Params[2].GetSv(paramStack);
                                            // Same array handling as setitems but without
                                            // clearing, so the new items are appended after the
                                            // existing ones.
                                            if (itemsSv.DataType() != SvType.ARRAY) { mystack.ThrowException(myToken, StackErrors.ErrBadOperator, this.Name + "() [" + prop + "] requires an array"); return; }
                                            AV itemsAv = itemsSv.GetArray();
                                            foreach (KeyValuePair<string, SV> item in itemsAv.GetHash()) {
                                                if (!item.Value.IsDisposed()) GOLb.Items.Add((string)item.Value);
                                            }
                                            return;
                                        }
                                    default: {
                                            mystack.ThrowException(myToken, StackErrors.ErrNotAllowed, this.Name + "() [" + prop + "] requires 3 params");
                                            break;
                                        }
                                }
                                break;
                            }
                        case "insertitem": {
                                ListBox GOLb = (ListBox)GOb.MyObj;
                                switch (Params.Count) {
                                    case 4: {
                                            // Params[3] is the index and Params[2] the text. Valid
                                            // indexes run from 0 to Items.Count inclusive, where
                                            // Count appends. With three items, index 3 appends,
                                            // and index 4 returns false without inserting.
                                            int index = (int)Params[3].GetSv(paramStack);
                                            if (index >= 0 && index <= GOLb.Items.Count) {
                                                GOLb.Items.Insert(index, (string)Params[2].GetSv(paramStack));
                                                rs.Sv.SetValueBool(true);
                                            } else rs.Sv.SetValueBool(false);
                                            return;
                                        }
                                    default: {
                                            mystack.ThrowException(myToken, StackErrors.ErrNotAllowed, this.Name + "() [" + prop + "] requires 4 params");
                                            break;
                                        }
                                }
                                break;
                            }
                        case "insertitems": {
                                ListBox GOLb = (ListBox)GOb.MyObj;
                                switch (Params.Count) {
                                    case 4: {
                                            SV itemsSv = Params[2].GetSv(paramStack);
                                            // The array type is checked before the index. A bad
                                            // array raises an error, while a bad index only
                                            // returns false with nothing inserted.
                                            if (itemsSv.DataType() != SvType.ARRAY) { mystack.ThrowException(myToken, StackErrors.ErrBadOperator, this.Name + "() [" + prop + "] requires an array"); return; }
                                            AV itemsAv = itemsSv.GetArray();
                                            int index = (int)Params[3].GetSv(paramStack);
                                            if (index >= 0 && index <= GOLb.Items.Count) {
                                                // The index is advanced after each insert so the
                                                // array keeps its order. Inserting "a","b" at index
                                                // 1 into "x","y" gives "x","a","b","y". Skipped
                                                // disposed values do not advance it.
                                                foreach (KeyValuePair<string, SV> item in itemsAv.GetHash()) {
                                                    if (!item.Value.IsDisposed()) {
                                                        GOLb.Items.Insert(index, (string)item.Value);
                                                        ++index;
                                                    }
                                                }
                                                rs.Sv.SetValueBool(true);
                                            } else rs.Sv.SetValueBool(false);
                                            return;
                                        }
                                    default: {
                                            mystack.ThrowException(myToken, StackErrors.ErrNotAllowed, this.Name + "() [" + prop + "] requires 4 params");
                                            break;
                                        }
                                }
                                break;
                            }
                        case "delitem": {
                                ListBox GOLb = (ListBox)GOb.MyObj;
                                switch (Params.Count) {
                                    case 3: {
                                            rs.Sv.SetValueBool(true);
                                            // Items.Remove removes the first item equal to the
                                            // string. If none matches, nothing changes and the
                                            // result is still true.
                                            GOLb.Items.Remove((string)Params[2].GetSv(paramStack));
                                            return;
                                        }
                                    default: {
                                            mystack.ThrowException(myToken, StackErrors.ErrNotAllowed, this.Name + "() [" + prop + "] requires 3 params");
                                            break;
                                        }
                                }
                                break;
                            }
                        case "delitemat": {
                                ListBox GOLb = (ListBox)GOb.MyObj;
                                switch (Params.Count) {
                                    case 3: {
                                            rs.Sv.SetValueBool(true);
                                            int index = (int)Params[2].GetSv(paramStack);
                                            // Valid indexes run from 0 to Items.Count - 1. With
                                            // three items, index 2 removes the last one, and index
                                            // 3 gives false with no change.
                                            if (index >= 0 && index < GOLb.Items.Count) {
                                                GOLb.Items.RemoveAt(index);
                                                rs.Sv.SetValueBool(true);
                                            } else rs.Sv.SetValueBool(false);
                                            return;
                                        }
                                    default: {
                                            mystack.ThrowException(myToken, StackErrors.ErrNotAllowed, this.Name + "() [" + prop + "] requires 3 params");
                                            break;
                                        }
                                }
                                break;
                            }
                        case "selectedindex": {
                                ListBox GOLb = (ListBox)GOb.MyObj;
                                switch (Params.Count) {
                                    case 2:
                                    case 3: {
                                            // Reading yields -1 when nothing is selected. Setting
                                            // an index the ListBox rejects throws, and the catch
                                            // turns that into a -1 result instead of a script
                                            // error.
                                            try {
                                                if (Params.Count == 3) {
                                                    GOLb.SelectedIndex = (int)Params[2].GetSv(paramStack);
                                                    rs.Sv.SetValueBool(true);
                                                } else {
                                                    rs.Sv.SetValueInt64((long)GOLb.SelectedIndex);
                                                }
                                            } catch { rs.Sv.SetValueInt64(-1); }
                                            return;
                                        }
                                    default: {
                                            mystack.ThrowException(myToken, StackErrors.ErrNotAllowed, this.Name + "() [" + prop + "] requires 2 or 3 params");
                                            break;
                                        }
                                }
                                break;
                            }
                        case "selecteditem": {
                                ListBox GOLb = (ListBox)GOb.MyObj;
                                switch (Params.Count) {
                                    case 2:
                                    case 3: {
                                            try {
                                                if (Params.Count == 3) {
                                                    // Setting assigns the string as the selected item.
                                                    // Reading converts whatever object is selected
                                                    // through DotNet.ObjectToSv; any exception in either
                                                    // direction leaves -1 in rs.Sv.
                                                    GOLb.SelectedItem = (string)Params[2].GetSv(paramStack);
                                                    rs.Sv.SetValueBool(true);
                                                } else {
                                                    DotNet.ObjectToSv(rs.Sv, GOLb.SelectedItem);
                                                }
                                            } catch { rs.Sv.SetValueInt64(-1); }
                                            return;
                                        }
                                    default: {
                                            mystack.ThrowException(myToken, StackErrors.ErrNotAllowed, this.Name + "() [" + prop + "] requires 2 or 3 params");
                                            break;
                                        }
                                }
                                break;
                            }
                        case "selectedtext": {
                                ListBox GOLb = (ListBox)GOb.MyObj;
                                switch (Params.Count) {
                                    case 2: {
                                            try {
                                                // With no selection, SelectedItem is null and
                                                // calling ToString on it throws. The catch turns
                                                // that case into an empty string result.
                                                rs.Sv.SetValueString(GOLb.SelectedItem.ToString());
                                            } catch { rs.Sv.SetValueStringRef(""); }
                                            return;
                                        }
                                    default: {
                                            mystack.ThrowException(myToken, StackErrors.ErrNotAllowed, this.Name + "() [" + prop + "] requires 2 params");
                                            break;
                                        }
                                }
                                break;
                            }
                        default: {
                                mystack.ThrowException(myToken, StackErrors.ErrBadOperator, this.Name + "() could not get prop '" + prop + "'");
                                break;
                            }
                    }
                } else mystack.ThrowException(myToken, StackErrors.ErrBadOperator, this.Name + "() No GUI Object (Or GUI ListBox) found on variable");
            } else mystack.ThrowException(myToken, StackErrors.ErrNotAllowed, this.Name + "() requires at least 2 params");
        }
    }
}
