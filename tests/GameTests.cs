/*
 * Plays the tutorial, the Campaign Screen's entry 0, through the shared Game1: from its first box
 * to the end screen, message boxes on a level's last box, losing on an empty timer and replaying,
 * and which music plays. Progress is followed by the myID of the box at the level's counter.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using PixelMix;
using Xunit;

public class PlayTests : GameTestBase
{
    public PlayTests(GameFixture fixture) : base(fixture) { }

    // Mixes the bottom row until the box with the ID shows, keeping the timer full meanwhile
    void mixRowsUntil(TutorialLevel level, string ID)
    {
        // At most 100 rounds; the timer is set back to 380 each round so it cannot run out while
        // the bottom row, cells 48 to 53, is mixed again and again.
        for (int i = 0; i < 100 && level.myTutorialBoxes[level.counter].myID != ID; i++)
        {
            game.timer.accessWidth = 380;
            mixCells(48, 49, 50, 51, 52, 53);
        }
        Assert.Equal(ID, level.myTutorialBoxes[level.counter].myID);
    }

    [Fact]
    public void TutorialPlaysFromItsFirstBoxToTheEndScreen()
    {
        openCampaignEntry(0);
        Assert.Equal("Playing", game.gameState);
        TutorialLevel level = (TutorialLevel)game.currentLevels[0];

        press(Keys.Enter);
        // Enter closes the first box; mixing four cells of the top row then brings up the box that
        // starts the timer.
        Assert.Equal("createBlock", level.myTutorialBoxes[level.counter].myID);
        mixCells(0, 1, 2, 3);
        Assert.Equal("timerStart", level.myTutorialBoxes[level.counter].myID);

        mixRowsUntil(level, "usedPower");
        // By that box the red stock is at least 30, enough for the purchase below.
        Assert.True(SidePanel.numRedBlocks >= 30);

        // Buy red cubes on the side panel at strength 1
        press(Keys.Tab, Keys.W, Keys.W, Keys.W, Keys.W, Keys.A, Keys.A, Keys.A, Keys.D, Keys.Enter);
        Assert.NotEqual("usedPower", level.myTutorialBoxes[level.counter].myID);
        // Tab returns control from the side panel to the board.
        press(Keys.Tab);
        mixRowsUntil(level, "end");

        press(Keys.Enter);
        Assert.Equal("Playing", game.gameState);
        // B on the end box finishes the list: levelCounter goes one past the last index, and Enter
        // then returns to the title menu.
        press(Keys.B);
        Assert.Equal("Game Over", game.gameState);
        Assert.Equal(game.currentLevels.Count, game.levelCounter);
        press(Keys.Enter);
        Assert.Equal("Menu", game.gameState);
        Assert.Same(game.titleMenu, game.currentMenu);
    }

    [Fact]
    public void EnterOnALastMessageBoxKeepsItShownUntilBFinishesIt()
    {
        KeyboardState enter = new KeyboardState(Keys.Enter), none = new KeyboardState();
        GamePadState pad = new GamePadState();
        // Each level holds a single box, so Enter on it has no next box to move to; the counters
        // staying at 0 show that box is still the one shown.
        TutorialLevel tutorial = new TutorialLevel(new System.Collections.Generic.List<TutorialBox> { new TutorialBox(new Microsoft.Xna.Framework.Rectangle(), null, "", "default") }, 200);
        Level level = new Level(300, new[] { new TutorialBox(new Microsoft.Xna.Framework.Rectangle(), null, "", "pause") });

        tutorial.displayUpdate(enter, none, pad, pad, game.gameBoard, game.sidePanel);
        level.displayUpdate(enter, none, pad, pad, game.gameBoard, game.sidePanel);
        Assert.Equal(0, tutorial.counter);
        Assert.Equal(0, level.counter);
        // B on that box is what ends the level.
        Assert.True(level.checkTerminalCase(new KeyboardState(Keys.B), none, pad, pad));
    }

    [Fact]
    public void AnEmptyTimerLosesTheLevelAndEnterReplaysItFromItsStart()
    {
        openCampaignEntry(0);
        press(Keys.Enter);
        mixCells(0, 1, 2, 3);
        Assert.Equal(200, game.currentLevels[0].accessTime);

        game.timer.accessWidth = 3;
        // With 3 pixels left at 200 ms per pixel, three 200 ms frames empty the bar and lose the
        // level.
        frames(3, 200);
        Assert.Equal("Game Over", game.gameState);
        Assert.Equal(0, game.levelCounter);

        // The list's only level is lost, so the screen's first line is the short loss message
        SpriteFont font = game.Content.Load<SpriteFont>("Images/Arial");
        RenderTarget2D target = new RenderTarget2D(game.GraphicsDevice, 1024, 768);
        SpriteBatch batch = new SpriteBatch(game.GraphicsDevice);
        game.GraphicsDevice.SetRenderTarget(target);
        batch.Begin();
        game.playerInfo.gameOver(batch, font, game.levelCounter, game.gameOverBox, game, game.currentLevels);
        batch.End();
        game.GraphicsDevice.SetRenderTarget(null);
        int width = (int)font.MeasureString("Oh no! You've lost!").X;
        Color[] line = new Color[300 * font.LineSpacing];
        // Reads one text line, 300 px wide from (345, 275), row by row, so i % 300 is a pixel's
        // column within that strip.
        target.GetData(0, new Rectangle(345, 275, 300, font.LineSpacing), line, 0, line.Length);
        Assert.Contains(Color.White, line.Where((pixel, i) => i % 300 < width));
        // White ink inside the short message's width and none past it plus 5 px shows that no
        // longer text was drawn there.
        Assert.DoesNotContain(Color.White, line.Where((pixel, i) => i % 300 > width + 5));

        press(Keys.Enter);
        Assert.Equal("Playing", game.gameState);
        // The replay restores the full bar, the level's first box and a full board of 54.
        Assert.Equal(380, game.timer.accessWidth);
        Assert.Equal(0, ((TutorialLevel)game.currentLevels[0]).counter);
        Assert.Equal(54, game.gameBoard.getCurrentBlocks().Count);
    }

    [Fact]
    public void GameMusicPlaysInLevelsAndTheTitleMusicStopsIt()
    {
        openCampaignEntry(0);
        Assert.Equal(Microsoft.Xna.Framework.Audio.SoundState.Playing, SoundStateOf(game.gameMusic));
        Assert.Equal(Microsoft.Xna.Framework.Audio.SoundState.Stopped, SoundStateOf(game.titleMusic));
        // currentSong is compared by reference with the game music's sound instance.
        Assert.Same(game.gameMusic.myInstance, game.currentSong);

        press(Keys.Escape);
        Assert.Equal(Microsoft.Xna.Framework.Audio.SoundState.Playing, SoundStateOf(game.titleMusic));
        Assert.Equal(Microsoft.Xna.Framework.Audio.SoundState.Stopped, SoundStateOf(game.gameMusic));
        // After Escape the title song, held in AudioManager.playingSong, is the current one.
        Assert.Same(AudioManager.playingSong, game.currentSong);

        // A looping song starts again a little before its end, so it still plays after that end
        System.Threading.Thread.Sleep(2000);
        // The sleeps let real playback time pass around three game updates of 990 ms each.
        frames(3, 990);
        System.Threading.Thread.Sleep(1500);
        Assert.Equal(Microsoft.Xna.Framework.Audio.SoundState.Playing, SoundStateOf(game.titleMusic));
    }

    static Microsoft.Xna.Framework.Audio.SoundState SoundStateOf(AudioManager manager)
    {
        // Reads the state of the manager's SoundEffectInstance.
        return manager.myInstance.State;
    }
}
