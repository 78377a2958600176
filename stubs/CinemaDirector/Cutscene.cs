// Stand-in for the Cinema Director cutscene: Play starts it, and it finishes in the next Update.
using System;
using UnityEngine;

namespace CinemaDirector
{
    public delegate void CutsceneHandler(object sender, CutsceneEventArgs e);

    public class CutsceneEventArgs : EventArgs
    {
    }

    public class Cutscene : MonoBehaviour
    {
        private bool playing;

        public event CutsceneHandler CutsceneFinished;

        public void Play()
        {
            playing = true;
        }

        private void Update()
        {
            if (playing)
            {
                playing = false;
                if (CutsceneFinished != null)
                {
                    CutsceneFinished(this, new CutsceneEventArgs());
                }
            }
        }
    }
}
