/*
 * Builds a Menu and a Cursor over three buttons, with no Game1, and feeds them keyboard and
 * left-stick states. It checks that the menu's buttonCounter and the cursor's position or counter
 * move together, one step per fresh push, and only along the menu's direction.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using PixelMix;
using Xunit;

public class MenuTests
{
    static readonly KeyboardState noKeys = new KeyboardState();
    static readonly GamePadState noPad = new GamePadState();

    static GamePadState stick(float x, float y)
    {
        // Only the left stick is set; a y of -1 pushes down and 1 pushes up.
        return new GamePadState(new GamePadThumbSticks(new Vector2(x, y), Vector2.Zero), new GamePadTriggers(), new GamePadButtons(), new GamePadDPad());
    }

    static List<Button> buttons(bool vertical)
    {
        List<Button> list = new List<Button>();
        for (int i = 0; i < 3; i++)
            list.Add(new Button(vertical ? new Rectangle(400, 100 + 100 * i, 100, 40) : new Rectangle(100 + 200 * i, 700, 100, 40), null));
        return list;
    }

    // One fresh push moves both the menu's choice and the cursor one step; held, it does not move again
    [Fact]
    public void VerticalMenuMovesByStickAndByWS()
    {
        Menu menu = new Menu(new Rectangle(), null, buttons(true), "Campaign Screen");
        Cursor cursor = new Cursor(new Rectangle(0, 0, 40, 40), null);
        KeyboardState s = new KeyboardState(Keys.S);

        void step(KeyboardState key, KeyboardState previousKey, GamePadState pad, GamePadState previousPad)
        {
            menu.checkButtonPress(true, key, previousKey, pad, previousPad);
            // The cursor lands 50 px left of the chosen button: button 1 at (400, 200) puts it at
            // (350, 200).
            cursor.menuMove(menu.myButtons, key, previousKey, pad, previousPad, false, true);
        }

        step(s, noKeys, noPad, noPad);
        Assert.Equal(1, menu.buttonCounter);
        Assert.Equal(new Point(350, 200), cursor.accessPosition.Location);

        // S is both the current and the previous key, a hold, so nothing moves.
        step(s, s, noPad, noPad);
        Assert.Equal(1, menu.buttonCounter);

        step(noKeys, noKeys, stick(0, -1), noPad);
        // From button 1, two downward pushes end on the last button, 2, so the counter does not
        // run past the three buttons.
        step(noKeys, noKeys, stick(0, -1), noPad);
        Assert.Equal(2, menu.buttonCounter);
        Assert.Equal(2, cursor.buttonCounter);

        step(new KeyboardState(Keys.W), noKeys, noPad, noPad);
        step(noKeys, noKeys, stick(0, 1), noPad);
        step(noKeys, noKeys, stick(0, 1), noPad);
        // W and two upward pushes from 2 end on 0, with the cursor at (350, 100).
        Assert.Equal(0, menu.buttonCounter);
        Assert.Equal(new Point(350, 100), cursor.accessPosition.Location);

        // A and D do nothing in a vertical menu
        step(new KeyboardState(Keys.D), noKeys, noPad, noPad);
        Assert.Equal(0, menu.buttonCounter);
    }

    [Fact]
    public void HorizontalMenuMovesByStickAndByADAndStopsAtTheEnds()
    {
        Menu menu = new Menu(new Rectangle(), null, buttons(false), "Title Screen");
        Cursor cursor = new Cursor(new Rectangle(0, 0, 40, 40), null);

        void step(KeyboardState key, GamePadState pad)
        {
            // The previous states are always empty, so every step is a fresh push.
            menu.checkButtonPress(false, key, noKeys, pad, noPad);
            cursor.menuMove(menu.myButtons, key, noKeys, pad, noPad, false, false);
        }

        step(new KeyboardState(Keys.D), noPad);
        step(noKeys, stick(1, 0));
        step(new KeyboardState(Keys.D), noPad);
        // D, stick right and D again from 0 stop at the last button, 2, with the cursor at (450,
        // 700) beside the button at (500, 700).
        Assert.Equal(2, menu.buttonCounter);
        Assert.Equal(new Point(450, 700), cursor.accessPosition.Location);

        // S does nothing in a horizontal menu.
        step(new KeyboardState(Keys.S), noPad);
        Assert.Equal(2, menu.buttonCounter);

        step(new KeyboardState(Keys.A), noPad);
        step(noKeys, stick(-1, 0));
        step(new KeyboardState(Keys.A), noPad);
        // Left three times from 2 stops at the first button, 0.
        Assert.Equal(0, menu.buttonCounter);
        Assert.Equal(0, cursor.buttonCounter);
    }
}
