/*
 * Plays picture mode, the Campaign Screen's entry 1, where the picture grid holds hidden cells of
 * given colours and making a cube of a cell's colour reveals one. The tests cover the first
 * level's boxes, scoring and colour meters, finishing and resuming the list, the reveal upgrade
 * and the G key's neighbour selection.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using PixelMix;
using Xunit;

public class PictureTests : GameTestBase
{
    public PictureTests(GameFixture fixture) : base(fixture) { }

    void fillPicture()
    {
        // Makes one cube of each hidden cell's colour.
        foreach (ColorBlock cell in game.pictureGrid.getNonactiveBlockArray())
            make(cell.GetType());
    }

    [Fact]
    public void TheFirstLevelsBoxesAdvanceWithEnterAndFinishWithB()
    {
        openCampaignEntry(1);
        Assert.Same(game.pictureTutorialMenu, game.currentMenu);
        press(Keys.Enter);
        Level level = game.currentLevels[0];
        Assert.True(level.inTutorial);
        // Two more Enters reach the box with ID end; Enter on it starts play, and B then ends the
        // level.
        press(Keys.Enter, Keys.Enter);
        Assert.Equal("end", level.myTutorialBoxes[level.counter].myID);
        press(Keys.Enter);
        Assert.Equal("Playing", game.gameState);
        press(Keys.B);
        Assert.Equal("Between Levels", game.gameState);
    }

    [Fact]
    public void AMadeColourRevealsOneCellOfItScoresAndShortensItsMeter()
    {
        openCampaignEntry(1);
        press(Keys.Enter);
        int redMeter = game.blockMeters[0].accessWidth;
        Assert.Equal(240, redMeter);
        make(typeof(RedBlock));
        Assert.Single(game.pictureGrid.getBlockArray(), b => b is RedBlock && b.accessActive);
        Assert.Equal(50, game.playerInfo.getPoints());
        // One red reveals exactly one red cell, scores 50 and takes 48 pixels off the red meter,
        // 240 to 192.
        Assert.Equal(192, game.blockMeters[0].accessWidth);

        // Orange is not in this picture: nothing shows, nothing scores
        make(typeof(OrangeBlock));
        // The revealed count stays at the 1 from the red.
        Assert.Equal(1, game.pictureGrid.getActiveNumber());
        Assert.Equal(50, game.playerInfo.getPoints());
    }

    [Fact]
    public void FullPicturesLeadThroughTheListWhichResumesFromItsSavedGame()
    {
        openCampaignEntry(1);
        press(Keys.Enter);
        fillPicture();
        // Filling every hidden cell ends level 1 and moves levelCounter to 1.
        Assert.Equal("Between Levels", game.gameState);
        Assert.Equal(1, game.levelCounter);

        // Started again, the list resumes at level 2 with the score level 1 ended with
        game.startList("Picture Mode");
        Assert.Equal(1, game.levelCounter);
        // The 500 is the score level 1 ended with.
        Assert.Equal(500, game.playerInfo.getPoints());
        frames(1);

        // The upgrade: five hidden cells for 500 points
        press(Keys.Tab, Keys.S, Keys.S, Keys.S, Keys.S, Keys.Enter);
        Assert.Equal(5, game.pictureGrid.getActiveNumber());
        Assert.Equal(0, game.playerInfo.getPoints());
        // Enter again with 0 points buys nothing, so five cells stay shown.
        press(Keys.Enter);
        Assert.Equal(5, game.pictureGrid.getActiveNumber());
        press(Keys.Tab);

        fillPicture();
        Assert.Equal("Game Over", game.gameState);
        Assert.Equal(game.currentLevels.Count, game.levelCounter);
        // Finishing the last level deletes the list's save file.
        Assert.False(System.IO.File.Exists(game.savePath()));
    }

    [Fact]
    public void HoldingGSelectsTheNeighboursOfTheCubeUnderTheCursorAndMixingThemRefillsTheBoard()
    {
        openCampaignEntry(1);
        press(Keys.Enter);
        holdGAt(8);
        // G selects the four cubes above, left, right and below cell 8 (row 1, column 2), not the
        // cube at 8 itself.
        Assert.Equal(new[] { 2, 7, 9, 14 }, game.gameBoard.getCurrentBlocks().Where(b => b.accessSelected).Select(cellOf).OrderBy(c => c));
        press(Keys.E);
        frames(60);

        // After the falls and refills of that mix, the cube at 8 fell to 14 and 8 holds a refill
        holdGAt(14);
        // Around 14 the neighbours are 8, 13, 15 and 20.
        Assert.Equal(new[] { 8, 13, 15, 20 }, game.gameBoard.getCurrentBlocks().Where(b => b.accessSelected).Select(cellOf).OrderBy(c => c));
        press(Keys.E);
        frames(60);
        // After both mixes each of the 54 cells holds exactly one cube, in row order.
        Assert.Equal(Enumerable.Range(0, 54).Select(c => new Point(593 + 52 * (c % 6), 201 + 51 * (c / 6))),
            game.gameBoard.getCurrentBlocks().Select(b => b.accessPosition.Location).OrderBy(p => p.Y).ThenBy(p => p.X));
    }

    void holdGAt(int cell)
    {
        moveCursorTo(cell);
        // G is held through two updates; new GameTime() carries no elapsed time.
        game.updateGame(new GameTime(), new KeyboardState(Keys.G), new GamePadState());
        game.updateGame(new GameTime(), new KeyboardState(Keys.G), new GamePadState());
    }
}
