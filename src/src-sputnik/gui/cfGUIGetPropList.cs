/*
 * Implements guigetproplist, which lists the public instance properties of the object wrapped by a
 * GUI object as an array of [name, type name, can read, can write] entries. An optional second
 * argument keeps only properties whose name contains it. An optional third argument chooses by
 * value: 0 keeps values that IsObjectSputnikCompatible accepts, 1 keeps the rest, and any other
 * number keeps all. GetValueOrNull reads each value without letting getter failures escape.
 */
using bsn.GoldParser.Parser;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Sputnik
{
    public class cfGUIGetPropList : COREFunction
    {
        public override string Name
        {
            get { return "guigetproplist"; }
        }

        public override void Call(ReturnStruct rs, List<Computable> Params, STACK paramStack, STACK mystack, IToken myToken)
        {
            // The result is made an empty array before any checks, so rs holds an empty array on
            // the error paths as well.
            rs.Sv.SetValueArray();
            AV array = rs.Sv.GetArray();
            array.Clear(false);


            if (Params.Count != 1 && Params.Count != 2 && Params.Count != 3)
            {
                mystack.ThrowException(myToken, StackErrors.ErrWrongNumOfParams, Name + "() requires 1, 2 or 3 params");
            }
            else
            {
                SV paramSV = Params[0].GetSv(paramStack); 
                OV paramOV = paramSV.GetObject();



                if (paramSV.DataType() == SvType.OBJECT && paramOV.IsGuiObject())
                {
                    GuiObject thisObject = paramOV.GetGuiObject();
                    object thisObj = thisObject.MyObj;



                    PropertyInfo[] props = thisObj.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance);


                    // Defaults to 0, so without a third argument only properties whose values are
                    // convertible are listed.
                    int flags = 0;
                    if (Params.Count >= 3)
                    {
                        flags = (int)Params[2].GetSv(paramStack);
                    }

                    foreach (var prop in props)
                    {

                        if (Params.Count >= 2)
                        {
                            // The filter is evaluated again for every property. The match is
                            // case-sensitive, so "Back" finds BackColor but "back" does not, and a
                            // null or empty filter keeps every property.
                            string paramFilter = (string)Params[1].GetSv(paramStack);
                            if (paramFilter != null && paramFilter.Length > 0)
                            {
                                if (!prop.Name.Contains(paramFilter))
                                {
                                    continue;
                                }
                            }
                        }

                        switch (flags)
                        {
                            // A property that cannot be read, or that holds null, yields null
                            // here. Null is not compatible, so mode 0 drops such a property and
                            // mode 1 keeps it.
                            case 0:
                                {
                                    var value = GetValueOrNull(prop, thisObj);
                                    if (!IsObjectSputnikCompatible(value))
                                    {
                                        continue;
                                    }
                                    break;
                                }
                            case 1:
                                {
                                    var value = GetValueOrNull(prop, thisObj);
                                    if (IsObjectSputnikCompatible(value))
                                    {
                                        continue;
                                    }
                                    break;
                                }
                        }

                        SV thisSV = new SV();
                        thisSV.SetValueArray();
                        AV thisArray = thisSV.GetArray();
                        thisArray.Clear(false);
                        // For a Form's Text property, the entry is ["Text", "String", true, true].
                        thisArray.Push(new SV(prop.Name));
                        thisArray.Push(new SV(prop.PropertyType.Name));
                        thisArray.Push(new SV(prop.CanRead));
                        thisArray.Push(new SV(prop.CanWrite));
                        

                        // Entries follow reflection order, which is neither alphabetical nor
                        // guaranteed to match declaration order.
                        array.Push(thisSV);
                    }


                }//is gui object
                else
                {
                    // The result stays the empty array set at the top.
                    mystack.ThrowException(myToken, StackErrors.ErrGuiOperation, Name + "() No GUI Object found on variable");
                }
            }
        }

        // The value of a property, or null where it can't be read (write-only, indexed or a getter that throws)
        private static object GetValueOrNull(PropertyInfo prop, object obj)
        {
            if (!prop.CanRead || prop.GetIndexParameters().Length > 0)
                return null;
            try
            {
                return prop.GetValue(obj, BindingFlags.GetProperty, null, null, null);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Decides which values mode 0 keeps: IntPtr and UIntPtr, the listed WinForms enums, Color,
        /// Font, Point, Size, bool, char, string and the primitive numeric types. Arrays of the
        /// pointer, primitive and string types also count. Null and every other type, including
        /// other enums and arrays of Color, return false.
        /// </summary>
        public static bool IsObjectSputnikCompatible(object value)
        {
            if (value is IntPtr) return true;
            if (value is UIntPtr) return true;
            if (value is CheckState) return true;
            if (value is Color) return true;
            if (value is Font) return true;
            if (value is AnchorStyles) return true;
            if (value is Keys) return true;
            if (value is bool) return true;
            if (value is char) return true;
            if (value is byte) return true;
            if (value is sbyte) return true;
            if (value is short) return true;
            if (value is int) return true;
            if (value is long) return true;
            if (value is ushort) return true;
            if (value is uint) return true;
            if (value is ulong) return true;
            if (value is float) return true;
            if (value is double) return true;
            if (value is string) return true;

            if (value is IntPtr[]) return true;
            if (value is UIntPtr[]) return true;
            if (value is char[]) return true;
            if (value is bool[]) return true;
            if (value is byte[]) return true;
            if (value is sbyte[]) return true;
            if (value is short[]) return true;
            if (value is int[]) return true;
            if (value is long[]) return true;
            if (value is ushort[]) return true;
            if (value is uint[]) return true;
            if (value is ulong[]) return true;
            if (value is float[]) return true;
            if (value is double[]) return true;
            if (value is string[]) return true;


            if (value is Point) return true;
            if (value is Size) return true;

            return false;
        }
   }
}
