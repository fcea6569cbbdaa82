using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace PixelMix
{
    /// <summary>
    /// A menu button: where it sits and its image. Menu draws it, and Cursor.menuMove places the
    /// menu cursor beside it.
    /// </summary>
    class Button : SpriteObject
    {
        public Button(Rectangle position, Texture2D image)
            : base(position, image)
        {
        }
    }
}
