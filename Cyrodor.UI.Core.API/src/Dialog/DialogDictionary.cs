/*
 * Keeps dialogs keyed by TKey in insertion order, with a size limit. Once full, each Add evicts
 * the entry at index 1 and leaves the oldest entry at index 0 in place. Values are stored untyped
 * in an OrderedDictionary and cast back to TValue on every read. Entries can be taken out by key
 * or by position.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

namespace Cyrodor.UI.Core.API.Dialog
{
    /// <summary>
    /// Dictionary that holds a limited number of items, and removes older ones after the given <see cref="capacity" /> has been reached.
    /// </summary>
    public class DialogDictionary<TKey, TValue>
    {
        private readonly int capacity;
        private readonly OrderedDictionary innerDictionary;
        public DialogDictionary(int capacity)
        {
            // A capacity below 2 is raised to 2, because eviction always removes index 1 and that
            // slot must exist.
            this.capacity = capacity >= 2 ? capacity : 2;
            innerDictionary = new OrderedDictionary(capacity);
        }

        public int Count => innerDictionary.Count;

        public void Add(TKey key, TValue value)
        {
            // Example with capacity 3 holding A, B, C: adding D removes B, which leaves A, C, D.
            if (innerDictionary.Count == capacity)
            {
                innerDictionary.RemoveAt(1); // Don't remove item at index 0 to avoid removing an item before displaying
            }
            // A key that is already present makes OrderedDictionary.Add throw ArgumentException.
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
        /// Returns default(TValue) when the key is absent, so a missing key and a stored default
        /// value look the same to the caller.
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
            // ElementAt throws for an out-of-range index before anything is removed.
            var entry = innerDictionary.Cast<DictionaryEntry>().ElementAt(index);
            innerDictionary.RemoveAt(index);
            return entry;
        }

        public TKey[] GetKeysArray()
        {
            var keys = new TKey[Count];
            var tempList = ToList();
            for (var i = 0; i < Count; i++)
            {
                keys[i] = (TKey)tempList[i].Key;
            }
            return keys.ToArray();
        }

        public List<DictionaryEntry> ToList()
        {
            return innerDictionary.Cast<DictionaryEntry>().ToList(); ;
        }

        public TValue this[TKey key]
        {
            get
            {
                return (TValue)innerDictionary[key];
            }

            set
            {
                innerDictionary[key] = value;
            }
        }

        public TValue this[int index]
        {
            get
            {
                return (TValue)innerDictionary[index];
            }

            set
            {
                innerDictionary[index] = value;
            }
        }

    }
}
