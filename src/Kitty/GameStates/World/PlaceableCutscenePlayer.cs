using UnityEngine;
using System;
using CinemaDirector;

namespace Kitty.GameStates.World
{
	public class PlaceableCutscenePlayer : MonoBehaviour
	{
		[SerializeField]
		private Cutscene cutscene;

		public Action CutsceneCompleteEvent;
		
		public void Play()
		{
			// With no cutscene, completion fires at once so listeners continue.
			if(null == cutscene)
			{
				if(null != CutsceneCompleteEvent)
				{
					CutsceneCompleteEvent();
				}

				return;
			}

			// Subscribed before Play so a finish raised during Play is still caught; removed first
			// so repeated Play calls keep a single subscription.
			cutscene.CutsceneFinished -= completeCallback;
			cutscene.CutsceneFinished += completeCallback;
			cutscene.Play();
		}

		private void completeCallback(object sender, CutsceneEventArgs e)
		{
			if(null != CutsceneCompleteEvent)
			{
				CutsceneCompleteEvent();
			}
		}
	}
}
