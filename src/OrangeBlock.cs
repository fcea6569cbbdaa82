/*
 * Marks a color block as orange. It adds no state or behaviour to ColorBlock, and Level's
 * makeOrange step uses a type test on it to reward or penalize a created block.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace PixelMix
{
    class OrangeBlock : ColorBlock
    {
        public OrangeBlock(Rectangle position, Texture2D image, int ID)
            : base(position, image, ID)
        {

        }

        public OrangeBlock()
        {

        }

        public OrangeBlock(Texture2D image) : base(image)
        {
           
        }

    }
}
