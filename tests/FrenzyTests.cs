/*
 * Plays frenzy mode, the Campaign Screen's entry 3, where the frenzy grid shows the image of the
 * colour asked for. The tests check when requests change, what a right or a wrong cube does to
 * points and time, the pause box and the timer upgrade.
 */
using Microsoft.Xna.Framework.Input;
using PixelMix;
using Xunit;

public class FrenzyTests : GameTestBase
{
    public FrenzyTests(GameFixture fixture) : base(fixture) { }

    FrenzyLevel level
    {
        get { return (FrenzyLevel)game.currentLevels[game.levelCounter]; }
    }

    [Fact]
    public void TheGridShowsEachRequestForItsSecondsAndTheLastOneWinsTheLevel()
    {
        startSecondLevel(3);
        Assert.Same(level.getColorBlocks()[0].accessImage, game.frenzyGrid.accessImage);
        // After 7 s the first request still shows; 2 s more and at 374 the second one does, so it
        // lasts between 7 and 9 s.
        frames(70, 100);
        Assert.Same(level.getColorBlocks()[0].accessImage, game.frenzyGrid.accessImage);
        frames(20, 100);
        Assert.Same(level.getColorBlocks()[1].accessImage, game.frenzyGrid.accessImage);

        for (int i = 0; i < 1000 && game.gameState == "Playing"; i++)
            frames(1, 100);
        Assert.Equal("Between Levels", game.gameState);
        press(Keys.Enter);
        // Enter from Between Levels starts level index 2, back at its first request.
        Assert.Equal(2, game.levelCounter);
        Assert.Same(level.getColorBlocks()[0].accessImage, game.frenzyGrid.accessImage);
    }

    [Fact]
    public void TheColourAskedForAddsTimeAndPointsAndAnotherTakesTime()
    {
        startSecondLevel(3);
        int width = game.timer.accessWidth;
        make(typeof(RedBlock));
        Assert.Equal(25, game.playerInfo.getPoints());
        // The asked-for red gives 25 points and 15 to 20 pixels; blue, not asked for, gives
        // nothing and costs 35 to 40.
        Assert.InRange(game.timer.accessWidth - width, 15, 20);

        width = game.timer.accessWidth;
        make(typeof(BlueBlock));
        Assert.Equal(25, game.playerInfo.getPoints());
        Assert.InRange(width - game.timer.accessWidth, 35, 40);
    }

    [Fact]
    public void ThePauseLevelBoxStopsTheRequests()
    {
        openCampaignEntry(3);
        press(Keys.Enter);
        Assert.True(level.inTutorial);
        frames(5, 100);
        Assert.True(game.frenzyGrid.accumulatedSeconds > 0);
        // Enter moves from the first box to the one that stops the requests; accumulatedSeconds
        // then stays put for 2 s.
        press(Keys.Enter);
        int accumulated = game.frenzyGrid.accumulatedSeconds;
        frames(20, 100);
        Assert.Equal(accumulated, game.frenzyGrid.accumulatedSeconds);
    }

    [Fact]
    public void TheUpgradeSlowsTheTimerForFiveHundredPoints()
    {
        startSecondLevel(3);
        game.playerInfo.changePoints(500);
        press(Keys.Tab, Keys.S, Keys.S, Keys.S, Keys.S, Keys.Enter);
        // The upgrade's 15 ms is added to every pixel's time in Timer.updateTimer.
        Assert.Equal(15, game.timer.accessDelay);
        Assert.Equal(0, game.playerInfo.getPoints());
    }
}
