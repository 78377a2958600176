using System.Collections.Generic;

namespace Core
{
    /// <summary>
    /// Named values handed to a screen or popup, given as alternating keys and values.
    /// </summary>
    public class PropertyContainer
    {
        private readonly Dictionary<string, object> properties = new Dictionary<string, object>();

        public PropertyContainer(params object[] keysAndValues)
        {
            for (int i = 0; i + 1 < keysAndValues.Length; i += 2)
            {
                properties[(string)keysAndValues[i]] = keysAndValues[i + 1];
            }
        }

        /// <summary>
        /// The type's default when the key is absent.
        /// </summary>
        public T Get<T>(string key)
        {
            object value;
            if (properties.TryGetValue(key, out value))
            {
                return (T)value;
            }

            return default(T);
        }
    }
}
