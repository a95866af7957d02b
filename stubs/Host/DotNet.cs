// Stand-in for the Sputnik interpreter's .NET helpers (DotNet value conversions, XFuncs, ParserRegex); not the real interpreter.

using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;

namespace Sputnik
{
    public static class DotNet
    {
        // Puts a .NET value in the SV: strings, bools, chars, numbers, enums (as integers), IntPtr,
        // byte[] (as a byte string), lists and other IEnumerables (as arrays), null, anything else as an object.
        public static bool ObjectToSv(SV sv, object value)
        {
            if (value == null)
                sv.SetValueNull();
            else if (value is string)
                sv.SetValueString((string)value);
            else if (value is bool)
                sv.SetValueBool((bool)value);
            else if (value is char)
                sv.SetValueString(value.ToString());
            else if (value is Enum)
                sv.SetValueInt64(Convert.ToInt64(value, CultureInfo.InvariantCulture));
            else if (value is IntPtr)
                sv.SetValueInt64(((IntPtr)value).ToInt64());
            else if (value is ulong)
                sv.SetValueInt64(unchecked((long)(ulong)value));
            else if (value is sbyte || value is byte || value is short || value is ushort || value is int || value is uint || value is long)
                sv.SetValueInt64(Convert.ToInt64(value, CultureInfo.InvariantCulture));
            else if (value is float)
                sv.SetValueDouble(double.Parse(((float)value).ToString("R", CultureInfo.InvariantCulture), CultureInfo.InvariantCulture));
            else if (value is double || value is decimal)
                sv.SetValueDouble(Convert.ToDouble(value, CultureInfo.InvariantCulture));
            else if (value is byte[])
                sv.SetValueBytes((byte[])value);
            else if (value is IEnumerable)
            {
                AV array = new AV();
                foreach (object item in (IEnumerable)value)
                {
                    SV itemSv = new SV();
                    ObjectToSv(itemSv, item);
                    array.Push(itemSv);
                }
                sv.SetValueArray(array, false);
            }
            else
                sv.SetValueObject(value);
            return true;
        }

        // Converts the SV and sets the property; false when the value cannot be converted.
        public static bool SetPropertyFromSv(PropertyInfo prop, object target, SV sv)
        {
            bool failed = false;
            object value = SvToObject(prop.PropertyType, sv, ref failed);
            if (failed)
                return false;
            prop.SetValue(target, value, null);
            return true;
        }

        // The SV as a value of the given type; forcedDefault is set true when it could not be
        // converted and the type's default value is answered instead.
        public static object SvToObject(Type type, SV sv, ref bool forcedDefault)
        {
            if (sv.DataType() == SvType.OBJECT)
            {
                object obj = sv.GetObject().Object();
                if (obj != null && type.IsInstanceOfType(obj))
                    return obj;
            }

            if (type == typeof(object))
                return SvToNatural(sv);
            if (type == typeof(string))
                return sv.ToString(false);
            if (type == typeof(bool))
                return sv.ToBool();
            if (type == typeof(char))
                return (char)sv;

            if (IsNumber(sv))
            {
                if (type == typeof(Color))
                {
                    long rgb = sv.ToInt64();
                    return Color.FromArgb(255, (int)((rgb >> 16) & 0xFF), (int)((rgb >> 8) & 0xFF), (int)(rgb & 0xFF));
                }
                if (type.IsEnum)
                    return Enum.ToObject(type, sv.ToInt64());
                if (type == typeof(IntPtr))
                    return new IntPtr(sv.ToInt64());
                try
                {
                    if (type == typeof(float) || type == typeof(double) || type == typeof(decimal))
                        return Convert.ChangeType(sv.ToDouble(), type, CultureInfo.InvariantCulture);
                    if (type.IsPrimitive)
                        return Convert.ChangeType(sv.ToInt64(), type, CultureInfo.InvariantCulture);
                }
                catch (OverflowException)
                {
                }
            }

            if (sv.DataType() == SvType.Null && !type.IsValueType)
                return null;

            forcedDefault = true;
            return type.IsValueType ? Activator.CreateInstance(type) : null;
        }

        private static bool IsNumber(SV sv)
        {
            switch (sv.DataType())
            {
                case SvType.BOOL:
                case SvType.INT64:
                case SvType.DOUBLE:
                    return true;
                case SvType.STRING:
                    {
                        double d;
                        return double.TryParse(sv.ToString(false).Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out d);
                    }
                default:
                    return false;
            }
        }

        private static object SvToNatural(SV sv)
        {
            switch (sv.DataType())
            {
                case SvType.BOOL:
                    return sv.ToBool();
                case SvType.INT64:
                    return sv.ToInt64();
                case SvType.DOUBLE:
                    return sv.ToDouble();
                case SvType.STRING:
                    return sv.ToString(false);
                case SvType.BYTESTR:
                    return sv.ToByteString(false).Data;
                case SvType.OBJECT:
                    return sv.GetObject().Object();
                case SvType.ARRAY:
                    {
                        List<object> items = new List<object>();
                        foreach (KeyValuePair<string, SV> item in sv.GetArray().GetHash())
                            items.Add(SvToNatural(item.Value));
                        return items.ToArray();
                    }
                default:
                    return null;
            }
        }
    }

    public static class XFuncs
    {
        // The stream stays open: an Image read from a stream needs it for its lifetime.
        public static Image ByteArrayToImage(byte[] bytes)
        {
            return Image.FromStream(new MemoryStream(bytes));
        }
    }

    public static class ParserRegex
    {
        public static GroupCollection MatchGroupRet(string input, string pattern)
        {
            return Regex.Match(input, pattern).Groups;
        }

        public static GroupCollection MatchGroupRetI(string input, string pattern)
        {
            return Regex.Match(input, pattern, RegexOptions.IgnoreCase).Groups;
        }
    }
}
