/*
 * Declares an empty class whose only member is a parameterless constructor that holds no state and
 * does no work.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Audio;

namespace PixelMix
{
    class MenuManager
    {
        public MenuManager()
        {
        }
    }
}
