using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace PixelMix
{
    /// <summary>
    /// Green colour block, made from blue and yellow; like PurpleBlock it adds nothing beyond its
    /// type.
    /// </summary>
    class GreenBlock : ColorBlock
    {
        public GreenBlock(Rectangle position, Texture2D image, int ID) : base(position, image, ID)
        {
        }

        public GreenBlock()
        {
        }

        public GreenBlock(Texture2D image) : base(image)
        {
        }
    }
}
