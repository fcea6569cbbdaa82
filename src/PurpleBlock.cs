/*
 * Marks a block as purple by its type alone; each constructor passes its arguments straight to
 * ColorBlock.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace PixelMix
{
    class PurpleBlock : ColorBlock
    {
        public PurpleBlock(Rectangle position, Texture2D image, int ID) : base(position, image, ID)
        {
        }

        public PurpleBlock()
        {
        }

        public PurpleBlock(Texture2D image) : base(image)
        {
        }
    }
}
