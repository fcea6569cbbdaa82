/*
 * Plays action mode, the Campaign Screen's entry 2, through the shared Game1 with simulated frames
 * and keys. It checks the rising blocks, the laser, the time bar, the stop-blocks box, replays and
 * the speed upgrade. Every test except the stop-blocks one reaches the second level with
 * startSecondLevel, so there currentLevels[1] is the level under test.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using PixelMix;
using Xunit;

public class ActionTests : GameTestBase
{
    public ActionTests(GameFixture fixture) : base(fixture) { }

    List<ColorBlock> blocks
    {
        // Read anew on every access, so after a replay or a change of level it gives the block
        // list of whichever level levelCounter points at.
        get { return ((ActionLevel)game.currentLevels[game.levelCounter]).getColorBlocks(); }
    }

    [Fact]
    public void BlocksRiseAndOneReachingTheTopCostsFiftyOfTheTimer()
    {
        startSecondLevel(2);
        int startY = blocks[0].accessPositionY;
        frames(10, 60);
        // Ten 60 ms frames lift the first block exactly ten pixels.
        Assert.Equal(startY - 10, blocks[0].accessPositionY);

        // Steps until the block is within a pixel of the grid's top; the next two frames take it
        // past.
        while (blocks[0].accessPositionY > game.actionGrid.accessPositionY + 1)
            frames(1, 60);
        int width = game.timer.accessWidth;
        frames(2, 60);
        Assert.False(blocks[0].accessActive);
        // The one-pixel spread leaves room for an ordinary time-bar tick during those two frames.
        Assert.InRange(width - game.timer.accessWidth, 150, 151);
    }

    [Fact]
    public void AMadeCubeDestroysTheFirstBlockOfItsColourOnTheLaser()
    {
        startSecondLevel(2);
        while (!blocks[0].accessPosition.Intersects(game.laser.accessPosition))
            frames(1, 60);
        int width = game.timer.accessWidth;
        // make builds a cube of the same colour as the block on the laser; of the nine blocks only
        // that one goes, for 25 points and 20 to 25 pixels of time.
        make(blocks[0].GetType());
        Assert.False(blocks[0].accessActive);
        Assert.Equal(8, blocks.Count(b => b.accessActive));
        Assert.Equal(25, game.playerInfo.getPoints());
        Assert.InRange(game.timer.accessWidth - width, 20, 25);
    }

    [Fact]
    public void TheStopBlocksBoxStopsTheBlocksAndAnEmptyGridWinsTheLevel()
    {
        openCampaignEntry(2);
        press(Keys.Enter);
        press(Keys.Enter);
        int y = blocks[0].accessPositionY;
        frames(20, 80);
        Assert.Equal(y, blocks[0].accessPositionY);

        // Back on its first box the level runs until no block is left
        openCampaignEntry(2);
        press(Keys.Enter);
        // Capped at 1000 frames of 80 ms, so a level that never empties fails the assertion
        // instead of looping forever.
        for (int i = 0; i < 1000 && game.gameState == "Playing"; i++)
            frames(1, 80);
        Assert.Equal("Between Levels", game.gameState);
    }

    [Fact]
    public void AReplayAfterALossPutsTheBlocksBackWhereTheyStarted()
    {
        startSecondLevel(2);
        for (int i = 0; i < 2000 && game.gameState == "Playing"; i++)
            frames(1, 60);
        Assert.Equal("Game Over", game.gameState);

        press(Keys.Enter);
        frames(1);
        // Three lines of three, from the left and from below the middle of the grid
        Assert.Equal(Enumerable.Range(0, 9).Select(i => new Point(20 + 40 * (i % 3 + 1), 330 + 40 * (i / 3 + 1))), blocks.Select(b => b.accessPosition.Location));
        Assert.All(blocks, b => Assert.True(b.accessActive));
    }

    [Fact]
    public void TheUpgradeSlowsTheBlocksForFiveHundredPoints()
    {
        startSecondLevel(2);
        game.playerInfo.changePoints(500);
        // Tab moves to the side panel; four S presses go one past the time freeze that PanelTests
        // reaches with three.
        press(Keys.Tab, Keys.S, Keys.S, Keys.S, Keys.S, Keys.Enter);
        Assert.Equal(90, ((ActionLevel)game.currentLevels[1]).accessSpeed);
        Assert.Equal(0, game.playerInfo.getPoints());
    }
}
