/*
 * Shows polls from the poll library and keeps the game's input blocked while a poll request is in
 * flight. A quest id can queue the global poll: TryQueueGlobalPoll sets the flag, and
 * ShowGlobalPolls clears it and pushes a confirmation popup. Confirming that popup requests the
 * configured poll ids. PollManager is the library's delegate, so its callbacks drive the rest:
 * when polls are ready it shows them, and when no poll is available or one is dismissed,
 * PollComplete releases the blocker and runs every pending completion callback once. A single
 * instance is created lazily through Instance.
 */
using Core;
using gs;
using kayac;
using Kitty.UI;
using Kitty.UI.Popup;
using Kitty.Managers;
using Kitty.Utils;
using System;
using System.Collections;
using System.Collections.Generic;
using gs.log;

namespace Kitty.Poll
{
    public class PollManager : PolljoyDelegate
    {
        private static PollManager instance;

        private static Logger logger = LoggerFactory.GetLogger<PollManager>();

        /// <summary>
        /// Gathers the callbacks of every accepted ShowPolls call. PollComplete invokes them
        /// together and then clears them.
        /// </summary>
        private event System.Action completeEvent;

        public bool PollQueued { get; private set; }

        /// <summary>
        /// Does nothing while a poll is already queued, or when no app id is configured. Otherwise
        /// the flag is true only when questId equals the configured trigger quest, so a later
        /// non-matching quest clears an earlier false result, but it cannot clear a true one.
        /// </summary>
        public void TryQueueGlobalPoll(string questId)
        {
            if (PollQueued)
            {
                return;
            }

            if (GlobalsManager.Opt<string>("polljoy-app-id") != null)
            {
                PollQueued = questId == GlobalsManager.Opt<string>("polljoy-quest-trigger");
            }
        }
        
        public void ShowGlobalPolls()
        {
            PollQueued = false;

            PopupManager.Queue.Push("generic", OnShowPollConfirm, null,
                new PropertyContainer(
                    "numButtons", 1,
                    "titleText", LocalizationUtils.Get("polljoy-header"),
                    "bodyText", LocalizationUtils.Get("polljoy-body"),
                    "button1Text", LocalizationUtils.Get("polljoy-cta")));
        }

        private void OnShowPollConfirm(BasePopup popup)
        {
            // The blocker is released in PollComplete, or at once if there are no poll ids or the
            // poll request fails.
            InputBlockerPanel.Enable();

            string pollIds = GlobalsManager.Opt<string>("polljoy-poll-ids", string.Empty);
            ShowPolls(pollIds, null);
        }

        /// <summary>
        /// An empty id list releases the input blocker and returns at once without calling the
        /// callback.
        /// </summary>
        public void ShowPolls(string pollIds, System.Action completeCallback)
        {
            if (string.IsNullOrEmpty(pollIds))
            {
                InputBlockerPanel.Disable();
                return;
            }

            // A false return from the request releases the blocker and runs the callback at once.
            // A true return defers the callback until the library reports that the poll is
            // unavailable or has been dismissed.
            if (!Polljoy.getPoll(PolljoyCore.AppVersion, 0, PolljoyCore.getCurrentSession(),
                PolljoyCore.getTimeSinceInstall(), PJUserType.PJNonPayUser, pollIds, this))
            {
                logger.Warn("Unable to show poll. Session start most likely failed.");
                InputBlockerPanel.Disable();

                if (completeCallback != null)
                {
                    completeCallback();
                }
            }
            else
            {
                if (completeCallback != null)
                {
                    completeEvent += completeCallback;
                }
            }
        }

        /// <summary>
        /// Joins the ids with commas, so ("a", "b") becomes "a,b". Passing no ids gives an empty
        /// string, which takes the early return in the other overload.
        /// </summary>
        public void ShowPolls(System.Action completeCallback, params string[] pollIds)
        {
            ShowPolls(string.Join(",", pollIds), completeCallback);
        }

        void PollComplete()
        {
            InputBlockerPanel.Disable();

            if (completeEvent != null)
            {
                completeEvent();
                // Cleared after invoking, so each callback runs for only one completion.
                completeEvent = null;
            }
        }

        public static PollManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new PollManager();
                }

                return instance;
            }
        }

        public void PJPollNotAvailable(PJResponseStatus status)
        {
            logger.Info("Failed to get poll with status {0}", status);

            PollComplete();
        }

        /// <summary>
        /// Displays the polls as soon as the library reports them ready. Completion then arrives
        /// through PJPollDidDismiss.
        /// </summary>
        public void PJPollIsReady(List<PJPoll> polls)
        {
            Polljoy.showPoll();
        }

        public void PJPollWillShow(PJPoll poll)
        {

        }

        public void PJPollDidShow(PJPoll poll)
        {
        }

        public void PJPollWillDismiss(PJPoll poll)
        {

        }

        public void PJPollDidDismiss(PJPoll poll)
        {
            PollComplete();
        }

        public void PJPollDidResponded(PJPoll poll)
        {
        }

        public void PJPollDidSkipped(PJPoll poll)
        {
        }

        /// <summary>
        /// Returns false for every request, whatever value is passed in.
        /// </summary>
        public bool PJShowCustomBackground(bool show)
        {
            return false;
        }
    }
}
