using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace PixelMix
{
    /// <summary>
    /// Blue colour block, one of the three primaries on the board; the selected image is drawn
    /// while it is part of a chain.
    /// </summary>
    class BlueBlock : ColorBlock
    {
        public BlueBlock(Rectangle position, Texture2D image, Texture2D imageSelected, int ID) : base(position, image, imageSelected, ID)
        {
        }

        public BlueBlock(Rectangle position, Texture2D image, int ID) : base(position, image, ID)
        {
        }

        public BlueBlock()
        {
        }

        public BlueBlock(Texture2D image) : base(image)
        {
        }
    }
}
