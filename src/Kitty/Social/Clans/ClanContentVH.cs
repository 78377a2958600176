using gs.clan;
using Kitty.Utils;
using TMPro;
using UnityEngine;

namespace Kitty.Social.Clans
{
    public class ClanContentVH : MonoBehaviour
    {
        [SerializeField]
        private TextMeshPro nameLabel;

        public void Init()
        {
            Hide();
        }

        /// <summary>
        /// With no clan, the localized "clan-none" text is shown instead of a name.
        /// </summary>
        public void Show(Clan clan)
        {
            nameLabel.text = clan != null ? clan.Name : LocalizationUtils.Get("clan-none");
            gameObject.SetActive(true);
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }

        public void Dispose()
        {
            Destroy(gameObject);
        }
    }
}
