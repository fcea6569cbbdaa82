using System.Linq;
using Microsoft.Xna.Framework.Input;
using PixelMix;
using Xunit;

public class PictureTests : GameTestBase
{
    public PictureTests(GameFixture fixture) : base(fixture) { }

    void fillPicture()
    {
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
        Assert.Equal(192, game.blockMeters[0].accessWidth);

        // Orange is not in this picture: nothing shows, nothing scores
        make(typeof(OrangeBlock));
        Assert.Equal(1, game.pictureGrid.getActiveNumber());
        Assert.Equal(50, game.playerInfo.getPoints());
    }

    [Fact]
    public void FullPicturesLeadThroughTheListWhichResumesFromItsSavedGame()
    {
        openCampaignEntry(1);
        press(Keys.Enter);
        fillPicture();
        Assert.Equal("Between Levels", game.gameState);
        Assert.Equal(1, game.levelCounter);

        // Started again, the list resumes at level 2 with the score level 1 ended with
        game.startList("Picture Mode");
        Assert.Equal(1, game.levelCounter);
        Assert.Equal(500, game.playerInfo.getPoints());
        frames(1);

        // The upgrade: five hidden cells for 500 points
        press(Keys.Tab, Keys.S, Keys.S, Keys.S, Keys.S, Keys.Enter);
        Assert.Equal(5, game.pictureGrid.getActiveNumber());
        Assert.Equal(0, game.playerInfo.getPoints());
        press(Keys.Enter);
        Assert.Equal(5, game.pictureGrid.getActiveNumber());
        press(Keys.Tab);

        fillPicture();
        Assert.Equal("Game Over", game.gameState);
        Assert.Equal(game.currentLevels.Count, game.levelCounter);
        Assert.False(System.IO.File.Exists(game.savePath()));
    }

    [Fact]
    public void HoldingGSelectsTheNeighboursOfTheCubeUnderTheCursor()
    {
        openCampaignEntry(1);
        press(Keys.Enter);
        moveCursorTo(8);
        game.updateGame(new Microsoft.Xna.Framework.GameTime(), new KeyboardState(Keys.G), new GamePadState());
        game.updateGame(new Microsoft.Xna.Framework.GameTime(), new KeyboardState(Keys.G), new GamePadState());
        Assert.Equal(new[] { 2, 7, 9, 14 }, game.gameBoard.getCurrentBlocks().Where(b => b.accessSelected).Select(cellOf).OrderBy(c => c));
    }
}
