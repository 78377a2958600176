// Stand-in for the Facebook SDK's sign-in (Facebook.Unity), a service that can't be had here: a login
// answers at once, logged in. Only a test's own call to FailNextLogin makes it answer an error.
using System.Collections.Generic;

namespace Facebook.Unity
{
    public delegate void FacebookDelegate<T>(T result);

    public interface ILoginResult
    {
        string Error { get; }

        bool Cancelled { get; }
    }

    public static class FB
    {
        private static bool loggedIn;
        private static string nextError;

        public static bool IsLoggedIn
        {
            get { return loggedIn; }
        }

        public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
        {
            LoginResult result = new LoginResult(nextError);
            nextError = null;
            loggedIn = result.Error == null;
            callback(result);
        }

        public static void LogOut()
        {
            loggedIn = false;
        }

        public static void FailNextLogin(string error)
        {
            nextError = error;
        }

        private class LoginResult : ILoginResult
        {
            private readonly string error;

            public LoginResult(string error)
            {
                this.error = error;
            }

            public string Error
            {
                get { return error; }
            }

            public bool Cancelled
            {
                get { return false; }
            }
        }
    }
}
