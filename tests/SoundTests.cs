/*
 * Drives the game with simulated key presses and frames to check sound. One test checks that the
 * options sound toggle silences and restores the title music, level music and select effect. The
 * other checks that P freezes the level timer and counter and pauses the current song.
 */
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using PixelMix;
using Xunit;

public class SoundTests : GameTestBase
{
    public SoundTests(GameFixture fixture) : base(fixture) { }

    [Fact]
    public void TheSoundButtonSilencesMusicAndEffectsAndTurnsThemOnAgain()
    {
        // From the controller check screen, Enter, D, Enter reaches the options menu, where the
        // next Enter toggles mute.
        game.gameState = "Controller Check";
        press(Keys.Enter, Keys.D, Keys.Enter);
        Assert.Same(game.optionMenu, game.currentMenu);
        Assert.Equal(SoundState.Playing, game.titleMusic.myInstance.State);

        press(Keys.Enter);
        Assert.True(game.mute);
        // The music only stops some frames after muting, so frames run before the check.
        frames(5);
        Assert.Equal(SoundState.Stopped, game.titleMusic.myInstance.State);

        // In a level no music plays, and selecting a cube plays no effect
        press(Keys.Escape, Keys.A, Keys.Enter, Keys.Enter);
        Assert.Equal("Playing", game.gameState);
        // Stopping the effect first means a Stopped state after Space shows no new sound was
        // played.
        game.selectSound.myInstance.Stop();
        press(Keys.Space);
        Assert.Equal(SoundState.Stopped, game.selectSound.myInstance.State);
        Assert.Equal(SoundState.Stopped, game.gameMusic.myInstance.State);

        // The same key path back to options toggles mute off again.
        press(Keys.Escape, Keys.D, Keys.Enter, Keys.Enter);
        Assert.False(game.mute);
        Assert.Equal(SoundState.Playing, game.titleMusic.myInstance.State);
        press(Keys.Escape, Keys.A, Keys.Enter, Keys.Enter, Keys.Space);
        Assert.Equal(SoundState.Playing, game.selectSound.myInstance.State);
    }

    [Fact]
    public void PFreezesTheLevelAndPausesTheMusicUntilPressedAgain()
    {
        startSecondLevel(3);
        frames(10, 100);
        // These values are captured once the level has run, so any later change can be measured.
        int width = game.timer.accessWidth;
        int seconds = game.frenzyGrid.timeCounter;

        press(Keys.P);
        Assert.True(game.paused);
        frames(50, 100);
        Assert.Equal(width, game.timer.accessWidth);
        Assert.Equal(seconds, game.frenzyGrid.timeCounter);
        Assert.Equal(SoundState.Paused, game.currentSong.State);
        // Pausing keeps the same song as the AudioManager's playing song.
        Assert.Same(AudioManager.playingSong, game.currentSong);

        press(Keys.P);
        frames(50, 100);
        // Once unpaused, the width shrinks and the counter grows, so the level runs again.
        Assert.True(game.timer.accessWidth < width);
        Assert.True(game.frenzyGrid.timeCounter > seconds);
        Assert.Equal(SoundState.Playing, game.currentSong.State);
    }
}
