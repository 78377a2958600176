/*
 * Checks when PlaceableCutscenePlayer raises CutsceneCompleteEvent. A player made with
 * AddComponent keeps its serialized object fields null and completes on Play itself. A player
 * loaded from the CutscenePlayer prefab has those fields filled by Resources.Load, completes only
 * after a frame runs, and completes once per Play.
 */
using Kitty.GameStates.World;
using UnityEngine;
using Xunit;

namespace Kitty.Tests
{
    public class CutsceneTests
    {
        [Fact]
        public void WithNoCutscenePlayCompletesAtOnce()
        {
            // AddComponent runs Awake but fills no fields; only Resources.Load gives empty
            // serialized object fields a blank child.
            PlaceableCutscenePlayer player = new GameObject("player").AddComponent<PlaceableCutscenePlayer>();
            int completions = 0;
            player.CutsceneCompleteEvent = () => completions++;

            player.Play();

            Assert.Equal(1, completions);
        }

        [Fact]
        public void WithACutsceneEachPlayCompletesOnceAfterTheCutsceneEnds()
        {
            PlaceableCutscenePlayer player = Resources.Load<GameObject>("CutscenePlayer").GetComponent<PlaceableCutscenePlayer>();
            int completions = 0;
            player.CutsceneCompleteEvent = () => completions++;

            player.Play();
            Assert.Equal(0, completions);
            // Zero completions before the frame and one after it: one Update is expected to finish
            // the cutscene.
            Host.RunFrame();
            Assert.Equal(1, completions);

            player.Play();
            Host.RunFrame();
            // After two frames the count must be 2, not 3, so the second Play completes exactly
            // once.
            Host.RunFrame();
            Assert.Equal(2, completions);
            // Only queued here; the object leaves Host.Objects at the next RunFrame, such as the
            // one in TestWorld.Reset.
            Object.Destroy(player.gameObject);
        }
    }
}
