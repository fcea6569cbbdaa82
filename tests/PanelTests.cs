/*
 * Tests the side panel on its own, with a panel cursor, board, player and timer of its own. Each
 * press sends one key, with an empty previous state, through SidePanel.updateCursor along with a
 * one-level tutorial list. The tests cover buying a colour conversion, the time freeze and how
 * Timer counts down.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using PixelMix;
using Xunit;

/// <summary>
/// Grouped with the Game1 tests, which reset the same static SidePanel counts.
/// </summary>
[Collection("Game")]
public class PanelTests
{
    static readonly GamePadState noPad = new GamePadState();

    SidePanel panel = new SidePanel(new Rectangle(420, 50, 160, 660), null);
    Cursor panelCursor = new Cursor(new Rectangle(0, 0, 49, 48), null);
    GameBoard board = new GameBoard(new Rectangle(590, 198, 315, 462), null);
    PlayerInfo player = new PlayerInfo(new Vector2());
    Timer timer = new Timer(new Rectangle(20, 45, 380, 20), null);

    public PanelTests()
    {
        board.resetGrid(new Texture2D[10], null);
        // The stock counts are static and outlive each test, so each test starts them at 0.
        SidePanel.numRedBlocks = SidePanel.numBlueBlocks = SidePanel.numYellowBlocks = 0;
    }

    void press(Keys key)
    {
        panel.updateCursor(panelCursor, new KeyboardState(key), new KeyboardState(), noPad, noPad, board, player, new Texture2D[10],
            new List<Level> { new TutorialLevel(new List<TutorialBox>(), 200) }, 0, null, null, timer, new GameTime(), null, true);
    }

    [Fact]
    public void BuyingAConversionSpendsTheStockAndTurnsCubesToItsColour()
    {
        SidePanel.numYellowBlocks = 40;
        int yellowBefore = board.getCurrentBlocks().Count(b => b is YellowBlock);
        press(Keys.S);
        press(Keys.S);
        press(Keys.D);
        press(Keys.D);
        press(Keys.Enter);
        // The conversion costs 30 yellow: 40 falls to 10, the board keeps its 54 cubes and more of
        // them are yellow.
        Assert.Equal(10, SidePanel.numYellowBlocks);
        Assert.Equal(54, board.getCurrentBlocks().Count);
        Assert.True(board.getCurrentBlocks().Count(b => b is YellowBlock) > yellowBefore);

        // Too little stock: nothing is bought
        int yellowAfter = board.getCurrentBlocks().Count(b => b is YellowBlock);
        press(Keys.Enter);
        Assert.Equal(10, SidePanel.numYellowBlocks);
        Assert.Equal(yellowAfter, board.getCurrentBlocks().Count(b => b is YellowBlock));
    }

    [Fact]
    public void TheTimeFreezeAddsTimeForThreeHundredPoints()
    {
        for (int i = 0; i < 3; i++)
            press(Keys.S);
        player.changePoints(299);
        // Three S presses reach the time freeze; 299 points is one short, so the bar stays at 380.
        press(Keys.Enter);
        Assert.Equal(380, timer.accessWidth);

        player.changePoints(1);
        press(Keys.Enter);
        // At 300 points the freeze adds 50 pixels, 380 to 430, and spends all the points.
        Assert.Equal(430, timer.accessWidth);
        Assert.Equal(0, player.getPoints());
    }

    [Fact]
    public void TheTimerLosesAPixelPerLevelTimeAndStopsAtMinusOne()
    {
        for (int i = 0; i < 4; i++)
            timer.updateTimer(new GameTime(new System.TimeSpan(), System.TimeSpan.FromMilliseconds(100)), 200);
        // Two 100 ms updates reach 200 and cost a pixel, the count goes back to 0, and two more
        // cost another: 380 to 378.
        Assert.Equal(378, timer.accessWidth);

        timer.accessDelay = 100;
        for (int i = 0; i < 3; i++)
            timer.updateTimer(new GameTime(new System.TimeSpan(), System.TimeSpan.FromMilliseconds(100)), 200);
        // With a 100 ms delay a pixel needs 300 ms, three updates: 378 to 377.
        Assert.Equal(377, timer.accessWidth);

        // A level time of -1 returns before counting, so even 10 s takes nothing.
        timer.updateTimer(new GameTime(new System.TimeSpan(), System.TimeSpan.FromMilliseconds(10000)), -1);
        Assert.Equal(377, timer.accessWidth);
    }
}
