/*
 * xUnit smoke tests that start the game through GameRun, check that the stage label reads "1-1",
 * and require EngineHost to report no errors, once after a single launch and again after
 * restarting the same run.
 */
using HeroStrike;
using UnityEngine;
using Xunit;

namespace HeroStrikeTests
{
    public class SmokeTests
    {
        [Fact]
        public void LaunchReachesGameplay()
        {
            using var run = new GameRun().Play();
            Assert.Equal("1-1", GameRun.TextOf("Canvas/StageBackground/StageText"));
            Assert.Empty(EngineHost.Errors);
        }

        [Fact]
        public void SecondLaunchIsFresh()
        {
            using var run = new GameRun().Play();
            Assert.Equal("1-1", GameRun.TextOf("Canvas/StageBackground/StageText"));
            Assert.Empty(EngineHost.Errors);
            // The same run object is restarted and played again, and the error check after the
            // second play is the only assertion on that launch.
            run.Restart();
            run.Play();
            Assert.Empty(EngineHost.Errors);
        }
    }
}
