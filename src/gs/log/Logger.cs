using UnityEngine;

namespace gs.log
{
    public class Logger
    {
        private readonly string typeName;

        public Logger(string typeName)
        {
            this.typeName = typeName;
        }

        /// <summary>
        /// A message with no args is written as it is, so braces in it need no escaping.
        /// </summary>
        public void Error(string format, params object[] args)
        {
            Debug.LogError(typeName + ": " + (args.Length == 0 ? format : string.Format(format, args)));
        }
    }
}
