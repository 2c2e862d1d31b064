using System.Collections.Generic;
using System.Linq;

namespace MV5
{
    public static partial class ResolutionDictionary
    {
        /// <summary>
        /// Returns the key of the first entry holding value. Throws InvalidOperationException when
        /// no entry does.
        /// </summary>
        public static TKey FindKeyByValue<TKey, TValue>(Dictionary<TKey, TValue> dictionary, TValue value)
        {
            return dictionary.First(pair => EqualityComparer<TValue>.Default.Equals(pair.Value, value)).Key;
        }
    }
}
