/*
 * Fills the promotion text by formatting the localized "clan-promote-body" string with the
 * player's name as argument 0 and the clan's name as argument 1, then shows the object.
 */
using gs.clan;
using Kitty.Social.Contacts;
using Kitty.Utils;
using TMPro;
using UnityEngine;

namespace Kitty.Social.Clans
{
    public class ClanPromoteUI : MonoBehaviour
    {
        [SerializeField]
        private TextMeshPro bodyLabel;

        public void Init(Contact player, Clan clan)
        {
            bodyLabel.text = string.Format(LocalizationUtils.Get("clan-promote-body"), player.Name, clan.Name);
            gameObject.SetActive(true);
        }

        public void Dispose()
        {
            Destroy(gameObject);
        }
    }
}
