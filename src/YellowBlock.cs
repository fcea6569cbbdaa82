using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace PixelMix
{
    /// <summary>
    /// Yellow colour block, one of the three primaries on the board; the selected image is drawn
    /// while it is part of a chain.
    /// </summary>
    class YellowBlock : ColorBlock
    {
        public YellowBlock(Rectangle position, Texture2D image, Texture2D imageSelected, int ID) : base(position, image, imageSelected, ID)
        {
        }

        public YellowBlock(Rectangle position, Texture2D image, int ID) : base(position, image, ID)
        {
        }

        public YellowBlock()
        {
        }

        public YellowBlock(Texture2D image) : base(image)
        {
        }
    }
}
