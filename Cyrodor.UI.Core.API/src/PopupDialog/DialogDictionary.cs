/*
 * Holds dialog entries in insertion order with a bounded count, on top of a non-generic
 * OrderedDictionary. Generic values are cast back on every read. Once the limit is reached, each
 * new entry evicts the second entry, so the first entry is kept while later ones rotate out.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

namespace Cyrodor.UI.Core.API.PopupDialog
{
    public class DialogDictionary<TKey, TValue>
    {
        /// <summary>
        /// Upper bound on entry count, clamped to at least 2 so index 1 always exists when eviction
        /// runs.
        /// </summary>
        private readonly int capacity;
        private readonly OrderedDictionary innerDictionary;

        public int Count => innerDictionary.Count;

        public DialogDictionary(int capacity)
        {
            this.capacity = capacity >= 2 ? capacity : 2;
            innerDictionary = new OrderedDictionary(capacity);
        }

        public void Add(TKey key, TValue value)
        {
            // Example: with capacity 3 holding A, B, C, adding D removes B and leaves A, C, D.
            if (innerDictionary.Count == capacity)
            {
                innerDictionary.RemoveAt(1);
            }

            innerDictionary.Add(key, value);
        }

        public void Clear()
        {
            innerDictionary.Clear();
        }

        public bool Contains(object obj)
        {
            if (obj == null)
            {
                throw new ArgumentNullException(nameof(obj));
            }

            return innerDictionary.Contains(obj);
        }

        /// <summary>
        /// Returns default(TValue) for a missing key instead of throwing; the key is removed when
        /// found.
        /// </summary>
        public TValue Extract(TKey key)
        {
            if (innerDictionary.Contains(key))
            {
                var value = innerDictionary[key];
                innerDictionary.Remove(key);
                return (TValue)value;
            }

            return default(TValue);
        }

        public DictionaryEntry ExtractEntryByIndex(int index)
        {
            // ElementAt throws ArgumentOutOfRangeException for a bad index before anything is
            // removed.
            var obj = innerDictionary
                .Cast<DictionaryEntry>()
                .ElementAt(index);
            innerDictionary.RemoveAt(index);
            return obj;
        }

        /// <summary>
        /// Keys come out in insertion order, matching ToList.
        /// </summary>
        public TKey[] GetKeysArray()
        {
            var keys = new TKey[Count];
            List<DictionaryEntry> list = ToList();

            for (var i = 0; i < Count; i++)
            {
                keys[i] = (TKey)list[i].Key;
            }

            return keys.ToArray();
        }

        public List<DictionaryEntry> ToList()
        {
            return innerDictionary.Cast<DictionaryEntry>().ToList();
        }

        public TValue this[TKey key]
        {
            get { return (TValue)innerDictionary[key]; }
            set { innerDictionary[key] = value; }
        }

        /// <summary>
        /// Positional access by insertion order, distinct from lookup by key.
        /// </summary>
        public TValue this[int index]
        {
            get { return (TValue)innerDictionary[index]; }
            set { innerDictionary[index] = value; }
        }
    }
}
