/*
 * A base sprite holding a destination rectangle, a texture and an active flag, with properties
 * that expose the rectangle whole or by X, Y, width and height. Subclasses such as ColorBlock set
 * these protected fields directly in their own constructors. rotate adds the elapsed seconds to an
 * angle kept under one full turn, then draws the texture spun about its centre.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace PixelMix
{
    public class SpriteObject
    {
        //properties
        protected Rectangle myPosition;
        protected Texture2D myImage;
        /// <summary>
        /// The constructors that take no active argument set this to true; the parameterless one
        /// leaves it false.
        /// </summary>
        protected bool myActive;

        /// <summary>
        /// Seconds in the last frame, overwritten on each rotate call.
        /// </summary>
        protected float elapsed;
        /// <summary>
        /// Radians, carried between rotate calls and wrapped into the range 0 to 2π.
        /// </summary>
        protected float RotationAngle;


        //defult constructor
        public SpriteObject()
        { }


        //overloaded constructors
        public SpriteObject(Rectangle position, Texture2D image, bool active)
        {
            myPosition = position;
            myImage = image;
            myActive = active;
        }

        public SpriteObject(Rectangle position, Texture2D image)
        {
            myPosition = position;
            myImage = image;
            myActive = true;
        }

        /// <summary>
        /// Leaves the rectangle all zero until accessPosition is set, so drawing before then covers
        /// no area.
        /// </summary>
        public SpriteObject(Texture2D image)
        {
            myImage = image;
            myActive = true;
        }


        #region Get/Set Definitions

        public Rectangle accessPosition
        {
            get
            {
                return myPosition;
            }

            set
            {
                myPosition = value;
            }
        }

        public int accessPositionX
        {
            get
            {
                return myPosition.X;
            }

            set
            {
                // Rectangle is a struct, so a stored position changes only when it is written
                // through the field itself; this setter edits myPosition in place.
                myPosition.X = value;
            }
        }

        public int accessPositionY
        {
            get
            {
                return myPosition.Y;
            }

            set
            {
                myPosition.Y = value;
            }
        }

        public int accessHeight
        {
            get
            {
                return myPosition.Height;
            }

            set
            {
                myPosition.Height = value;
            }
        }

        public int accessWidth
        {
            get
            {
                return myPosition.Width;
            }

            set
            {
                myPosition.Width = value;
            }
        }

        public Texture2D accessImage
        {
            get
            {
                return myImage;
            }

            set
            {
                myImage = value;
            }
        }

        public bool accessActive
        {
            get
            {
                return myActive;
            }

            set
            {
                myActive = value;
            }
        }
        #endregion

        public void rotate(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // The origin is half the texture size, e.g. 64x32 gives (32, 16); integer division
            // drops the half pixel on odd sizes.
            Vector2 ImageCenter = new Vector2();

            ImageCenter.X = accessImage.Width / 2;
            ImageCenter.Y = accessImage.Height / 2;

            // The angle grows by one radian per second, so a full turn takes about 6.28 seconds;
            // at 60 fps, each call adds about 0.0167.
            elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;

            //increment our rotation by the elapsed time
            RotationAngle = RotationAngle + elapsed;

            //get the full rotation
            float circle = MathHelper.Pi * 2;

            //keep the angle inside the circle so it doesnt overfloweverytime
            RotationAngle = RotationAngle % circle;

            //draw rotated around the image center at the sprite's position and size

            spriteBatch.Draw(accessImage, accessPosition, null, Color.White, RotationAngle, ImageCenter, SpriteEffects.None, 0f);
        }


    }
}
