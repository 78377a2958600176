/*
 * Makes a Logger that prefixes its messages with T's simple name.
 */
namespace gs
{
    public static class LoggerFactory
    {
        public static log.Logger GetLogger<T>()
        {
            return new log.Logger(typeof(T).Name);
        }
    }
}
