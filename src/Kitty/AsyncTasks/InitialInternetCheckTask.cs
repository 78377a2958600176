/*
 * Runs internet checks until one succeeds, then completes on the next frame. On the first failure
 * it shows a large no-internet error under uiRoot, and after each failure it retries after
 * RETRY_DELAY seconds. A success destroys any shown error first. StopTask sets the stopped flag,
 * so pending retries do nothing, and it unhooks and stops the current check.
 */
using System;
using Core;
using Core.AssetManager;
using Core.AsyncTasks;
using Kitty.Connection;
using Kitty.UI.Errors;
using UnityEngine;

namespace Kitty.AsyncTasks
{
    public class InitialInternetCheckTask : AsyncTask
    {
        /// <summary>
        /// Seconds between a failed check and the next attempt.
        /// </summary>
        private const float RETRY_DELAY = 5.0f;
        private readonly Transform uiRoot;
        private InternetCheck currentCheck;
        private ErrorHandlingUI errorUI;
        private bool stopped;

        public InitialInternetCheckTask(Transform uiRoot) : base(null)
        {
            this.uiRoot = uiRoot;
        }

        public override void StartTask()
        {
            // Cleared so that a task started again after StopTask can run checks.
            stopped = false;
            RunCheck();
        }

        public override void StopTask()
        {
            base.StopTask();
            // A retry that is still pending sees this and starts no new check.
            stopped = true;
            if (currentCheck != null)
            {
                currentCheck.TaskCompleted -= OnCheckSuccess;
                currentCheck.TaskError -= OnCheckFailure;
                currentCheck.StopTask();
            }
        }

        private void RunCheck()
        {
            if (stopped)
            {
                return;
            }

            // Each attempt gets a fresh InternetCheck, and currentCheck tracks the newest so
            // StopTask can reach it.
            currentCheck = new InternetCheck();
            currentCheck.TaskCompleted += OnCheckSuccess;
            currentCheck.TaskError += OnCheckFailure;
            currentCheck.StartTask();
        }

        private void OnCheckSuccess(IAsyncTask task)
        {
            // remove error UI if it was shown
            if (errorUI != null)
            {
                UnityEngine.Object.Destroy(errorUI.gameObject);
            }
            DelayedCallController.WaitForNextFrame(Complete);
        }

        private void OnCheckFailure(IAsyncTask task)
        {
            // show error UI
            if (errorUI == null)
            {
                ShowNoInternetError();
            }

            // retry in a few seconds
            DelayedCallController.DelayCall(RETRY_DELAY, new Action(RunCheck), false);
        }

        private void ShowNoInternetError()
        {
            errorUI = AssetManager.Instance.Instantiate<GameObject>("ErrorHandlingUI").GetComponent<ErrorHandlingUI>();
            // Passing false keeps the prefab's local position, rotation and scale under uiRoot.
            errorUI.transform.SetParent(uiRoot, false);
            errorUI.Init();
            errorUI.Style = ErrorHandlingUI.StyleType.Large;
            errorUI.PrimaryText = "error-no-internet-primary";
            errorUI.Show();
        }
    }
}
