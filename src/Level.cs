/*
 * Runs a level's tutorial as a sequence of TutorialBox steps indexed by counter, each identified
 * by its myID string. displayUpdate advances counter when the current step's goal is met, and
 * updateLevelState applies that step's effects each update: the time setting, timer rewards and
 * penalties, and moving or pausing grids. displayMessage draws the current box, and
 * checkTerminalCase reports when the player leaves the last one. Every method indexes
 * myTutorialBoxes[counter], so the array must hold at least one box.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace PixelMix
{
    class Level
    {
        /// <summary>
        /// Static, so one flag is shared by every level.
        /// </summary>
        public static bool levelStart = true;

        /// <summary>
        /// Time value exposed as accessTime. The tutorial steps set it to 200 during play steps and
        /// to -1 on pause and default steps.
        /// </summary>
        private int myMillSecPerPxWidth;
        /// <summary>
        /// Index of the current tutorial box. In this class only displayUpdate increases it, and it
        /// stops at the last index.
        /// </summary>
        public int counter = 0;
        /// <summary>
        /// Read by updateLevelState to apply a timer reward or penalty. It is not cleared there, so
        /// while it stays true each call applies the change again.
        /// </summary>
        public bool createdBlockRecently = false;
        public TutorialBox[] myTutorialBoxes;
        /// <summary>
        /// Instance-wide, so only the first moveGrid step a level reaches shifts its box; later
        /// moveGrid steps are not moved.
        /// </summary>
        bool moveGrid = true;

        public bool inTutorial = false;

        public Level(int millSecPerPxWidth)
        {
            myMillSecPerPxWidth = millSecPerPxWidth;
        }

        public Level(int millSecPerPxWidth, TutorialBox[] tutorialBoxes)
        {
            myMillSecPerPxWidth = millSecPerPxWidth;
            myTutorialBoxes = tutorialBoxes;
        }
        public int accessTime
        {
            get
            {
                return myMillSecPerPxWidth;
            }
            set
            {
                myMillSecPerPxWidth = value;
            }
        }

        public String getType()
        {
            return "Level";
        }

        /// <summary>
        /// Applies the current step's effects. On the timerStart, makeOrange and makeRed steps, a
        /// recently created block of the wanted type (BrownBlock, OrangeBlock or RedBlock)
        /// lengthens the timer by 50, and any other block shortens it by 35. Step IDs with no
        /// branch here leave everything unchanged.
        /// </summary>
        public void updateLevelState(KeyboardState keyAction, KeyboardState previousKeyAction, GamePadState controller, GamePadState previousController, GameBoard gameBoard, SidePanel actionPanel, Timer timer, ColorBlock createdBlock, FrenzyGrid frenzyGrid)
        {
            if (myTutorialBoxes[counter].myID.Equals("timerStart")) {
                accessTime = 200;

                if (createdBlockRecently)
                {
                    if (createdBlock is BrownBlock)
                    {
                        timer.changeTimerLength(50);
                    }
                    else
                    {
                        timer.changeTimerLength(-35);
                    }


                }

            }
            else if (myTutorialBoxes[counter].myID.Equals("pause") || myTutorialBoxes[counter].myID.Equals("default"))
            {
                //wait for enter key to be pressed
                accessTime = -1;
            }
            else if (myTutorialBoxes[counter].myID.Equals("makeOrange"))
            {
                accessTime = 200;
                if (createdBlockRecently)
                {
                    if (createdBlock is OrangeBlock)
                    {
                        timer.changeTimerLength(50);
                    }
                    else
                    {
                        timer.changeTimerLength(-35);
                    }


                }
            }

            else if (myTutorialBoxes[counter].myID.Equals("makeRed"))
            {
                accessTime = 200;
                if (createdBlockRecently)
                {

                    if (createdBlock is RedBlock)
                    {

                        timer.changeTimerLength(50);
                    }
                    else
                    {
                        timer.changeTimerLength(-35);
                    }


                }
            }

            else if (myTutorialBoxes[counter].myID.Equals("moveGrid")) {

                // Lifts the box by its own height plus 10 pixels, e.g. a 120-pixel-tall box moves
                // up 130.
                if (moveGrid)
                myTutorialBoxes[counter].accessPositionY -= myTutorialBoxes[counter].accessHeight + 10;
                moveGrid = false;

            }

            else if (myTutorialBoxes[counter].myID.Equals("pauseLevel")) {

                // Stops the frenzy grid through its own levelStart field, not the static
                // Level.levelStart.
                frenzyGrid.levelStart = false;

            }




        }

        /// <summary>
        /// Same step handling as the overload above, plus a stopBlocks step that sets the action
        /// level's speed and time to -1; only this overload acts on stopBlocks.
        /// </summary>
        public void updateLevelState(KeyboardState keyAction, KeyboardState previousKeyAction, GamePadState controller, GamePadState previousController, GameBoard gameBoard, SidePanel actionPanel, Timer timer, ColorBlock createdBlock, FrenzyGrid frenzyGrid, ActionLevel actionLevel)
        {

            if (myTutorialBoxes[counter].myID.Equals("timerStart")) {
                accessTime = 200;

                if (createdBlockRecently)
                {
                    if (createdBlock is BrownBlock)
                    {
                        timer.changeTimerLength(50);
                    }
                    else
                    {
                        timer.changeTimerLength(-35);
                    }


                }

            }
            else if (myTutorialBoxes[counter].myID.Equals("pause") || myTutorialBoxes[counter].myID.Equals("default"))
            {
                //wait for enter key to be pressed
                accessTime = -1;
            }
            else if (myTutorialBoxes[counter].myID.Equals("makeOrange"))
            {
                accessTime = 200;
                if (createdBlockRecently)
                {
                    if (createdBlock is OrangeBlock)
                    {
                        timer.changeTimerLength(50);
                    }
                    else
                    {
                        timer.changeTimerLength(-35);
                    }


                }
            }

            else if (myTutorialBoxes[counter].myID.Equals("makeRed"))
            {
                accessTime = 200;
                if (createdBlockRecently)
                {

                    if (createdBlock is RedBlock)
                    {

                        timer.changeTimerLength(50);
                    }
                    else
                    {
                        timer.changeTimerLength(-35);
                    }


                }
            }

            else if (myTutorialBoxes[counter].myID.Equals("moveGrid"))
            {

                if (moveGrid)
                    myTutorialBoxes[counter].accessPositionY -= myTutorialBoxes[counter].accessHeight + 10;
                moveGrid = false;

            }

            else if (myTutorialBoxes[counter].myID.Equals("pauseLevel"))
            {

                frenzyGrid.levelStart = false;

            }

            else if (myTutorialBoxes[counter].myID.Equals("stopBlocks"))
            {

                actionLevel.accessSpeed = -1;
                actionLevel.accessTime = -1;

            }
        }



        /// <summary>
        /// Advances counter when the current step's condition is met: a fresh Enter or Y press for
        /// message steps, four selected blocks, or SidePanel.numRedBlocks thresholds. counter stops
        /// at the last box, which only checkTerminalCase finishes.
        /// </summary>
        public void displayUpdate(KeyboardState keyAction, KeyboardState previousKeyAction, GamePadState controller, GamePadState previousController, GameBoard gameBoard, SidePanel actionPanel)
        {
            if (counter == myTutorialBoxes.Count() - 1)
                return;

            // Message steps need a fresh Enter or Y press, so holding the key advances only one
            // step.
            if (myTutorialBoxes[counter].myID.Equals("default") || myTutorialBoxes[counter].myID.Equals("pause") || myTutorialBoxes[counter].myID.Equals("moveGrid") || myTutorialBoxes[counter].myID.Equals("pauseLevel") || myTutorialBoxes[counter].myID.Equals("stopBlocks"))
            {
                if ((keyAction.IsKeyDown(Keys.Enter) && previousKeyAction.IsKeyUp(Keys.Enter))
                    || (controller.Buttons.Y == ButtonState.Pressed && previousController.Buttons.Y == ButtonState.Released)
                    )
                {
                    counter++;
                }
            }
            else if (myTutorialBoxes[counter].myID.Equals("createBlock"))
            {
                // Advances only when exactly four blocks are selected; with more or fewer it
                // waits.
                if (gameBoard.getSelectedBlocks(gameBoard.getCurrentBlocks()).Count() == 4)
                {
                    counter++;
                }

            }
            else if (myTutorialBoxes[counter].myID.Equals("timerStart"))
            {
                // The SidePanel.numRedBlocks goals differ per step: at least 10 for timerStart and
                // makeRed, at least 30 for makeOrange, and below 30 for usedPower.
                if (SidePanel.numRedBlocks >= 10)
                {
                    counter++;
                }

            }
            else if (myTutorialBoxes[counter].myID.Equals("makeOrange"))
            {
                if (SidePanel.numRedBlocks >= 30)
                {
                    counter++;
                }

            }
            else if (myTutorialBoxes[counter].myID.Equals("makeRed"))
            {
                if (SidePanel.numRedBlocks >= 10)
                {
                    counter++;
                }

            }

            else if (myTutorialBoxes[counter].myID.Equals("usedPower"))
            {
                if (SidePanel.numRedBlocks < 30)
                {
                    counter++;
                }

            }



        }

        /// <summary>
        /// Draws whichever box counter points to; whether anything appears still depends on that
        /// box's accessActive.
        /// </summary>
        public void displayMessage(GameTime gameTime, SpriteBatch spriteBatch, SpriteFont spriteFont, PictureGrid pictureGrid, ActionGrid actionGrid, FrenzyGrid frenzyGrid)
        {
            myTutorialBoxes[counter].drawMessage(gameTime, spriteBatch, spriteFont, pictureGrid, actionGrid, frenzyGrid);
        }

        public Boolean checkTerminalCase(KeyboardState keyAction, KeyboardState previousKeyAction, GamePadState controller, GamePadState previousController)
        {

            if (counter == myTutorialBoxes.Count() - 1)
            {
                // Exit needs a fresh B key or Y button press while on the last box; Y is the same
                // button that advances message steps.
                if ((keyAction.IsKeyDown(Keys.B) && previousKeyAction.IsKeyUp(Keys.B)) || (controller.Buttons.Y == ButtonState.Pressed && previousController.Buttons.Y == ButtonState.Released))
                    return true;
            }

            return false;
        }
    }
}
