/*
 * Implements the script function "guicombobox", which reads or changes a Windows Forms ComboBox
 * held inside a script GUI object. Call first requires at least the target variable and an action
 * name. It checks that the variable wraps a ComboBox GUI object, lowercases the action name and
 * dispatches on it in one switch. Each case checks its own exact parameter count, casts
 * gui_obj.MyObj to ComboBox and writes its answer into rs.Sv: an array for item lists, a bool for
 * success, or a number or string for getters. Bad input is reported through mystack.ThrowException
 * followed by an immediate return, while several getter/setter cases catch library exceptions and
 * return -1 or false instead.
 */
using System;
using System.Collections.Generic;
using bsn.GoldParser.Parser;
using System.Windows.Forms;
using System.Linq;

namespace Sputnik
{
    #region GUIComboBox
    /// <summary>
    /// guicombobox stub
    /// </summary>
    public class cfGUIComboBox : COREFunction
    {
        /// <summary>
        /// GUI combobox function
        /// </summary>
        public override string Name { get { return "guicombobox"; } }
        /// <summary>
        /// call the function
        /// </summary>
        /// <param name="rs">return struct</param>
        /// <param name="Params">paramaters</param>
        /// <param name="paramStack">Stack used for the paramaters</param>
        /// <param name="mystack">My stack</param>
        /// <param name="myToken">My token</param>
        public override void Call(ReturnStruct rs, List<Computable> Params, STACK paramStack, STACK mystack, IToken myToken)
        {
            // Every action needs at least two params, the combobox variable and the action name,
            // so anything shorter is rejected before either is read.
            if (Params.Count < 2)
            { mystack.ThrowException(myToken, StackErrors.ErrWrongNumOfParams, Name + "() requires at least 2 params"); return; }

            SV var = Params[0].GetSv(paramStack);
            OV ob = var.GetObject();
            // The || chain stops at the first failing test, so the GUI object type is only checked
            // once the value is known to be an object holding a GUI object.
            if ((var.DataType() != SvType.OBJECT) || (!ob.IsGuiObject()) || (ob.GetGuiObject().Type() != GuiObjectType.ComboBox))
            { mystack.ThrowException(myToken, StackErrors.ErrNullPointer, Name + "() No GUI Object (Or GUI ComboBox) found on variable"); return; }
            //grab the object
            GuiObject gui_obj = ob.GetGuiObject();

            //grab the param
            string attrib = ((string)Params[1].GetSv(paramStack)).ToLower();

            // The name was lowercased above, so "GetItems" and "getitems" reach the same case.
            switch (attrib)
            {
                // Takes no extra argument and returns the current items as a script array of
                // strings, in the ComboBox's own order.
                case "getitems"://0 returns an array of items
                    #region Code
                    if (Params.Count != 2)
                    { mystack.ThrowException(myToken, StackErrors.ErrWrongNumOfParams, Name + "() [" + attrib + "] requires 2 params"); return; }
                    {
                        ComboBox tb2 = (ComboBox)gui_obj.MyObj;
                        // The return value is turned into an array and emptied before filling, so
                        // the result holds only this call's items.
                        rs.Sv.SetValueArray();
                        AV arr = rs.Sv.GetArray();
                        arr.Clear(false);
                        foreach (object o in tb2.Items)
                        {
                            // Each item is converted with ToString, so non-string items come back
                            // as their text form.
                            arr.Push(new SV(o.ToString()));
                        }
                        return;
                    }
                #endregion
                // Replaces the whole item list with the values of an array passed as the third
                // param.
                case "setitems"://1 sets items (array)
                    #region Code
                    if (Params.Count != 3)
                    { mystack.ThrowException(myToken, StackErrors.ErrWrongNumOfParams, Name + "() [" + attrib + "] requires 3 params"); return; }
                    // The result is set to true up front; the later paths in this case only
                    // return, so true is what the script sees on success.
                    rs.Sv.SetValueBool(true);
                    {
                        ComboBox tb2 = (ComboBox)gui_obj.MyObj;
                        SV subvar = Params[2].GetSv(paramStack);
                        if (subvar.DataType() != SvType.ARRAY)
                        { mystack.ThrowException(myToken, StackErrors.ErrBadCast, Name + "() [" + attrib + "] requires an array"); return; }
                        // Clearing happens only after the array type check has passed, so a
                        // non-array argument leaves the old items in place.
                        tb2.Items.Clear();
                        AV arr = subvar.GetArray();

                        // Walks the array's stored entries and skips disposed values, so only live
                        // values become items, each cast to a string.
                        foreach (KeyValuePair<string, SV> o in arr.GetHash())
                        {
                            if (!o.Value.IsDisposed())
                            {
                                tb2.Items.Add((string)o.Value);
                            }
                        }
                        return;
                    }
                #endregion
                // Appends one value, cast to a string, at the end of the list; the result is
                // always true once the param count is right.
                case "additem"://2 adds an 1 item
                    #region Code
                    if (Params.Count != 3)
                    { mystack.ThrowException(myToken, StackErrors.ErrWrongNumOfParams, Name + "() [" + attrib + "] requires 3 params"); return; }
                    rs.Sv.SetValueBool(true);
                    {
                        ComboBox tb2 = (ComboBox)gui_obj.MyObj;
                        tb2.Items.Add((string)Params[2].GetSv(paramStack));
                        return;
                    }
                #endregion
                // Works like setitems but keeps the existing items and appends the array's live
                // values after them.
                case "additems"://3 adds items (array)
                    #region Code
                    if (Params.Count != 3)
                    { mystack.ThrowException(myToken, StackErrors.ErrWrongNumOfParams, Name + "() [" + attrib + "] requires 3 params"); return; }
                    rs.Sv.SetValueBool(true);
                    {
                        ComboBox tb2 = (ComboBox)gui_obj.MyObj;
                        SV subvar = Params[2].GetSv(paramStack);
                        if (subvar.DataType() != SvType.ARRAY)
                        { mystack.ThrowException(myToken, StackErrors.ErrBadCast, Name + "() [" + attrib + "] requires an array"); return; }
                        AV arr = subvar.GetArray();

                        foreach (KeyValuePair<string, SV> o in arr.GetHash())
                        {
                            if (!o.Value.IsDisposed())
                            {
                                tb2.Items.Add((string)o.Value);
                            }
                        }
                        return;
                    }
                #endregion
                // Params are the target, the action, the text and then the index, so the index is
                // the fourth param, not the third.
                case "insertitem"://4 inserts an item
                    #region Code
                    if (Params.Count != 4)
                    { mystack.ThrowException(myToken, StackErrors.ErrWrongNumOfParams, Name + "() [" + attrib + "] requires 4 params"); return; }

                    {
                        ComboBox tb2 = (ComboBox)gui_obj.MyObj;
                        int index = (int)Params[3].GetSv(paramStack);
                        // An index equal to Items.Count is allowed and appends; with 3 items,
                        // index 3 adds at the end, while index 4 or -1 returns false and changes
                        // nothing.
                        if ((index >= 0) && (index <= tb2.Items.Count))
                        {
                            tb2.Items.Insert(index, (string)Params[2].GetSv(paramStack));
                            rs.Sv.SetValueBool(true);
                            return;
                        }
                        rs.Sv.SetValueBool(false);
                        return;
                    }
                #endregion
                // Inserts every live value of an array at a starting index, keeping the array's
                // order.
                case "insertitems"://5 inserts items (array)
                    #region Code
                    if (Params.Count != 4)
                    { mystack.ThrowException(myToken, StackErrors.ErrWrongNumOfParams, Name + "() [" + attrib + "] requires 4 params"); return; }

                    {
                        ComboBox tb2 = (ComboBox)gui_obj.MyObj;
                        SV subvar = Params[2].GetSv(paramStack);
                        if (subvar.DataType() != SvType.ARRAY)
                        { mystack.ThrowException(myToken, StackErrors.ErrBadCast, Name + "() [" + attrib + "] requires an array"); return; }
                        AV arr = subvar.GetArray();

                        int index = (int)Params[3].GetSv(paramStack);
                        // Same range rule as insertitem: 0 to Items.Count inclusive. The array
                        // type is checked before the index, so a non-array raises an error even
                        // when the index is bad.
                        if ((index >= 0) && (index <= tb2.Items.Count))
                        {
                            foreach (KeyValuePair<string, SV> o in arr.GetHash())
                            {
                                if (!o.Value.IsDisposed())
                                {
                                    tb2.Items.Insert(index, (string)o.Value);
                                    // Moving the index after each insert keeps the values in array
                                    // order: inserting ["a","b"] at 1 into [x,y] gives [x,a,b,y].
                                    ++index;
                                }
                            }
                            rs.Sv.SetValueBool(true);
                            return;
                        }
                        rs.Sv.SetValueBool(false);
                        return;
                    }
                #endregion
                // Items.Remove drops the first item equal to the given string. If nothing matches,
                // the list is unchanged and the result is still true.
                case "delitem"://6 removes item
                    #region Code
                    if (Params.Count != 3)
                    { mystack.ThrowException(myToken, StackErrors.ErrWrongNumOfParams, Name + "() [" + attrib + "] requires 3 params"); return; }
                    rs.Sv.SetValueBool(true);
                    {
                        ComboBox tb2 = (ComboBox)gui_obj.MyObj;
                        tb2.Items.Remove((string)Params[2].GetSv(paramStack));
                        return;
                    }
                #endregion
                // Removes by position; unlike insert, the index must be strictly below Items.Count
                // because it must name an existing item.
                case "delitemat"://7 removes item at
                    #region Code
                    if (Params.Count != 3)
                    { mystack.ThrowException(myToken, StackErrors.ErrWrongNumOfParams, Name + "() [" + attrib + "] requires 3 params"); return; }
                    rs.Sv.SetValueBool(true);
                    {
                        ComboBox tb2 = (ComboBox)gui_obj.MyObj;
                        int index = (int)Params[2].GetSv(paramStack);
                        // With 3 items, indexes 0 to 2 are removed and the result is true; 3 or -1
                        // leaves the list alone and the result is false.
                        if ((index >= 0) && (index < tb2.Items.Count))
                        {
                            tb2.Items.RemoveAt(index);
                            rs.Sv.SetValueBool(true);
                            return;
                        }
                        rs.Sv.SetValueBool(false);
                        return;
                    }
                #endregion
                // With two params this reads the selection, with three it sets it; reading returns
                // -1 when nothing is selected.
                case "selectedindex"://8 gets/sets selected index
                    #region Code
                    if ((Params.Count != 3) && (Params.Count != 2))
                    { mystack.ThrowException(myToken, StackErrors.ErrWrongNumOfParams, Name + "() [" + attrib + "] requires 2 or 3 params"); return; }
                    {
                        ComboBox tb2 = (ComboBox)gui_obj.MyObj;
                        // Setting an index outside the item range throws in Windows Forms; the
                        // catch turns that into -1 rather than false.
                        try
                        {
                            if (Params.Count == 3)
                            {
                                tb2.SelectedIndex = (int)Params[2].GetSv(paramStack);
                                rs.Sv.SetValueBool(true);
                            }
                            else
                                rs.Sv.SetValueInt64((Int64)tb2.SelectedIndex);
                        }
                        catch { rs.Sv.SetValueInt64(-1); }
                    }
                    return;
                #endregion
                // Reads or sets the selected item; a set matches the given string against the
                // items, and a read converts the selected object through DotNet.ObjectToSv.
                case "selecteditem"://9 gets/sets selected item
                    #region Code
                    if ((Params.Count != 3) && (Params.Count != 2))
                    { mystack.ThrowException(myToken, StackErrors.ErrWrongNumOfParams, Name + "() [" + attrib + "] requires 2 or 3 params"); return; }
                    {
                        ComboBox tb2 = (ComboBox)gui_obj.MyObj;
                        try
                        {
                            if (Params.Count == 3)
                            {
                                tb2.SelectedItem = (string)Params[2].GetSv(paramStack);
                                rs.Sv.SetValueBool(true);
                            }
                            else
                                DotNet.ObjectToSv(rs.Sv, tb2.SelectedItem);
                        }
                        catch { rs.Sv.SetValueInt64(-1); }
                    }
                    return;
                #endregion
                // Read-only: returns the highlighted text in the editable part of the box, or an
                // empty string if reading it throws.
                case "selectedtext"://10 gets selected text
                    #region Code
                    if (Params.Count != 2)
                    { mystack.ThrowException(myToken, StackErrors.ErrWrongNumOfParams, Name + "() [" + attrib + "] requires 2 params"); return; }
                    {
                        ComboBox tb2 = (ComboBox)gui_obj.MyObj;
                        try { rs.Sv.SetValueString(tb2.SelectedText); }
                        catch { rs.Sv.SetValueStringRef(""); }
                    }
                    return;
                #endregion
                // Gets or sets the number of highlighted characters in the edit part; a rejected
                // value is caught and reported as false.
                case "selectionlength":
                    #region Code
                    if ((Params.Count != 3) && (Params.Count != 2))
                    { mystack.ThrowException(myToken, StackErrors.ErrWrongNumOfParams, Name + "() [" + attrib + "] requires 2 or 3 params"); return; }
                    {
                        ComboBox tb2 = (ComboBox)gui_obj.MyObj;
                        try
                        {
                            if (Params.Count == 3)
                            {
                                tb2.SelectionLength = (int)Params[2].GetSv(paramStack);
                                rs.Sv.SetValueBool(true);
                            }
                            else
                                rs.Sv.SetValueInt64((Int64)tb2.SelectionLength);
                        }
                        catch { rs.Sv.SetValueBool(false); }
                    }
                    return;
                #endregion
                // Gets or sets where the text highlight begins; negative values throw in Windows
                // Forms and come back as false.
                case "selectionstart":
                    #region Code
                    if ((Params.Count != 3) && (Params.Count != 2))
                    { mystack.ThrowException(myToken, StackErrors.ErrWrongNumOfParams, Name + "() [" + attrib + "] requires 2 or 3 params"); return; }
                    {
                        ComboBox tb2 = (ComboBox)gui_obj.MyObj;
                        try
                        {
                            if (Params.Count == 3)
                            {
                                tb2.SelectionStart = (int)Params[2].GetSv(paramStack);
                                rs.Sv.SetValueBool(true);
                            }
                            else
                                rs.Sv.SetValueInt64((Int64)tb2.SelectionStart);
                        }
                        catch { rs.Sv.SetValueBool(false); }
                    }
                    return;
                #endregion
                // Gets or sets the pixel height of the open list; Windows Forms rejects values
                // below 1 with an exception, which is caught and reported as false.
                case "dropdownheight":
                    #region Code
                    if ((Params.Count != 3) && (Params.Count != 2))
                    { mystack.ThrowException(myToken, StackErrors.ErrWrongNumOfParams, Name + "() [" + attrib + "] requires 2 or 3 params"); return; }
                    {
                        ComboBox tb2 = (ComboBox)gui_obj.MyObj;
                        try
                        {
                            if (Params.Count == 3)
                            {
                                tb2.DropDownHeight = (int)Params[2].GetSv(paramStack);
                                rs.Sv.SetValueBool(true);
                            }
                            else
                                rs.Sv.SetValueInt64((Int64)tb2.DropDownHeight);
                        }
                        catch { rs.Sv.SetValueBool(false); }
                    }
                    return;
                #endregion
                // Gets or sets the pixel width of the open list; as with the height, values below
                // 1 are rejected and reported as false.
                case "dropdownwidth":
                    #region Code
                    if ((Params.Count != 3) && (Params.Count != 2))
                    { mystack.ThrowException(myToken, StackErrors.ErrWrongNumOfParams, Name + "() [" + attrib + "] requires 2 or 3 params"); return; }
                    {
                        ComboBox tb2 = (ComboBox)gui_obj.MyObj;
                        try
                        {
                            if (Params.Count == 3)
                            {
                                tb2.DropDownWidth = (int)Params[2].GetSv(paramStack);
                                rs.Sv.SetValueBool(true);
                            }
                            else
                                rs.Sv.SetValueInt64((Int64)tb2.DropDownWidth);
                        }
                        catch { rs.Sv.SetValueBool(false); }
                    }
                    return;
                #endregion
                // Gets or sets whether the list is currently open; a set needs a value castable to
                // bool.
                case "droppeddown":
                    #region Code
                    if ((Params.Count != 3) && (Params.Count != 2))
                    { mystack.ThrowException(myToken, StackErrors.ErrWrongNumOfParams, Name + "() [" + attrib + "] requires 2 or 3 params"); return; }
                    {
                        ComboBox tb2 = (ComboBox)gui_obj.MyObj;
                        try
                        {
                            if (Params.Count == 3)
                            {
                                tb2.DroppedDown =(bool)Params[2].GetSv(paramStack);
                                rs.Sv.SetValueBool(true);
                            }
                            else
                                rs.Sv.SetValueBool( tb2.DroppedDown);
                        }
                        catch { rs.Sv.SetValueBool(false); }
                    }
                    return;
                #endregion
                // With two params this returns the current style's enum name, such as
                // "DropDownList"; with three it sets the style from a case-insensitive name.
                case "dropdownstyle":
                    #region Code
                    if ((Params.Count != 3) && (Params.Count != 2))
                    { mystack.ThrowException(myToken, StackErrors.ErrWrongNumOfParams, Name + "() [" + attrib + "] requires 2 or 3 params"); return; }
                    {
                        ComboBox tb2 = (ComboBox)gui_obj.MyObj;
                        if (Params.Count == 2)
                            rs.Sv.SetValueString(tb2.DropDownStyle.ToString());
                        else
                        {
                            string res = Params[2].GetSv(paramStack).ToString(false).ToLower();
                            // The result starts as false and becomes true only in a matching case;
                            // every set path returns inside the inner switch.
                            rs.Sv.SetValueBool(false);
                            switch (res)
                            {
                                case "dropdown":
                                    tb2.DropDownStyle = ComboBoxStyle.DropDown;
                                    rs.Sv.SetValueBool(true);
                                    return;
                                case "dropdownlist":
                                    tb2.DropDownStyle = ComboBoxStyle.DropDownList;
                                    rs.Sv.SetValueBool(true);
                                    return;
                                case "simple":
                                    tb2.DropDownStyle = ComboBoxStyle.Simple;
                                    rs.Sv.SetValueBool(true);
                                    return;
                                // Any name other than "dropdown", "dropdownlist" or "simple"
                                // raises a script error that quotes the rejected name, and the
                                // style is left unchanged.
                                default:
                                    mystack.ThrowException(myToken, StackErrors.ErrWrongNumOfParams, Name + "() [" + attrib + "] style '" + res + "' is invalid"); return;
                            }
                        }
                    }
                    return;
                #endregion
                // Index -1 clears the selection without touching the item list.
                case "clearselected":
                    #region Code
                    if (Params.Count != 2)
                    { mystack.ThrowException(myToken, StackErrors.ErrWrongNumOfParams, Name + "() [" + attrib + "] requires 2 params"); return; }

                    {
                        ComboBox tb2 = (ComboBox)gui_obj.MyObj;
                        tb2.SelectedIndex = -1;
                        rs.Sv.SetValueBool(true);
                    }
                    return;
                #endregion
                // Removes every item; the selection goes with them.
                case "clear"://12 clear items
                    #region Code
                    if (Params.Count != 2)
                    { mystack.ThrowException(myToken, StackErrors.ErrWrongNumOfParams, Name + "() [" + attrib + "] requires 2 params"); return; }

                    {
                        ComboBox tb2 = (ComboBox)gui_obj.MyObj;
                        tb2.Items.Clear();
                        rs.Sv.SetValueBool(true);
                    }
                    return;
                #endregion
                // An action name no case knows raises a script error that names it.
                default:
                    mystack.ThrowException(myToken, StackErrors.ErrBadCast, Name + "() could not get prop '" + attrib + "'");
                    break;
            }
        }
        
    }
    #endregion
}
