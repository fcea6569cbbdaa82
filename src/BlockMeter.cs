using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace PixelMix
{
    /// <summary>
    /// One colour's meter beside the picture; GameBoard sets its width from how many cubes of its
    /// colour the picture still hides.
    /// </summary>
    class BlockMeter : SpriteObject
    {
        public BlockMeter(Rectangle position, Texture2D image)
            : base(position, image)
        {
        }
    }
}
