/*
 * A ColorBlock subtype with no members of its own; its constructors only fill inherited fields,
 * and none of them sets the selected-state image.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace PixelMix
{
    #region BrownBlock

    class BrownBlock : ColorBlock
    {
        public BrownBlock(Rectangle position, Texture2D image, int ID)
        {
            myPosition = position;
            myImage = image;
            selected = false;
            myActive = true;
            destroyed = false;
            myID = ID;
        }
        public BrownBlock()
        { }

        /// <summary>
        /// Leaves the position, ID and the other flags at their defaults.
        /// </summary>
        public BrownBlock(Texture2D image)
        {
            myImage = image;
            myActive = true;
        }

    }

    #endregion

}
