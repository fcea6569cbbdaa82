using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

// Class Name: Menu
// Description: Derived from SpriteObject, adds support for various different menu objects
namespace PixelMix
{
    /// <summary>
    /// Menu draws one screen picked by its ID string and tracks which button is highlighted. The
    /// animation counters are static, so every menu shares one title animation.
    /// </summary>
    class Menu : SpriteObject
    {
        // Menu Title
        public string myID;

        // Local Menu Buttons
        public List<Button> myButtons = new List<Button>();
        /// <summary>
        /// Index into myButtons of the highlighted button. checkButtonPress keeps it between 0 and
        /// Count - 1, and it stays 0 when there are no buttons.
        /// </summary>
        public int buttonCounter = 0;

        // Pass the title to a global variable
        public static Texture2D titleScreen;

        // Moving Text Variables
        public static bool launchBlock = true;
        public static int blockCounter = 0;
        public static int timeCounter = 0;
        public static int pixMixMoveCounter = 0;

        // Constructor is just Rectangle and Image
        public Menu(Rectangle position, Texture2D image, List<Button> buttons, string ID)
            : base(position, image)
        {
            myID = ID;
            myButtons = buttons;
            // Each constructor that takes an ID overwrites the shared titleScreen, so the last
            // menu built decides its value.
            titleScreen = image;
        }

        // Constructor is just Rectangle and Image
        public Menu(Rectangle position, Texture2D image, string ID)
            : base(position, image)
        {
            myID = ID;
            titleScreen = image;

            myButtons = new List<Button>();
        }

        // Constructor is just Rectangle and Image
        public Menu(Rectangle position, Texture2D image)
            : base(position, image)
        {
            // myID stays null here, so none of the ID branches in drawMenu run and only the
            // background and buttons are drawn.
            myButtons = new List<Button>();

        }

        // Draws the correct menu, requires spritebatch and image
        public void drawMenu(SpriteBatch spriteBatch, Texture2D[] titlePageImages, SpriteObject[] titlePageObjects, GameTime gameTime)
        {

            // Must account for drawing the title right at the beginning
            spriteBatch.Draw(accessImage, accessPosition, Color.White);

            // Special code for title access
            if (myID == "Title Screen" || myID == "Campaign Screen" || myID == "Option Screen" || myID == "Picture Mode Tutorial" || myID == "Action Mode Tutorial" || myID == "Frenzy Mode Tutorial" || myID == "Main Controls")
            {

                // Expects titlePageObjects to hold at least 14 entries: 0 to 6 are the moving
                // blocks, 7 up to the second last are the title letters, and entry 13 is rotated.
                for (int i = 0; i < 7; i++)
                    spriteBatch.Draw(titlePageObjects[i].accessImage, titlePageObjects[i].accessPosition, Color.White);

                // Code for the moving title text
                if (launchBlock)
                {
                    // One more block is released each time launchBlock is set, up to all seven.
                    // Clearing the flag straight away keeps it to one block per launch.
                    if (blockCounter < 7)
                        blockCounter++;

                    launchBlock = false;
                }

                // Fires on the frame that passes a whole 0 or 500 milliseconds. After four ticks,
                // about two seconds, the next block is launched.
                if (gameTime.TotalGameTime.TotalMilliseconds % 500 < gameTime.ElapsedGameTime.TotalMilliseconds)
                {
                    timeCounter++;

                    if (timeCounter == 4)
                    {
                        launchBlock = true;
                        timeCounter = 0;
                    }
                }

                // Each block follows a fixed path made of straight legs. Each leg only starts when
                // a coordinate equals an exact value, so starting positions must be aligned to the
                // step sizes or a block stops partway.
                for (int i = 0; i < blockCounter; i++)
                {
                    if (titlePageObjects[i].accessPositionY < 182)
                        titlePageObjects[i].accessPositionY += 2;
                    else if (titlePageObjects[i].accessPositionY == 182 && titlePageObjects[i].accessPositionX < 555)
                        titlePageObjects[i].accessPositionX += 1;
                    else if (titlePageObjects[i].accessPositionX == 555 && titlePageObjects[i].accessPositionY < 385)
                        titlePageObjects[i].accessPositionY += 2;
                    else if (titlePageObjects[i].accessPositionY == 386 && titlePageObjects[i].accessPositionX < 840)
                        titlePageObjects[i].accessPositionX += 1;
                    else if (titlePageObjects[i].accessPositionX == 840 && titlePageObjects[i].accessPositionY < 430)
                        titlePageObjects[i].accessPositionY += 2;
                    else if (titlePageObjects[i].accessPositionY < 450)
                    {
                        // The diagonal leg runs until Y reaches 450, then the last leg drops to
                        // 500.
                        titlePageObjects[i].accessPositionY += 1;
                        titlePageObjects[i].accessPositionX += 1;
                    }
                    else if (titlePageObjects[i].accessPositionY < 500)
                    {
                        titlePageObjects[i].accessPositionY += 1;

                        if (titlePageObjects[i].accessPositionY == 500)
                        {
                            // At Y = 500 the block jumps back to 180,110 and runs the path again.
                            titlePageObjects[i].accessPositionX = 180;
                            titlePageObjects[i].accessPositionY = 110;
                        }
                    }
                }

                // Second Move For Pix Mix Title
                for (int i = 7; i < titlePageObjects.Count() - 1; i++)
                {
                    // The letters rise one pixel per frame for the first 300 frames only. The
                    // counter keeps counting afterwards and is never reset, so showing the title
                    // again does not repeat the rise.
                    if (pixMixMoveCounter < 300)
                        titlePageObjects[i].accessPositionY -= 1;
                }

                pixMixMoveCounter++;

                // Draw the title text
                spriteBatch.Draw(titlePageImages[0], new Rectangle(150, 78, 96, 96), Color.White);
                spriteBatch.Draw(titlePageImages[1], new Rectangle(78, 200, 480, 96), Color.White);

                // Drawn between the two bars so the rotating piece sits above the first bar and
                // below the second.
                titlePageObjects[13].rotate(gameTime, spriteBatch);

                spriteBatch.Draw(titlePageImages[1], new Rectangle(370, 400, 480, 96), Color.White);
                spriteBatch.Draw(titlePageImages[3], new Rectangle(835, 465, 144, 192), Color.White);
                spriteBatch.Draw(titlePageImages[2], new Rectangle(480, 20, 100, 100), Color.White);
                spriteBatch.Draw(titlePageImages[2], new Rectangle(800, 40, 144, 144), Color.White);
                spriteBatch.Draw(titlePageImages[2], new Rectangle(740, 85, 60, 60), Color.White);
                spriteBatch.Draw(titlePageImages[2], new Rectangle(830, 185, 100, 100), Color.White);

                for (int i = 7; i < titlePageObjects.Count() - 1; i++)
                    spriteBatch.Draw(titlePageObjects[i].accessImage, titlePageObjects[i].accessPosition, Color.White);

                // Sub-Menu Screen
                spriteBatch.Draw(titlePageImages[4], new Rectangle(64, 670, 830, 110), Color.White);
            }

            // Special code for campaign screen
            if (myID == "Campaign Screen" || myID == "Option Screen" || myID == "Picture Mode Tutorial" || myID == "Action Mode Tutorial" || myID == "Frenzy Mode Tutorial")
            {
                // Draw Background
                spriteBatch.Draw(titlePageImages[5], new Rectangle(100, 100, 800, 600), Color.White);

                // Draw farther sub menu screens
                if (myID == "Picture Mode Tutorial")
                    spriteBatch.Draw(titlePageImages[6], new Rectangle(367, 280, 251, 236), Color.White);
                else if (myID == "Action Mode Tutorial")
                    spriteBatch.Draw(titlePageImages[7], new Rectangle(367, 280, 251, 236), Color.White);
                else if (myID == "Frenzy Mode Tutorial")
                    spriteBatch.Draw(titlePageImages[8], new Rectangle(367, 280, 251, 236), Color.White);
            }

            // Main Controls Screen
            if (myID == "Main Controls")
            {
                // Draw Title
                spriteBatch.Draw(titlePageImages[9], new Rectangle(150, 65, 670, 640), Color.White);

                // Draw controller
                spriteBatch.Draw(titlePageImages[10], new Rectangle(200, 200, 520, 384), Color.White);
            }
            // Draw all buttons
            for (int i = 0; i < myButtons.Count; i++)
            {
                // The highlighted button is not drawn any differently here; buttonCounter only
                // tracks which one is selected.
                spriteBatch.Draw(myButtons[i].accessImage, myButtons[i].accessPosition, Color.White);
            }
        }

        
        // Check if the player pressed a button to navigate the menus
        // true is navigate vertical, false is navigate horizontal
        public void checkButtonPress(bool vertical, KeyboardState keyAction, KeyboardState previousKeyAction, GamePadState controller, GamePadState previousController)
        {
            // The left stick, or W S (vertical) and A D (horizontal) on the keyboard. Comparing
            // against the previous state means one push moves the selection one step. Movement
            // stops at the ends instead of wrapping.
            if (vertical)
            {
                // Check if pressing up
                if ((controller.IsButtonDown(Buttons.LeftThumbstickUp) && previousController.IsButtonUp(Buttons.LeftThumbstickUp)) || (keyAction.IsKeyDown(Keys.W) && previousKeyAction.IsKeyUp(Keys.W)))
                {
                    if (buttonCounter > 0)
                        buttonCounter -= 1;

                }
                else if ((controller.IsButtonDown(Buttons.LeftThumbstickDown) && previousController.IsButtonUp(Buttons.LeftThumbstickDown)) || (keyAction.IsKeyDown(Keys.S) && previousKeyAction.IsKeyUp(Keys.S)))
                {
                    if (buttonCounter < myButtons.Count - 1)
                        buttonCounter += 1;
                }
            }
            else
            {
                // Check if pressing right
                if ((controller.IsButtonDown(Buttons.LeftThumbstickRight) && previousController.IsButtonUp(Buttons.LeftThumbstickRight)) || (keyAction.IsKeyDown(Keys.D) && previousKeyAction.IsKeyUp(Keys.D)))
                {
                    if (buttonCounter < myButtons.Count - 1)
                        buttonCounter += 1;
                }
                else if ((controller.IsButtonDown(Buttons.LeftThumbstickLeft) && previousController.IsButtonUp(Buttons.LeftThumbstickLeft)) || (keyAction.IsKeyDown(Keys.A) && previousKeyAction.IsKeyUp(Keys.A)))
                {
                    if (buttonCounter > 0)
                        buttonCounter -= 1;
                }
            }
        }
    }
}
