// Stand-in for the Sputnik interpreter's AV (script array); not the real interpreter.

using System.Collections.Generic;
using System.Globalization;

namespace Sputnik
{
    public class AV
    {
        private readonly List<SV> _items = new List<SV>();

        internal int Count
        {
            get { return _items.Count; }
        }

        public void Push(SV value)
        {
            _items.Add(value ?? new SV());
        }

        // disposeItems: also dispose the values held.
        public void Clear(bool disposeItems)
        {
            if (disposeItems)
            {
                foreach (SV item in _items)
                    item.Dispose();
            }
            _items.Clear();
        }

        public SV Get(string key)
        {
            int index;
            if (key == null || !int.TryParse(key, NumberStyles.None, CultureInfo.InvariantCulture, out index))
                return null;
            if (index.ToString(CultureInfo.InvariantCulture) != key || index >= _items.Count)
                return null;
            return _items[index];
        }

        public List<KeyValuePair<string, SV>> GetHash()
        {
            List<KeyValuePair<string, SV>> pairs = new List<KeyValuePair<string, SV>>();
            for (int i = 0; i < _items.Count; i++)
                pairs.Add(new KeyValuePair<string, SV>(i.ToString(CultureInfo.InvariantCulture), _items[i]));
            return pairs;
        }
    }
}
