/*
 * These tests drive clsVideoPlayback only through its generic entry points: OpenMediaFile,
 * ExecuteFunction, GetValue and SetValue, each keyed by an enmVPFuncID. The first test runs a clip
 * from open through play, pause and stop to close, and checks the graph state and position after
 * each step. The second test changes the static EnablePlayer flags, which every instance shares.
 * It therefore saves them first and restores them in finally, so other tests see the flags as they
 * were.
 */
using System;
using System.IO;
using TORLATIX.Tech.Multimedia;
using ValvaRia.VideoInterfaces;
using Xunit;

namespace MiraRio.Tests
{
    /// <summary>The video player VX plays recorded clips with (clsVideoPlayback).</summary>
    public class VideoPlaybackTests
    {
        [Fact]
        public void Player_opens_a_clip_runs_play_pause_stop_and_keeps_the_position()
        {
            // GetTempFileName creates an empty file, so this path exists, while the same path with
            // ".missing" appended does not.
            string clip = Path.GetTempFileName();
            var p = new clsVideoPlayback();
            // The call with argument "0" is expected to return ReturnSuccess before any media is
            // open.
            Assert.Equal(enmRetCodes.ReturnSuccess, p.ExecuteFunction(clsVideoPlayback.enmVPFuncID.LetTheDeedDo, "0"));
            Assert.Equal(enmRetCodes.CantFindSpecifiedMedia, p.OpenMediaFile(clip + ".missing", clsVideoPlayback.enmVPPlayerType.PlayerUNKNOWN));
            // After the failed open, playing must fail with RET_ERR_FAILED instead of acting on a
            // stale or absent graph.
            Assert.Equal(enmRetCodes.RET_ERR_FAILED, p.ExecuteFunction(clsVideoPlayback.enmVPFuncID.PlayMedia));

            Assert.Equal(enmRetCodes.ReturnSuccess, p.OpenMediaFile(clip, clsVideoPlayback.enmVPPlayerType.PlayerUNKNOWN));
            // A freshly opened clip starts in the stopped state, not playing.
            Assert.Equal((int)clsVideoPlayback.enmVPGraphState.VPGraphStateStopped, p.GetValue(clsVideoPlayback.enmVPFuncID.GetVPGraphState));
            // The position is set to 5.0 while stopped, so the later pause check can require a
            // position of at least 5.0.
            p.SetValue(clsVideoPlayback.enmVPFuncID.vpfidCurrentPlayingPosition, 5.0);
            p.ExecuteFunction(clsVideoPlayback.enmVPFuncID.PlayMedia);
            Assert.Equal((int)clsVideoPlayback.enmVPGraphState.VPGraphStatePlaying, p.GetValue(clsVideoPlayback.enmVPFuncID.GetVPGraphState));
            p.ExecuteFunction(clsVideoPlayback.enmVPFuncID.PauseMedia);
            double paused = (double)p.GetValue(clsVideoPlayback.enmVPFuncID.GetVideoPosition);
            Assert.True(paused >= 5.0);
            // Waiting 30 ms and then reading the same value shows that the position does not
            // advance while paused.
            System.Threading.Thread.Sleep(30);
            Assert.Equal(paused, (double)p.GetValue(clsVideoPlayback.enmVPFuncID.GetVideoPosition));   // paused: the clock stands
            p.ExecuteFunction(clsVideoPlayback.enmVPFuncID.StopMedia);
            // Stopping resets the position to 0.0 rather than keeping the paused position.
            Assert.Equal(0.0, (double)p.GetValue(clsVideoPlayback.enmVPFuncID.GetVideoPosition));
            p.ExecuteFunction(clsVideoPlayback.enmVPFuncID.CloseMedia);
            // Once closed, the position query yields null instead of a number.
            Assert.Null(p.GetValue(clsVideoPlayback.enmVPFuncID.GetVideoPosition));
            File.Delete(clip);
        }

        [Fact]
        public void Player_falls_back_to_an_enabled_engine_and_fails_when_none_is()
        {
            string clip = Path.GetTempFileName();
            // The four flags are static and shared by every clsVideoPlayback, so their values are
            // kept here for the finally block.
            bool el = clsVideoPlayback.EnablePlayerElecard, ds = clsVideoPlayback.EnablePlayerDirectShow,
                 gs = clsVideoPlayback.EnablePlayerGStreamer, vlc = clsVideoPlayback.EnablePlayerVLC;
            try
            {
                var p = new clsVideoPlayback();
                clsVideoPlayback.EnablePlayerElecard = false;
                clsVideoPlayback.EnablePlayerVLC = false;
                // With Elecard and VLC disabled, the request for Elecard still succeeds because
                // the player falls back to another enabled engine.
                Assert.Equal(enmRetCodes.ReturnSuccess, p.OpenMediaFile(clip, clsVideoPlayback.enmVPPlayerType.PlayerElecard));
                // With GStreamer and DirectShow both enabled, the fallback in this case lands on
                // GStreamer.
                Assert.Equal(clsVideoPlayback.enmVPPlayerType.PlayerGStreamer, p.CurrentPlayerType);
                clsVideoPlayback.EnablePlayerGStreamer = false;
                clsVideoPlayback.EnablePlayerDirectShow = false;
                // With all four engines disabled, even PlayerUNKNOWN cannot open, and the call
                // returns CantCreateFilterGraph.
                Assert.Equal(enmRetCodes.CantCreateFilterGraph, p.OpenMediaFile(clip, clsVideoPlayback.enmVPPlayerType.PlayerUNKNOWN));
                // The failed open leaves the graph in the error state, not in the state of the
                // previous successful open.
                Assert.Equal((int)clsVideoPlayback.enmVPGraphState.VPGraphStateError, p.GetValue(clsVideoPlayback.enmVPFuncID.GetVPGraphState));
            }
            finally
            {
                clsVideoPlayback.EnablePlayerElecard = el; clsVideoPlayback.EnablePlayerDirectShow = ds;
                clsVideoPlayback.EnablePlayerGStreamer = gs; clsVideoPlayback.EnablePlayerVLC = vlc;
                File.Delete(clip);
            }
        }
    }
}
