/*
 * Implements guigetprop, which reads a named public instance property of the object wrapped by a
 * GUI object and returns it as a script value. The property is found by name through reflection,
 * and its value is converted by SetSvDataFromObject. A missing or unreadable property, an
 * unsupported value type, a non-GUI first argument or a wrong argument count each sets null and
 * raises a script exception.
 */
using bsn.GoldParser.Parser;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Sputnik
{
    public class cfGUIGetProp : COREFunction
    {
        public override string Name
        {
            get { return "guigetprop"; }
        }

        public override void Call(ReturnStruct rs, List<Computable> Params, STACK paramStack, STACK mystack, IToken myToken)
        {
            if (Params.Count != 2)
            {
                rs.Sv.SetValueNull();
                mystack.ThrowException(myToken, StackErrors.ErrWrongNumOfParams, Name + "() requires 2 params");
            }
            else
            {
                SV paramSV = Params[0].GetSv(paramStack);
                OV paramOV = paramSV.GetObject();


                if (paramSV.DataType() == SvType.OBJECT && paramOV.IsGuiObject())
                {
                    GuiObject thisObject = paramOV.GetGuiObject();
                    object thisObj = thisObject.MyObj;
                    string propertyName = (string)Params[1].GetSv(paramStack);

                    // Matched with string ==, which is case-sensitive, so "text" does not find
                    // Text.
                    var props = from p in thisObj.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                                where p.Name == propertyName
                                select p;

                    foreach (var prop in props)
                    {
                        if (prop != null)
                        {
                            if (prop.CanRead)
                            {
                                var value = prop.GetValue(thisObj);

                                if (!SetSvDataFromObject(rs.Sv, value))
                                {
                                    rs.Sv.SetValueNull();
                                    mystack.ThrowException(myToken, StackErrors.ErrGuiOperation, Name + "() prop '" + propertyName + "' type '" + value.GetType().Name + "' is not supported by Sputnik yet");
                                }
                                // Returns after the first readable match, whether or not the
                                // conversion succeeded.
                                return;
                            }
                        }
                    }

                    //not found or could not read
                    rs.Sv.SetValueNull();
                    mystack.ThrowException(myToken, StackErrors.ErrGuiOperation,  Name + "() could not get prop '" + propertyName + "'");

                }//is gui object
                else
                {
                    rs.Sv.SetValueNull();
                    mystack.ThrowException(myToken, StackErrors.ErrGuiOperation, Name + "() No GUI Object found on variable");
                }
            }
        }

        /// <summary>
        /// Converts a .NET value into script form. Color becomes an RGB integer, Point and Size
        /// become two-element arrays, and Font becomes a new GuiObject of type Font. CheckState,
        /// AnchorStyles and Keys become their numeric values. Anything else goes to
        /// DotNet.ObjectToSv, whose result is returned, while every special type here returns true.
        /// </summary>
        public static bool SetSvDataFromObject(SV a, object value)
        {
            if (value is System.Drawing.Color) {
                int oleColor = System.Drawing.ColorTranslator.ToOle((System.Drawing.Color)value);
                // ToOle gives the colour as 0x00BBGGRR, and swapping the low and high bytes yields
                // 0x00RRGGBB. For example, pure red (255, 0, 0) is 0x0000FF from ToOle and becomes
                // 0xFF0000.
                int newColor = (((oleColor) & 0xFF) << 16) | ((oleColor) & 0xFF00) | (((oleColor) >> 16) & 0xFF);
                a.SetValueInt64(newColor);
            } else if (value is System.Drawing.Point) {
                a.SetValueArray();
                AV array1 = a.GetArray();
                // Order is X then Y, so a point at (10, 20) becomes [10, 20].
                array1.Push(new SV((long)((System.Drawing.Point)value).X));
                array1.Push(new SV((long)((System.Drawing.Point)value).Y));
            } else if (value is System.Drawing.Size) {
                a.SetValueArray();
                AV array2 = a.GetArray();
                array2.Push(new SV((long)((System.Drawing.Size)value).Width));
                array2.Push(new SV((long)((System.Drawing.Size)value).Height));
            } else if (value is System.Drawing.Font) {
                a.SetValueObject(new GuiObject(GuiObjectType.Font, value));
            } else if (value is System.Windows.Forms.CheckState) {
                // These enums are cast to long, so AnchorStyles.Top | AnchorStyles.Left comes back
                // as the combined flag value of the two.
                a.SetValueInt64((long)(System.Windows.Forms.CheckState)value);
            } else if (value is System.Windows.Forms.AnchorStyles) {
                a.SetValueInt64((long)(System.Windows.Forms.AnchorStyles)value);
            } else if (value is System.Windows.Forms.Keys) {
                a.SetValueInt64((long)(System.Windows.Forms.Keys)value);
            } else {
                return DotNet.ObjectToSv(a,value);
            }

            return true;
        }
   }
}
