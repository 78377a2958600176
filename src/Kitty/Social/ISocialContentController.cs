namespace Kitty.Social
{
    /// <summary>
    /// One view of the social hub; the hub holds one at a time.
    /// </summary>
    public interface ISocialContentController
    {
        void InitContent(SocialHubVH hub);

        void UpdateContent();

        void DisposeContent();

        void Update();
    }
}
