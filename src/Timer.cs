using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace PixelMix
{
    /// <summary>
    /// The time bar: its width is the time left in pixels. It loses one pixel per level time plus
    /// accessDelay milliseconds; a level time of -1 stops it, and a width of 0 loses the level.
    /// </summary>
    class Timer : SpriteObject
    {
        int accumulatedMilliseconds = 0;
        int myDelay = 0;

        public Timer(Rectangle position, Texture2D image)
            : base(position, image)
        {
        }

        /// <summary>
        /// Extra milliseconds per pixel on top of the level's time.
        /// </summary>
        public int accessDelay
        {
            get
            {
                return myDelay;
            }

            set
            {
                myDelay = value;
            }
        }

        public void changeTimerLength(int change)
        {
            accessWidth += change;

            if (accessWidth < 0)
                accessWidth = 0;
        }

        public void updateTimer(GameTime gameTime, int millSecPerPxWidth)
        {
            if (millSecPerPxWidth == -1)
                return;

            accumulatedMilliseconds += gameTime.ElapsedGameTime.Milliseconds;

            if (accumulatedMilliseconds >= millSecPerPxWidth + myDelay)
            {
                accumulatedMilliseconds = 0;
                changeTimerLength(-1);
            }
        }
    }
}
