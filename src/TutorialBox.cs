/*
 * Holds one tutorial step shown as a sprite with a text message, identified by an ID string that
 * Level compares to choose the step's behaviour and its condition for advancing.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace PixelMix
{
    class TutorialBox : SpriteObject
    {
        public String myMessage;
        /// <summary>
        /// Only the second constructor sets this; the first leaves it null.
        /// </summary>
        public SpriteObject[] myImages;
        public String myID;
        public int timeCounter = 0;

        public TutorialBox(Rectangle position, Texture2D image, String message, String ID)
            : base(position, image)
        {
            myMessage = message;
            myID = ID;
        }

        public TutorialBox(Rectangle position, Texture2D image, String message, SpriteObject[] images, String ID)
            : base(position, image)
        {
            myMessage = message;
            myImages = images;
            myID = ID;
        }

        /// <summary>
        /// Draws only while accessActive. The background is stretched 20 pixels wider and taller
        /// than the box, and the text starts 5 pixels in from the box's top-left corner, e.g. a 200
        /// by 100 box draws a 220 by 120 background.
        /// </summary>
        public void drawMessage(GameTime gameTime, SpriteBatch spriteBatch, SpriteFont spriteFont, PictureGrid pictureGrid, ActionGrid actionGrid, FrenzyGrid frenzyGrid)
        {
            
            if (accessActive)
            {
                spriteBatch.Draw(this.accessImage, new Rectangle(this.accessPosition.X, this.accessPosition.Y, this.accessWidth + 20, this.accessHeight + 20), Color.White);
                spriteBatch.DrawString(spriteFont, this.myMessage, new Vector2(this.accessPositionX + 5, this.accessPositionY + 5), Color.White);
            }
        }
    }
}
