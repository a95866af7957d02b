// Stand-in for the Sputnik interpreter's OV (object value held by an SV); not the real interpreter.

namespace Sputnik
{
    public class OV
    {
        private readonly object _obj;

        public OV(object obj)
        {
            _obj = obj;
        }

        public object Object()
        {
            return _obj;
        }

        // True when there is no object left, or the object says it was disposed.
        public bool IsDisposed
        {
            get
            {
                ISputnikDisposable spkObj = _obj as ISputnikDisposable;
                return _obj == null || (spkObj != null && spkObj.IsDisposed);
            }
        }
    }
}
