using UnityEngine;

namespace Core.AssetManager
{
    public class AssetManager
    {
        private static readonly AssetManager instance = new AssetManager();

        public static AssetManager Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Each call builds a new object from the asset.
        /// </summary>
        public T Instantiate<T>(string assetId) where T : Object
        {
            return Resources.Load<T>(assetId);
        }
    }
}
