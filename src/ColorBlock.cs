using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;


namespace PixelMix
{
    /// <summary>
    /// A grid block with an ID, a selected image, and falling state used to drop it into gaps left
    /// by removed blocks.
    /// </summary>
    public class ColorBlock : SpriteObject
    {
        protected bool selected; // block is selected tom be removed
        protected int myID;// color block ID for switch statements
        protected Texture2D myImageSelected; //seleced image
        protected bool destroyed; //to be destroyed
        protected bool falling = false; //signature that tells me it the block is falling
        protected int fallingCounter = 0; //counts how far the block has fallen
        protected int numBlocksSelectedInCol = 0; //reads multiple selected blocksin a column



        #region ColorBlock Constructors

        public ColorBlock()
        { }

        public ColorBlock(Texture2D image)
        {
            myImage = image;
            myActive = true;
        }

        public ColorBlock(Texture2D image, int ID)
        {
            myImage = image;
            myActive = true;
            myID = ID;
        }

        public ColorBlock(Texture2D image, Rectangle position)
        {
            myPosition = position;
            myImage = image;
            myActive = true;
        }

        public ColorBlock(Rectangle position, Texture2D image, int ID)
        {
            myPosition = position;
            myImage = image;
            selected = false;
            myActive = true;
            destroyed = false;
            myID = ID;
        }

        /// <summary>
        /// Only this constructor sets myImageSelected; blocks made by the others have no selected
        /// image to draw.
        /// </summary>
        public ColorBlock(Rectangle position, Texture2D image, Texture2D imageSelected, int ID)
        {
            myPosition = position;
            myImage = image;
            myImageSelected = imageSelected;
            selected = false;
            myActive = true;
            destroyed = false;
            myID = ID;
        }

        #endregion


        public void Draw(SpriteBatch spriteBatch)
        {
            if (accessActive)
            {
                // The selected image replaces the normal one while selected; inactive blocks are
                // not drawn at all.
                if (!accessSelected)
                    spriteBatch.Draw(accessImage, accessPosition, Color.White);

                else if (accessSelected)
                    spriteBatch.Draw(myImageSelected, accessPosition, Color.White);
            }
        }

        #region Get/Set Defintions

        public bool accessSelected
        {
            get
            {
                return selected;
            }

            set
            {
                selected = value;
            }
        }

        public bool accessDestroyed
        {
            get
            {
                return destroyed;
            }

            set
            {
                destroyed = value;
            }
        }

        public int accessID
        {
            get
            {
                return myID;
            }

            set
            {
                myID = value;
            }
        }

        public bool accessFalling
        {
            get
            {
                return falling;
            }

            set
            {
                falling = value;
            }
        }

        /// <summary>
        /// The number of selected blocks under this one in its column, which sets how far it
        /// falls.
        /// </summary>
        public int accessNumBlocksSelectedInCol
        {
            get
            {
                return numBlocksSelectedInCol;

            }
            set
            {
                numBlocksSelectedInCol = value;
            }
        }
        #endregion

        //function updates the falling counter
        public void updateFallingCounter()
        {
            // The drop limit is 50.5 pixels per removed block, e.g. 2 blocks gives 101, so it
            // steps at 3 pixels until fallingCounter passes it (102).
            if (fallingCounter <= 48 * numBlocksSelectedInCol + 2.5 * numBlocksSelectedInCol) //accounting for 60fps or 30fps
            {
                // The counter and Y position move together so the counter always equals the
                // distance fallen.
                fallingCounter += 3;
                accessPositionY += 3;
                falling = true;

            }
            else
            {
                // Reset here so the next fall starts from zero; calling again after this starts a
                // new drop only if accessNumBlocksSelectedInCol is set again.
                fallingCounter = 0;
                numBlocksSelectedInCol = 0;
                falling = false;
            }

        }


     

        
    }
}
