namespace Kitty.Social.Facebook
{
    public static class Permissions
    {
        /// <summary>
        /// The read permissions asked for when the player connects.
        /// </summary>
        public static readonly string[] LoginPermissions = { "public_profile", "user_friends" };
    }
}
