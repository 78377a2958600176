/*
 * View holder for the social hub panel. It swaps between social, clan and clan-info content
 * controllers and owns the shared lists, side tabs, notification badges, Facebook connect widget
 * and clan contents that those controllers drive. CreateSocialHub instantiates the hub inactive
 * and runs Init, which builds the tabs and clan contents. Show activates it, installs a
 * controller, registers its UI panels, back-button handler and notification listeners. Hide undoes
 * these steps and runs the onHide callback. While the hub is active, Update forwards each frame to
 * the current controller, and content controllers reach back through the public list and
 * visibility helpers.
 */
using Core;
using Core.AssetManager;
using Core.AsyncTasks;
using gs;
using gs.clan;
using Kitty.Analytics;
using Kitty.Managers;
using Kitty.Social.Clans;
using Kitty.Social.Contacts;
using Kitty.Social.Facebook;
using Kitty.UI.State;
using Kitty.Utils;
using UnityEngine;

namespace Kitty.Social
{
    public class SocialHubVH : MonoBehaviour, ISocialNotificationListener
    {
        /// <summary>
        /// Asset id that CreateSocialHub instantiates.
        /// </summary>
        public const string ASSET_ID = "SocialHubContainer";

        /// <summary>
        /// State names passed to the badge state controllers. OnNotificationUpdate picks one by
        /// whether a count is above zero.
        /// </summary>
        private const string ACTIVE = "Active";
        private const string INACTIVE = "Inactive";

        /// <summary>
        /// Builds the tab layout for each hub state. ChangeContentController asks it for the tab
        /// container of the new state.
        /// </summary>
        [SerializeField]
        [Header("Tabs")]
        private SocialHubTabCoordinator topTabCoordinator;
        [SerializeField]
        private GameObject clanSideTab;
        [SerializeField]
        private UIStateController clanBadgeSC;
        [SerializeField]
        private TMPro.TextMeshPro clanBadgeLabel;
        [SerializeField]
        private GameObject socialSideTab;
        [SerializeField]
        private UIStateController socialBadgeSC;
        [SerializeField]
        private TMPro.TextMeshPro socialBadgeLabel;

        /// <summary>
        /// The long and short lists each have a container object that is shown or hidden, a layout
        /// that positions entries, and a scroll view that is registered as its own panel in Show.
        /// </summary>
        [SerializeField]
        [Header("List")]
        private GameObject longListContainer;
        [SerializeField]
        private UILayout longList;
        [SerializeField]
        private UIScrollView longListScrollView;
        [SerializeField]
        private GameObject shortListContainer;
        [SerializeField]
        private UILayout shortList;
        [SerializeField]
        private UIScrollView shortListScrollView;

        [SerializeField]
        [Header("Misc")]
        private GameObject makeFriendsInsert;
        [SerializeField]
        private GameObject fbConnectGO;
        [SerializeField]
        private Transform clanContentTarget;

        public UILayout LongList
        {
            get { return longList; }
        }

        public UILayout ShortList
        {
            get { return shortList; }
        }

        /// <summary>
        /// Replaced on every successful ChangeContentController, so a reference held across a state
        /// change can become stale.
        /// </summary>
        public SocialHubTabContainer TabContainer
        {
            get { return tabContainer; }
        }

        public System.Action<string> OnVisit
        {
            get { return onVisit; }
        }

        public ClanContentVH ClanVH
        {
            get { return clanVH; }
        }

        public PropertyContainer Data
        {
            get { return data; }
        }

        public enum SocialHubStates
        {
            Social = 0,
            Clan,
            ClanInfo
        }

        private static gs.log.Logger logger = gs.LoggerFactory.GetLogger<SocialHubVH>();

        /// <summary>
        /// Holds at most one controller at a time. The old one is disposed before a new one is
        /// created.
        /// </summary>
        private ISocialContentController contentController;

        private SocialHubTabContainer tabContainer;

        private ClanContentVH clanVH;

        private PropertyContainer data;

        private System.Action onHide;

        private System.Action<string> onVisit;

        private ClanPromoteUI clanPromoteUI;

        /// <summary>
        /// Must run before Show or HideAllContent, which rely on the clan contents created here.
        /// The closing Hide acts only if the hub is active, and CreateSocialHub deactivates the hub
        /// first, so in that path Hide does nothing.
        /// </summary>
        public void Init()
        {
            topTabCoordinator.Init();

            clanVH = AssetManager.Instance.Instantiate<GameObject>("ClanTabContents").GetComponent<ClanContentVH>();
            clanVH.transform.SetParent(clanContentTarget, false);
            clanVH.Init();

            Hide();
        }

        /// <summary>
        /// Hides a shown hub first, so its notification listeners and panels are released; safe
        /// after Hide, and each owned object is nulled so a second call does nothing.
        /// </summary>
        public void Dispose()
        {
            Hide();
            InputManager.Instance.BackButtonPressed -= OnBackButtonPressed;
            topTabCoordinator.Dispose();

            if (contentController != null)
            {
                contentController.DisposeContent();
                contentController = null;
            }

            if (clanPromoteUI != null)
            {
                clanPromoteUI.Dispose();
                clanPromoteUI = null;
            }

            if (clanVH != null)
            {
                clanVH.Dispose();
                clanVH = null;
            }
        }

        #region Show/Hide
        /// <summary>
        /// Stores the data and callbacks for this showing. A new onHide replaces any earlier one
        /// without calling it.
        /// </summary>
        public void Show(SocialHubStates initialState, int targetTab = 0, PropertyContainer data = null, System.Action onHide = null, System.Action<string> onVisit = null)
        {
            this.data = data;
            this.onHide = onHide;
            this.onVisit = onVisit;

            this.gameObject.SetActive(true);
            ChangeContentController(initialState, targetTab);

            // The hub's own panel is registered with different flags from the two scroll-view
            // panels, which are added after it.
            PanelManager.AddPanel(GetComponent<UIPanel>(), true, true, string.Empty, false);
            PanelManager.AddPanel(shortListScrollView.GetComponent<UIPanel>(), false, false, string.Empty, false);
            PanelManager.AddPanel(longListScrollView.GetComponent<UIPanel>(), false, false, string.Empty, false);

            InputManager.Instance.BackButtonPressed += OnBackButtonPressed;

            SocialNotificationCenter.Instance.Register(SocialNotificationType.SocialHub, this, true);
            SocialNotificationCenter.Instance.Register(SocialNotificationType.ClanHub, this, true);
        }

        public void Hide()
        {
            // The activeSelf check keeps a second Hide from deregistering again or running onHide
            // twice.
            if (gameObject.activeSelf)
            {
                SocialNotificationCenter.Instance.Deregister(SocialNotificationType.SocialHub, this);
                SocialNotificationCenter.Instance.Deregister(SocialNotificationType.ClanHub, this);
                InputManager.Instance.BackButtonPressed -= OnBackButtonPressed;

                // Panels are removed in the reverse order from Show.
                PanelManager.RemovePanel(longListScrollView.GetComponent<UIPanel>());
                PanelManager.RemovePanel(shortListScrollView.GetComponent<UIPanel>());
                PanelManager.RemovePanel(GetComponent<UIPanel>());

                gameObject.SetActive(false);

                if (onHide != null)
                {
                    onHide();
                    // Cleared so the callback runs at most once per Show.
                    onHide = null;
                }
            }
        }
        #endregion

        /// <summary>
        /// Unity calls this only while the hub is active, so the controller gets per-frame updates
        /// only while shown.
        /// </summary>
        private void Update()
        {
            if (contentController != null)
            {
                contentController.Update();
            }
        }

        /// <summary>
        /// Resets both badges to inactive before letting the controller refresh its content.
        /// </summary>
        private void UpdateView()
        {
            clanBadgeSC.ChangeState(INACTIVE);
            socialBadgeSC.ChangeState(INACTIVE);

            if (contentController != null)
            {
                contentController.UpdateContent();
            }
        }

        #region Content management
        /// <summary>
        /// Requesting the clan state while the clan feature is locked returns with nothing changed:
        /// the old controller and tabs stay. Otherwise the old controller is disposed first, and
        /// the tabs are rebuilt for the new state even when the factory returns null.
        /// </summary>
        public void ChangeContentController(SocialHubStates newState, int targetTab = 0)
        {
            if (newState == SocialHubStates.Clan && !ClientClanManager.ClanFeatureUnlocked)
            {
                // In case the client is showing an out-of-sync UI, prevent
                // travel to the clan view if the feature is locked
                return;
            }

            if (contentController != null)
            {
                contentController.DisposeContent();
                contentController = null;
            }

            contentController = ContentControllerFactory(newState);

            tabContainer = topTabCoordinator.UpdateTabLayout(newState);
            tabContainer.Reset();
            // Selects targetTab in the freshly reset container, 0 by default.
            tabContainer.SelectTab(targetTab, true);

            if (contentController != null)
            {
                contentController.InitContent(this);
                contentController.UpdateContent();
            }
        }
        #endregion

        #region Helper methods
        /// <summary>
        /// Passing false to SetParent keeps the insert's local position and scale relative to the
        /// list rather than its world position.
        /// </summary>
        public void AddToList(Transform listInsert, UILayout list, bool repositionLayout)
        {
            listInsert.SetParent(list.transform, false);

            if (repositionLayout)
            {
                list.Reposition();
            }
        }

        /// <summary>
        /// Destroys the insert instead of detaching it, so it cannot be reused.
        /// </summary>
        private void RemoveFromList(Transform listInsert, UILayout list, bool repositionLayout)
        {
            Destroy(listInsert.gameObject);

            if (repositionLayout)
            {
                list.Reposition();
            }
        }

        /// <summary>
        /// Shows only the matching list's container. A layout that is neither list hides both.
        /// </summary>
        public void SetActiveList(UILayout list)
        {
            SetShortListActive(list == shortList);
            SetLongListActive(list == longList);
        }

        public void SetListsInactive()
        {
            SetShortListActive(false);
            SetLongListActive(false);
        }

        /// <summary>
        /// Any layout other than the short list is treated as the long list.
        /// </summary>
        public void RepositionList(UILayout targetList, bool resetScrollView = true)
        {
            if (targetList == shortList)
            {
                shortList.Reposition();

                if (resetScrollView)
                {
                    shortListScrollView.ResetPosition();
                }
            }
            else
            {
                longList.Reposition();

                if (resetScrollView)
                {
                    longListScrollView.ResetPosition();
                }
            }
        }

        /// <summary>
        /// Hides both lists, both side tabs, the make-friends insert, the Facebook widget and the
        /// clan contents, so a controller can start from a blank hub.
        /// </summary>
        public void HideAllContent()
        {
            SetShortListActive(false);
            SetLongListActive(false);
            SetSocialTabActive(false);
            SetClanTabActive(false);

            SetMakeFriendsActive(false);

            SetFacebookWidgetActive(false);

            ClanVH.Hide();
        }

        /// <summary>
        /// This and the setters below call SetActive only when the state actually changes.
        /// </summary>
        public void SetShortListActive(bool active)
        {
            if (shortListContainer.activeSelf != active)
            {
                shortListContainer.SetActive(active);
            }
        }

        public void SetLongListActive(bool active)
        {
            if (longListContainer.activeSelf != active)
            {
                longListContainer.SetActive(active);
            }
        }

        public void SetSocialTabActive(bool active)
        {
            if (socialSideTab.activeSelf != active)
            {
                socialSideTab.SetActive(active);
            }
        }

        public void SetClanTabActive(bool active)
        {
            if (clanSideTab.activeSelf != active)
            {
                clanSideTab.SetActive(active);
            }
        }

        public void SetMakeFriendsActive(bool active)
        {
            if (makeFriendsInsert.activeSelf != active)
            {
                makeFriendsInsert.SetActive(active);
            }
        }

        public void SetFacebookWidgetActive(bool active)
        {
            if (fbConnectGO.activeSelf != active)
            {
                fbConnectGO.SetActive(active);
            }
        }
        #endregion

        #region On Events
        public void OnCloseClicked()
        {
            Hide();
        }

        public void OnGotoSocialClicked()
        {
            ChangeContentController(SocialHubStates.Social);
        }

        public void OnGoToClansClicked()
        {
            ChangeContentController(SocialHubStates.Clan);
        }

        /// <summary>
        /// Records the connect start for analytics, then starts a login request with the login
        /// permissions. Success records the connect, and failure shows a Facebook error popup.
        /// </summary>
        public void OnFBConnectClicked()
        {
            SocialConnectUtils.TrackConnectStart("social_hub");

            FacebookLoginRequest request = new FacebookLoginRequest();
            request.Permissions = Permissions.LoginPermissions;
            request.TaskCompleted += (IAsyncTask _) => SocialConnectUtils.TrackFBConnect("social_hub");
            request.TaskError += (IAsyncTask _) => UIUtil.ShowFacebookErrorPopup("facebook-error-connect");
            request.StartTask();
        }

        /// <summary>
        /// Does nothing when Show was given no onVisit callback.
        /// </summary>
        public void OnVisitPlayerClicked(string userId)
        {
            if (onVisit != null)
            {
                onVisit(userId);
            }
        }
        #endregion

        /// <summary>
        /// The promotion UI is instantiated on first use and reused afterwards. Each call
        /// re-initialises it with the given player and clan.
        /// </summary>
        public void OpenClanPromotion(Contact player, Clan clan)
        {
            if (clanPromoteUI == null)
            {
                clanPromoteUI = AssetManager.Instance.Instantiate<GameObject>("ClanPromotionUI").GetComponent<ClanPromoteUI>();
                clanPromoteUI.transform.SetParent(clanContentTarget, false);
            }

            clanPromoteUI.Init(player, clan);
        }

        /// <summary>
        /// Returns a new controller for each call. A state outside the enum is logged and gives
        /// null, which ChangeContentController tolerates.
        /// </summary>
        private ISocialContentController ContentControllerFactory(SocialHubStates contentState)
        {
            switch (contentState)
            {
                case SocialHubStates.Social:
                    return new SocialContentController();

                case SocialHubStates.Clan:
                    return new ClanContentController();

                case SocialHubStates.ClanInfo:
                    return new ClanInfoContentController();
                default:
                    logger.Error("{0} is not a valid content state", contentState);
                    return null;
            }
        }

        #region Static Factory Methods
        public static SocialHubVH CreateSocialHub(Transform parent)
        {
            SocialHubVH socialHub = AssetManager.Instance.Instantiate<GameObject>(ASSET_ID).GetComponent<SocialHubVH>();
            // Deactivated before parenting and Init, so the hub starts hidden and the Hide inside
            // Init skips its teardown.
            socialHub.gameObject.SetActive(false);

            socialHub.transform.SetParent(parent, false);

            socialHub.Init();

            return socialHub;
        }
        #endregion

        /// <summary>
        /// The hardware back button closes the hub the same way the close button does.
        /// </summary>
        private void OnBackButtonPressed(object sender, System.EventArgs e)
        {
            OnCloseClicked();
        }

        /// <summary>
        /// SocialHub notifications update the social badge, and every other type updates the clan
        /// badge. A value of 3 sets the badge ACTIVE with label "3". A value of 0 sets it INACTIVE
        /// but still writes "0".
        /// </summary>
        public void OnNotificationUpdate(SocialNotificationType type, int value)
        {
            if (type == SocialNotificationType.SocialHub)
            {
                socialBadgeSC.ChangeState(value > 0 ? ACTIVE : INACTIVE);
                socialBadgeLabel.text = value.ToString();
            }
            else
            {
                clanBadgeSC.ChangeState(value > 0 ? ACTIVE : INACTIVE);
                clanBadgeLabel.text = value.ToString();
            }
        }
    }
}
