// Stand-in for the Sputnik interpreter's SV (script value); not the real interpreter.

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Sputnik
{
    public class ByteString
    {
        public byte[] Data;

        public ByteString(byte[] data)
        {
            Data = data;
        }
    }

    public class SV
    {
        private SvType _type = SvType.Null;
        private object _value = null;
        private bool _disposed = false;

        public SV()
        {
        }

        public SV(long value)
        {
            SetValueInt64(value);
        }

        public SV(string value)
        {
            SetValueString(value);
        }

        public SV(bool value)
        {
            SetValueBool(value);
        }

        public SV(IntPtr value)
        {
            SetValueInt64(value.ToInt64());
        }

        public SV(OV value)
        {
            SetValueObject(value);
        }

        public SV(SV other, bool unused)
        {
            CopyFrom(other);
        }

        internal SV(double value)
        {
            SetValueDouble(value);
        }

        // Takes a value copy of another SV: arrays are copied, an object keeps the same OV.
        internal void CopyFrom(SV other)
        {
            if (other == null || other._type == SvType.Null)
            {
                SetValueNull();
                return;
            }
            if (other._type == SvType.ARRAY)
            {
                AV copy = new AV();
                foreach (KeyValuePair<string, SV> item in other.GetArray().GetHash())
                    copy.Push(new SV(item.Value, false));
                SetValueArray(copy, false);
                return;
            }
            _type = other._type;
            _value = other._value;
        }

        public SvType DataType()
        {
            return _type;
        }

        public OV GetObject()
        {
            return _value as OV;
        }

        public AV GetArray()
        {
            return _value as AV;
        }

        public void SetValueNull()
        {
            _type = SvType.Null;
            _value = null;
        }

        public void SetValueBool(bool value)
        {
            _type = SvType.BOOL;
            _value = value;
        }

        public void SetValueInt64(long value)
        {
            _type = SvType.INT64;
            _value = value;
        }

        internal void SetValueDouble(double value)
        {
            _type = SvType.DOUBLE;
            _value = value;
        }

        internal void SetValueBytes(byte[] value)
        {
            _type = SvType.BYTESTR;
            _value = value;
        }

        public void SetValueString(string value)
        {
            if (value == null)
            {
                SetValueNull();
                return;
            }
            _type = SvType.STRING;
            _value = value;
        }

        public void SetValueStringRef(string value)
        {
            SetValueString(value);
        }

        public void SetValueArray()
        {
            SetValueArray(new AV(), false);
        }

        public void SetValueArray(AV value, bool unused)
        {
            _type = SvType.ARRAY;
            _value = value ?? new AV();
        }

        public void SetValueObject(object value)
        {
            if (value == null)
            {
                SetValueNull();
                return;
            }
            _type = SvType.OBJECT;
            _value = (value as OV) ?? new OV(value);
        }

        public bool ToBool()
        {
            switch (_type)
            {
                case SvType.BOOL:
                    return (bool)_value;
                case SvType.INT64:
                    return (long)_value != 0;
                case SvType.DOUBLE:
                    return (double)_value != 0;
                case SvType.STRING:
                    {
                        string s = (string)_value;
                        return s != "" && s != "0";
                    }
                case SvType.BYTESTR:
                    return ((byte[])_value).Length > 0;
                case SvType.ARRAY:
                    return GetArray().Count > 0;
                case SvType.OBJECT:
                    return GetObject().Object() != null;
                default:
                    return false;
            }
        }

        public bool ToBool(bool unused)
        {
            return ToBool();
        }

        public long ToInt64()
        {
            switch (_type)
            {
                case SvType.BOOL:
                    return (bool)_value ? 1 : 0;
                case SvType.INT64:
                    return (long)_value;
                case SvType.DOUBLE:
                    return (long)(double)_value;
                case SvType.STRING:
                case SvType.BYTESTR:
                    {
                        string s = ToString(false).Trim();
                        long l;
                        if (long.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out l))
                            return l;
                        double d;
                        if (double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
                            return (long)d;
                        return 0;
                    }
                default:
                    return 0;
            }
        }

        public long ToInt64(bool unused)
        {
            return ToInt64();
        }

        public int ToInt32(bool unused)
        {
            return (int)ToInt64();
        }

        internal double ToDouble()
        {
            switch (_type)
            {
                case SvType.DOUBLE:
                    return (double)_value;
                case SvType.STRING:
                case SvType.BYTESTR:
                    {
                        double d;
                        if (double.TryParse(ToString(false).Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out d))
                            return d;
                        return 0;
                    }
                default:
                    return ToInt64();
            }
        }

        public float ToFloat(bool unused)
        {
            return (float)ToDouble();
        }

        public string ToString(bool unused)
        {
            switch (_type)
            {
                case SvType.BOOL:
                    return (bool)_value ? "true" : "false";
                case SvType.INT64:
                    return ((long)_value).ToString(CultureInfo.InvariantCulture);
                case SvType.DOUBLE:
                    return ((double)_value).ToString(CultureInfo.InvariantCulture);
                case SvType.STRING:
                    return (string)_value;
                case SvType.BYTESTR:
                    return Encoding.UTF8.GetString((byte[])_value);
                case SvType.ARRAY:
                    {
                        List<string> items = new List<string>();
                        foreach (KeyValuePair<string, SV> item in GetArray().GetHash())
                            items.Add(item.Value.ToString(false));
                        return "[" + string.Join(", ", items) + "]";
                    }
                case SvType.OBJECT:
                    {
                        object obj = GetObject().Object();
                        return obj == null ? "" : obj.ToString();
                    }
                default:
                    return "";
            }
        }

        public override string ToString()
        {
            return ToString(false);
        }

        public ByteString ToByteString(bool unused)
        {
            if (_type == SvType.BYTESTR)
                return new ByteString((byte[])_value);
            return new ByteString(Encoding.UTF8.GetBytes(ToString(false)));
        }

        public bool IsDisposed()
        {
            return _disposed;
        }

        public bool IsNumericOnly()
        {
            return _type == SvType.INT64 || _type == SvType.DOUBLE;
        }

        public void ChangeToString()
        {
            SetValueString(ToString(false));
        }

        public void ReInit()
        {
            SetValueNull();
        }

        // Drops the value (and an array's elements); the SV stays usable as null.
        public void DisposeWithReinit()
        {
            if (_type == SvType.ARRAY)
                GetArray().Clear(true);
            SetValueNull();
        }

        public void Dispose()
        {
            DisposeWithReinit();
            _disposed = true;
        }

        public static explicit operator int(SV sv)
        {
            return (int)sv.ToInt64();
        }

        public static explicit operator string(SV sv)
        {
            return sv.ToString(false);
        }

        public static explicit operator bool(SV sv)
        {
            return sv.ToBool();
        }

        public static explicit operator char(SV sv)
        {
            string s = sv.ToString(false);
            return s.Length > 0 ? s[0] : '\0';
        }
    }
}
