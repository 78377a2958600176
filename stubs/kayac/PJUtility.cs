// Stand-in for the Polljoy SDK's PJUtility: reads values of a poll response.
namespace kayac
{
    public static class PJUtility
    {
        /// <summary>
        /// The value as a string; null stays null.
        /// </summary>
        public static string getString(object value)
        {
            if (value == null)
            {
                return null;
            }
            return value.ToString();
        }
    }
}
