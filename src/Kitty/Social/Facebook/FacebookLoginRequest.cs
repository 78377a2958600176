using System;
using System.Collections.Generic;
using Core.AsyncTasks;
using Facebook.Unity;

namespace Kitty.Social.Facebook
{
    /// <summary>
    /// Logs the player in to Facebook; an error or a cancel ends the task with an error.
    /// </summary>
    public class FacebookLoginRequest : AsyncTask
    {
        private IEnumerable<string> permissions;

        public IEnumerable<string> Permissions
        {
            get { return permissions; }
            set { permissions = value; }
        }

        public override void StartTask()
        {
            FB.LogInWithReadPermissions(permissions, OnLogin);
        }

        private void OnLogin(ILoginResult result)
        {
            if (result.Error != null)
            {
                Error(new Exception(result.Error));
            }
            else if (result.Cancelled)
            {
                Error(new OperationCanceledException("Facebook login cancelled"));
            }
            else
            {
                Complete();
            }
        }
    }
}
