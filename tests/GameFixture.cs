using System;
using System.IO;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using PixelMix;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One game for all the tests that play through Game1: its content is loaded once (this needs a
/// display and, without a sound device, ALSOFT_DRIVERS=null).
/// </summary>
public class GameFixture
{
    public Game1 game = new Game1();

    public GameFixture()
    {
        game.RunOneFrame();
    }
}

[CollectionDefinition("Game")]
public class GameCollection : ICollectionFixture<GameFixture>
{
}

[Collection("Game")]
public abstract class GameTestBase
{
    protected readonly Game1 game;
    static readonly GamePadState noPad = new GamePadState();

    protected GameTestBase(GameFixture fixture)
    {
        game = fixture.game;
        SidePanel.numRedBlocks = SidePanel.numBlueBlocks = SidePanel.numYellowBlocks = 0;
        foreach (string list in new[] { "Tutorial", "Picture Mode", "Action Mode", "Frenzy Mode" })
            File.Delete(Path.Combine(AppContext.BaseDirectory, list + ".sav"));
    }

    protected void frames(int count, int milliseconds = 16)
    {
        for (int i = 0; i < count; i++)
            game.updateGame(new GameTime(TimeSpan.Zero, TimeSpan.FromMilliseconds(milliseconds)), new KeyboardState(), noPad);
    }

    /// <summary>
    /// Presses and releases the keys, one frame each.
    /// </summary>
    protected void press(params Keys[] keys)
    {
        foreach (Keys key in keys)
        {
            game.updateGame(new GameTime(TimeSpan.Zero, TimeSpan.FromMilliseconds(16)), new KeyboardState(key), noPad);
            frames(1);
        }
    }

    protected void pressButton(Buttons button)
    {
        game.updateGame(new GameTime(TimeSpan.Zero, TimeSpan.FromMilliseconds(16)), new KeyboardState(), new GamePadState(new GamePadThumbSticks(), new GamePadTriggers(), new GamePadButtons(button), new GamePadDPad()));
        frames(1);
    }

    /// <summary>
    /// From the title screen, opens the Campaign Screen's entry at the given index with Enter.
    /// </summary>
    protected void openCampaignEntry(int index)
    {
        game.gameState = "Controller Check";
        press(Keys.Enter, Keys.Enter);
        for (int i = 0; i < index; i++)
            press(Keys.S);
        press(Keys.Enter);
    }

    /// <summary>
    /// Opens the mode at the Campaign Screen's entry, finishes its first level's boxes with B and
    /// starts its second level.
    /// </summary>
    protected void startSecondLevel(int index)
    {
        openCampaignEntry(index);
        press(Keys.Enter);
        press(Keys.Enter, Keys.Enter, Keys.B, Keys.Enter);
        Assert.Equal(1, game.levelCounter);
        Assert.Equal("Playing", game.gameState);
        frames(1);
    }

    protected void moveCursorTo(int cell)
    {
        game.cursor.accessPosition = new Rectangle(593 + 52 * (cell % 6), 201 + 51 * (cell / 6), 49, 48);
        game.cursor.moveCounter = cell;
    }

    /// <summary>
    /// Selects the cubes at the cells with Space, mixes them with E and lets the falls end.
    /// </summary>
    protected void mixCells(params int[] cells)
    {
        foreach (int cell in cells)
        {
            moveCursorTo(cell);
            press(Keys.Space);
        }
        press(Keys.E);
        frames(60);
    }

    protected int cellOf(ColorBlock block)
    {
        return (block.accessPositionY - 201) / 51 * 6 + (block.accessPositionX - 593) / 52;
    }

    // Makes one cube of the colour: a single primary, or a touching chain of the primaries it is mixed from
    protected void make(System.Type colour)
    {
        System.Type[] parts = colour == typeof(OrangeBlock) ? new[] { typeof(RedBlock), typeof(YellowBlock) }
            : colour == typeof(GreenBlock) ? new[] { typeof(BlueBlock), typeof(YellowBlock) }
            : colour == typeof(PurpleBlock) ? new[] { typeof(RedBlock), typeof(BlueBlock) }
            : colour == typeof(BrownBlock) ? new[] { typeof(RedBlock), typeof(YellowBlock), typeof(BlueBlock) }
            : new[] { colour };
        int[] chain = chainOf(parts, new int[0]);
        Assert.NotNull(chain);
        mixCells(chain);
    }

    int[] chainOf(System.Type[] parts, int[] chain)
    {
        if (chain.Length == parts.Length)
            return chain;
        foreach (ColorBlock block in game.gameBoard.getCurrentBlocks().Where(b => b.GetType() == parts[chain.Length]))
        {
            int cell = cellOf(block);
            if (chain.Length == 0 || chain.Any(c => touching(c, cell)))
            {
                int[] found = chainOf(parts, chain.Append(cell).ToArray());
                if (found != null)
                    return found;
            }
        }
        return null;
    }

    static bool touching(int a, int b)
    {
        return (a / 6 == b / 6 && System.Math.Abs(a - b) == 1) || (a % 6 == b % 6 && System.Math.Abs(a - b) == 6);
    }
}
