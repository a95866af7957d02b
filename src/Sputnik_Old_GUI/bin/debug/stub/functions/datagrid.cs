/*
 * Implements the script function "guidatagrid", which reads and edits a Windows Forms DataGridView
 * held inside a script GUI object. As with the combobox function, Call checks for at least two
 * params and a Datagrid GUI object, lowercases the action name and dispatches on it in one switch,
 * with each case checking its own param count. Cells are addressed as column then row, and values
 * pass in and out as strings. When AllowUserToAddRows shows the blank entry row, several cases
 * count only the rows before it, so row counts, setvalue, delrow and insertrow never treat that
 * placeholder as data. New columns are text box columns named from strings, and rows are added
 * from arrays whose length must equal the column count.
 */
using System;
using System.Collections.Generic;
using bsn.GoldParser.Parser;
using System.Windows.Forms;
using System.Linq;

namespace Sputnik
{
    #region GUIDataGrid
    /// <summary>
    /// guidatagrid stub
    /// </summary>
    public class cfGUIDataGrid : COREFunction
    {
        /// <summary>
        /// GUI datagrid function
        /// </summary>
        public override string Name { get { return "guidatagrid"; } }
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
            // Every action needs at least the grid variable and the action name.
            if (Params.Count < 2)
            { mystack.ThrowException(myToken, StackErrors.ErrWrongNumOfParams, Name + "() requires at least 2 params"); return; }

            SV var = Params[0].GetSv(paramStack);
            OV ob = var.GetObject();
            // The type test makes the later cast of MyObj to DataGridView match the GUI object's
            // declared kind.
            if ((var.DataType() != SvType.OBJECT) || (!ob.IsGuiObject()) || (ob.GetGuiObject().Type() != GuiObjectType.Datagrid))
            { mystack.ThrowException(myToken, StackErrors.ErrNullPointer, Name + "() No GUI Object (Or GUI DataGrid) found on variable"); return; }
            //grab the object
            GuiObject gui_obj = ob.GetGuiObject();

            //grab the param
            string attrib = ((string)Params[1].GetSv(paramStack)).ToLower();

            switch (attrib)
            {
                // Returns one two-element array per selected cell, column first and then row; a
                // cell in column 2 of row 0 becomes [2, 0].
                case "getselectedcells"://0 returns an array of selected
                    #region Code
                    if (Params.Count != 2)
                    { mystack.ThrowException(myToken, StackErrors.ErrWrongNumOfParams, Name + "() [" + attrib + "] requires 2 params"); return; }
                    {
                        var dg = (DataGridView)gui_obj.MyObj;
                        var list = dg.SelectedCells;//DataGridViewSelectedCellCollection

                        // The return value is turned into an empty array before the pairs are
                        // pushed, so it holds only this call's selection.
                        rs.Sv.SetValueArray();
                        AV arr = rs.Sv.GetArray();
                        arr.Clear(false);

                        foreach (DataGridViewCell o in list)
                        {                            
                            // Each pair is built as its own nested array value before being pushed
                            // into the outer result.
                            SV pA = new SV();
                            pA.SetValueArray();
                            AV pArr = pA.GetArray();
                            pArr.Clear(false);
                            
                            pArr.Push(new SV((long)o.ColumnIndex) );
                            pArr.Push(new SV((long)o.RowIndex));

                            arr.Push(pA);
                        }
                    }
                    return;
                #endregion
                // Returns the indexes of selected rows; Windows Forms fills SelectedRows only when
                // whole rows are selected, for example under full-row selection.
                case "getselectedrows":
                    #region Code
                    if (Params.Count != 2)
                    { mystack.ThrowException(myToken, StackErrors.ErrWrongNumOfParams, Name + "() [" + attrib + "] requires 2 params"); return; }
                    {
                        var dg = (DataGridView)gui_obj.MyObj;
                        var list = dg.SelectedRows;//DataGridViewSelectedRowCollection

                        rs.Sv.SetValueArray();
                        AV arr = rs.Sv.GetArray();
                        arr.Clear(false);

                        foreach (DataGridViewRow o in list)
                        {
                            arr.Push(new SV((long)o.Index));
                        }
                    }
                    return;
                #endregion
                // Returns the indexes of selected columns, which Windows Forms fills only when
                // whole columns are selected.
                case "getselectedcolumns":
                    #region Code
                    if (Params.Count != 2)
                    { mystack.ThrowException(myToken, StackErrors.ErrWrongNumOfParams, Name + "() [" + attrib + "] requires 2 params"); return; }
                    {
                        var dg = (DataGridView)gui_obj.MyObj;
                        var list = dg.SelectedColumns;//DataGridViewSelectedColumnCollection

                        rs.Sv.SetValueArray();
                        AV arr = rs.Sv.GetArray();
                        arr.Clear(false);

                        foreach (DataGridViewColumn o in list)
                        {
                            arr.Push(new SV((long)o.Index));
                        }
                    }
                    return;
                #endregion
                // Set-only: the third param is cast straight to DataGridViewSelectionMode, whose
                // values run from 0 (CellSelect) to 4 (ColumnHeaderSelect).
                case "selectionmode"://1
                    #region Code
                    if (Params.Count != 3)
                    { mystack.ThrowException(myToken, StackErrors.ErrWrongNumOfParams, Name + "() [" + attrib + "] requires 3 params"); return; }
                    {
                        var dg = (DataGridView)gui_obj.MyObj;
                        int mode = (int)Params[2].GetSv(paramStack);
                        // Any exception from the grid, such as an undefined mode number, is caught
                        // and reported as false.
                        try
                        {
                            dg.SelectionMode = (DataGridViewSelectionMode)mode;
                            rs.Sv.SetValueBool(true);
                        }
                        catch { rs.Sv.SetValueBool(false); }
                    }
                    return;
                #endregion
                // Reads one cell as a string; params are the column index and then the row index.
                case "getvalue"://2 get a cell as string
                    #region Code
                    if (Params.Count != 4)
                    { mystack.ThrowException(myToken, StackErrors.ErrWrongNumOfParams, Name + "() [" + attrib + "] requires 4 params"); return; }
                    {
                        var dg = (DataGridView)gui_obj.MyObj;

                       int c = (int)Params[2].GetSv(paramStack);
                       int r = (int)Params[3].GetSv(paramStack);

                       // This bound uses the full Rows.Count, so the blank entry row can still be
                       // read here, unlike in setvalue.
                       if ((c >= 0) && (r >= 0) && (r < dg.Rows.Count) && (c < dg.Columns.Count))
                        {
                           var row = dg.Rows[r];
                           var cols = row.Cells;

                           
                           // The cell value is converted to a script value and then forced to a
                           // string, so numeric cells also come back as text.
                           DotNet.ObjectToSv( rs.Sv,cols[c].Value);
                            rs.Sv.ChangeToString();
                        }
                       else
                           rs.Sv.SetValueStringRef("");

                    }
                    return;
                #endregion
                // Writes a string into one cell; params are the column, the row and the text, so
                // five in all.
                case "setvalue"://3 sets a row item
                    #region Code
                    if (Params.Count != 5)
                    { mystack.ThrowException(myToken, StackErrors.ErrWrongNumOfParams, Name + "() [" + attrib + "] requires 5 params"); return; }
                    {
                        var dg = (DataGridView)gui_obj.MyObj;

                        int c = (int)Params[2].GetSv(paramStack);
                        int r = (int)Params[3].GetSv(paramStack);

                        int max = dg.Rows.Count;
                        // When the blank entry row exists, it is the last row and is excluded:
                        // with 3 data rows and the entry row, Rows.Count is 4 and max is 3.
                        if (dg.AllowUserToAddRows && dg.NewRowIndex >= 0) max = dg.Rows.Count - 1;

                        // Using max here means row 3 in the example above returns false instead of
                        // writing into the placeholder row.
                        if ((c >= 0) && (r >= 0) && (r < max) && (c < dg.Columns.Count))
                        {
                            var row = dg.Rows[r];
                            var cols = row.Cells;
                            cols[c].Value =  (string)Params[4].GetSv(paramStack);
                            rs.Sv.SetValueBool(true);
                        }
                        else
                            rs.Sv.SetValueBool(false);
                    }
                    return;
                #endregion
                // Appends a text box column whose Name is the given string; a name already in use
                // returns false and adds nothing.
                case "addcolumn"://4 adds a column
                    #region Code
                    if (Params.Count != 3)
                    { mystack.ThrowException(myToken, StackErrors.ErrWrongNumOfParams, Name + "() [" + attrib + "] requires 3 params"); return; }
                    {
                        var dg = (DataGridView)gui_obj.MyObj;

                        string tname = (string)Params[2].GetSv(paramStack);
                        if (dg.Columns.Contains(tname))
                        { rs.Sv.SetValueBool(false); return; }

                        // The result is set to true before the add, once the duplicate check has
                        // passed.
                        rs.Sv.SetValueBool(true);
                        DataGridViewColumn newcol = new DataGridViewColumn(new DataGridViewTextBoxCell()) { Name = tname };
                        dg.Columns.Add(newcol);
                    }
                    return;
                #endregion
                // Params are the insert index and then the name, the reverse of the combobox
                // insertitem order.
                case "insertcolumn"://5 adds/inserts a column
                    #region Code
                    if (Params.Count != 4)
                    { mystack.ThrowException(myToken, StackErrors.ErrWrongNumOfParams, Name + "() [" + attrib + "] requires 4 params"); return; }
                    {
                        var dg = (DataGridView)gui_obj.MyObj;
                        int index = (int)Params[2].GetSv(paramStack);

                        string tname = (string)Params[3].GetSv(paramStack);
                        // The duplicate name check runs before the index check, so a taken name
                        // returns false whatever the index.
                        if (dg.Columns.Contains(tname))
                        { rs.Sv.SetValueBool(false); return; }

                        // An index equal to Columns.Count is allowed and appends; with 3 columns,
                        // index 3 adds at the end, while 4 returns false.
                        if ((index >= 0) && (index <= dg.Columns.Count))
                        {
                           var newcol = new DataGridViewColumn(new DataGridViewTextBoxCell()) { Name = tname };
                            dg.Columns.Insert(index, newcol);

                            rs.Sv.SetValueBool(true);
                            return;
                        }
                        rs.Sv.SetValueBool(false);
                    }
                    return;
                #endregion
                // Removes the column whose Name matches the string; an unknown name returns false.
                case "delcolumn"://6 deletes a column
                    #region Code
                    if (Params.Count != 3)
                    { mystack.ThrowException(myToken, StackErrors.ErrWrongNumOfParams, Name + "() [" + attrib + "] requires 3 params"); return; }
                    {
                        var dg = (DataGridView)gui_obj.MyObj;
                        var sv = Params[2].GetSv(paramStack);

                        if (dg.Columns.Contains((string)sv))
                        {
                            dg.Columns.Remove((string)sv);
                            rs.Sv.SetValueBool(true);
                        }
                        else
                            rs.Sv.SetValueBool(false);
                    }
                    return;
                #endregion
                // Removes by position; the index must name an existing column, from 0 to
                // Columns.Count - 1.
                case "delcolumnat"://7 deletes a column at
                    #region Code
                    if (Params.Count != 3)
                    { mystack.ThrowException(myToken, StackErrors.ErrWrongNumOfParams, Name + "() [" + attrib + "] requires 3 params"); return; }
                    {
                        var dg = (DataGridView)gui_obj.MyObj;
                        int index = (int)Params[2].GetSv(paramStack);

                        if ((index >= 0) &&  (index < dg.Columns.Count))
                        {
                            dg.Columns.RemoveAt(index);

                            rs.Sv.SetValueBool(true);
                            return;
                        }
                        rs.Sv.SetValueBool(false);
                    }
                    return;
                #endregion
                // Removes a data row by index; the range stops before the blank entry row.
                case "delrow"://8 deletes a row
                    #region Code
                    if (Params.Count != 3)
                    { mystack.ThrowException(myToken, StackErrors.ErrWrongNumOfParams, Name + "() [" + attrib + "] requires 3 params"); return; }
                    {
                        var dg = (DataGridView)gui_obj.MyObj;
                        int index = (int)Params[2].GetSv(paramStack);

                        int max = dg.Rows.Count;
                        if (dg.AllowUserToAddRows && dg.NewRowIndex >= 0) max = dg.Rows.Count - 1;
                        
                        // With 3 data rows plus the entry row, indexes 0 to 2 are removed and 3
                        // returns false, which leaves the entry row in place.
                        if ((index >= 0) && (index < max))
                        {
                            dg.Rows.RemoveAt(index);

                            rs.Sv.SetValueBool(true);
                            return;
                        }
                        rs.Sv.SetValueBool(false);
                    }
                    return;
                #endregion
                // Removes all rows but keeps the columns.
                case "clearrows"://9 clears rows
                    #region Code
                    if (Params.Count != 2)
                    { mystack.ThrowException(myToken, StackErrors.ErrWrongNumOfParams, Name + "() [" + attrib + "] requires 2 params"); return; }
                    {
                        var dg = (DataGridView)gui_obj.MyObj;
                        dg.Rows.Clear();

                        rs.Sv.SetValueBool(true);
                    }
                    return;
                #endregion
                // Removes all columns.
                case "clearcolumns"://10 clears columns
                    #region Code
                    if (Params.Count != 2)
                    { mystack.ThrowException(myToken, StackErrors.ErrWrongNumOfParams, Name + "() [" + attrib + "] requires 2 params"); return; }
                    {
                        var dg = (DataGridView)gui_obj.MyObj;
                        dg.Columns.Clear();

                        rs.Sv.SetValueBool(true);
                    }
                    return;
                #endregion
                // Rows are cleared first and then columns, leaving an empty grid.
                case "clear"://11 clears everything
                    #region Code
                    if (Params.Count != 2)
                    { mystack.ThrowException(myToken, StackErrors.ErrWrongNumOfParams, Name + "() [" + attrib + "] requires 2 params"); return; }
                    {
                        var dg = (DataGridView)gui_obj.MyObj;
                        dg.Rows.Clear();
                        dg.Columns.Clear();

                        rs.Sv.SetValueBool(true);
                    }
                    return;
                #endregion
                // Returns the Name of every column, in the collection's index order.
                case "getcolumns":
                    #region Code
                    if (Params.Count != 2)
                    { mystack.ThrowException(myToken, StackErrors.ErrWrongNumOfParams, Name + "() [" + attrib + "] requires 2 params"); return; }
                    {
                        rs.Sv.SetValueArray();
                        AV arr = rs.Sv.GetArray();
                        arr.Clear(false);

                        var dg = (DataGridView)gui_obj.MyObj;
                        foreach (DataGridViewColumn c in dg.Columns)
                        {
                            arr.Push(new SV(c.Name));
                        }
                    }
                    return;
                #endregion
                // Returns the column count.
                case "columns":
                    #region Code
                    if (Params.Count != 2)
                    { mystack.ThrowException(myToken, StackErrors.ErrWrongNumOfParams, Name + "() [" + attrib + "] requires 2 params"); return; }
                    {

                        var dg = (DataGridView)gui_obj.MyObj;
                        rs.Sv.SetValueInt64((long)dg.Columns.Count);
                    }
                    return;
                #endregion
                // Returns the number of data rows; a grid showing 2 data rows and the blank entry
                // row returns 2, not 3.
                case "rows":
                    #region Code
                    if (Params.Count != 2)
                    { mystack.ThrowException(myToken, StackErrors.ErrWrongNumOfParams, Name + "() [" + attrib + "] requires 2 params"); return; }
                    {
                        var dg = (DataGridView)gui_obj.MyObj;

                        int max = dg.Rows.Count;
                        if (dg.AllowUserToAddRows && dg.NewRowIndex >= 0) max = dg.Rows.Count - 1;

                        rs.Sv.SetValueInt64((long)max);
                    }
                    return;
                #endregion
                // Appends one row from an array of cell values, given in column order.
                case "addrow"://15 adds a row with data(array of the same length)
                    #region Code
                    if (Params.Count != 3)
                    { mystack.ThrowException(myToken, StackErrors.ErrWrongNumOfParams, Name + "() [" + attrib + "] requires 3 params"); return; }
                    {
                        SV subvar = Params[2].GetSv(paramStack);
                        
                        var dg = (DataGridView)gui_obj.MyObj;


                        //check internals
                        if (subvar.DataType() == SvType.ARRAY)
                        {
                            AV arr = subvar.GetArray();
                            //collect
                            List<string> data = new List<string>();
                            // Every entry in the array is cast to a string and kept, with no
                            // skipping of disposed values as the combobox cases do.
                            foreach (KeyValuePair<string, SV> o in arr.GetHash())
                            {
                                data.Add((string)o.Value);
                            }
                            //check
                            if (data.Count != dg.Columns.Count)
                            {
                                mystack.ThrowException(myToken, StackErrors.ErrAccessViolation, Name + "() [" + attrib + "] param is invalid it must an array of same size as the columns");
                                return;
                            }
                            //add
                            dg.Rows.Add(data.ToArray());
                            data.Clear();
                            data = null;
                        }
                        else
                        {
                            mystack.ThrowException(myToken, StackErrors.ErrAccessViolation, Name + "() [" + attrib + "] param is invalid it must an array");
                            return;
                        }
                        rs.Sv.SetValueBool(true);
                    }
                    return;
                #endregion
                // Inserts one row at an index; params are the index and then the array of cell
                // values.
                case "insertrow"://5 adds/inserts a row with data(array of the same length)
                    #region Code
                    if (Params.Count != 4)
                    { mystack.ThrowException(myToken, StackErrors.ErrWrongNumOfParams, Name + "() [" + attrib + "] requires 4 params"); return; }
                    {
                        SV subvar = Params[3].GetSv(paramStack);

                        int index = (int)Params[2].GetSv(paramStack);
                        var dg = (DataGridView)gui_obj.MyObj;

                        int max = dg.Rows.Count;
                        if (dg.AllowUserToAddRows && dg.NewRowIndex >= 0) max = dg.Rows.Count - 1;

                        // The index may equal max, which inserts just before the blank entry row;
                        // anything outside 0 to max raises a script error rather than returning
                        // false.
                        if ((index < 0) || (index > max))
                        {
                            mystack.ThrowException(myToken, StackErrors.ErrAccessViolation, Name + "() [" + index + "] insert at location is invalid");
                            return;
                        }

                        //check internals
                        if (subvar.DataType() == SvType.ARRAY)
                        {
                            AV arr = subvar.GetArray();
                            //collect
                            List<string> data = new List<string>();
                            foreach (KeyValuePair<string, SV> o in arr.GetHash())
                            {
                                data.Add((string)o.Value);
                            }
                            //check
                            if (data.Count != dg.Columns.Count)
                            {
                                mystack.ThrowException(myToken, StackErrors.ErrAccessViolation, Name + "() [" + attrib + "] param is invalid it must an array of same size as the columns");
                                return;
                            }
                            //add
                            dg.Rows.Insert(index, data.ToArray());
                            data.Clear();
                            data = null;
                        }
                        else
                        {
                            mystack.ThrowException(myToken, StackErrors.ErrAccessViolation, Name + "() [" + attrib + "] param is invalid it must an array");
                            return;
                        }
                        rs.Sv.SetValueBool(true);
                    }
                    return;
                #endregion
                // Appends columns named from an array's values, or a single column named from a
                // non-array value, and returns true.
                case "setcolumns"://6 adds/inserts columns with an array of strings
                    #region Code
                    if (Params.Count != 3)
                    { mystack.ThrowException(myToken, StackErrors.ErrWrongNumOfParams, Name + "() [" + attrib + "] requires 3 params"); return; }
                    {
                        SV subvar = Params[2].GetSv(paramStack);
                        
                        var dg = (DataGridView)gui_obj.MyObj;
                        
                        
                        //check internals
                        if (subvar.DataType() == SvType.ARRAY)
                        {
                            AV arr = subvar.GetArray();
                            // Unlike addcolumn, existing columns are kept and new names are not
                            // checked against them.
                            foreach (KeyValuePair<string, SV> o in arr.GetHash())
                            {
                                //add
                                DataGridViewColumn newcol = new DataGridViewColumn(new DataGridViewTextBoxCell()) { Name = (string)o.Value };
                                dg.Columns.Add(newcol);
                            }
                        }
                        else
                        {
                            // A non-array argument is cast to a string and becomes the name of one
                            // new column.
                            DataGridViewColumn newcol = new DataGridViewColumn(new DataGridViewTextBoxCell()) { Name = (string)subvar };
                            dg.Columns.Add(newcol);
                        }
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
