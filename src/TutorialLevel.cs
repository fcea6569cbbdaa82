/*
 * Steps the player through a list of tutorial boxes indexed by counter. displayUpdate advances
 * counter when the current box's condition is met, and updateLevelState sets the step's time value
 * and changes the timer for created blocks. displayMessage draws the current box, and
 * checkTerminalCase ends the tutorial from the last box. The list must hold at least one box,
 * since the update and draw methods index it by counter.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PixelMix
{
    class TutorialLevel : Level
    {
        public List<TutorialBox> myTutorialBoxes;
        public int counter = 0;
        public static int levelCounter = 0;
        public static bool levelStart = true;
        /// <summary>
        /// Read by updateLevelState to decide whether to judge createdBlock. This class never
        /// clears it, so while it stays true each call applies the timer change again.
        /// </summary>
        public bool createdBlockRecently = false;


        /// <summary>
        /// Keeps the caller's list itself, and counter starts at the first box.
        /// </summary>
        public TutorialLevel(List<TutorialBox> tutorialBoxes, int time)
            : base(time)
        {
            myTutorialBoxes = tutorialBoxes;
        }

        public void updateLevelState(Microsoft.Xna.Framework.Input.KeyboardState keyAction, Microsoft.Xna.Framework.Input.KeyboardState previousKeyAction,
                                     Microsoft.Xna.Framework.Input.GamePadState controller, Microsoft.Xna.Framework.Input.GamePadState previousController, 
                                     GameBoard gameBoard, SidePanel actionPanel, Timer timer, ColorBlock createdBlock)
        {
            // Practice steps set accessTime to 200, and pause and default steps set it to -1; any
            // other ID leaves it as it was. In a practice step, a recent block of the target
            // colour (brown, orange or red) adds 50 to the timer, and any other block takes 35
            // off.
            if (myTutorialBoxes[counter].myID == "timerStart")
            {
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
            else if (myTutorialBoxes[counter].myID == "pause" || myTutorialBoxes[counter].myID == "default")
            {
                accessTime = -1;
            }
            else if (myTutorialBoxes[counter].myID == "makeOrange")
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
            else if (myTutorialBoxes[counter].myID == "makeRed")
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

        }

        /// <summary>
        /// Text steps move on when Enter or Y is newly pressed, not held. Practice steps move on
        /// from the shared red-block count or from four selected blocks. counter stops at the last
        /// box, which only checkTerminalCase finishes.
        /// </summary>
        public void displayUpdate(Microsoft.Xna.Framework.Input.KeyboardState keyAction, Microsoft.Xna.Framework.Input.KeyboardState previousKeyAction,
                                  Microsoft.Xna.Framework.Input.GamePadState controller, Microsoft.Xna.Framework.Input.GamePadState previousController, 
                                  GameBoard gameBoard, SidePanel actionPanel)
        {
            if (counter == myTutorialBoxes.Count() - 1)
                return;
            if (myTutorialBoxes[counter].myID == "default" || myTutorialBoxes[counter].myID == "pause" || myTutorialBoxes[counter].myID == "moveGrid")
            {
                if (keyAction.IsKeyDown(Microsoft.Xna.Framework.Input.Keys.Enter) && previousKeyAction.IsKeyUp(Microsoft.Xna.Framework.Input.Keys.Enter)
                    || controller.Buttons.Y == Microsoft.Xna.Framework.Input.ButtonState.Pressed && previousController.Buttons.Y == Microsoft.Xna.Framework.Input.ButtonState.Released)
                {
                    counter++;
                }
            }
            else if (myTutorialBoxes[counter].myID == "createBlock")
            {
                // Needs exactly four selected blocks; five or more will not advance.
                if (gameBoard.getSelectedBlocks(gameBoard.getCurrentBlocks()).Count() == 4)
                {
                    counter++;
                }
            }
            else if (myTutorialBoxes[counter].myID == "timerStart")
            {
                // Thresholds on the shared red-block count: timerStart and makeRed advance at 10
                // or more and makeOrange at 30 or more, while usedPower advances once the count
                // drops below 30.
                if (SidePanel.numRedBlocks >= 10)
                {
                    counter++;
                }
            }
            else if (myTutorialBoxes[counter].myID == "makeOrange")
            {
                if (SidePanel.numRedBlocks >= 30)
                {
                    counter++;
                }
            }
            else if (myTutorialBoxes[counter].myID == "makeRed")
            {
                if (SidePanel.numRedBlocks >= 10)
                {
                    counter++;
                }
            }
            else if (myTutorialBoxes[counter].myID == "usedPower")
            {
                if (SidePanel.numRedBlocks < 30)
                {
                    counter++;
                }
            }
        }

        /// <summary>
        /// Draws only the current box and passes all three grids along to its drawMessage.
        /// </summary>
        public void displayMessage(GameTime gameTime, SpriteBatch spriteBatch, SpriteFont spriteFont, PictureGrid pictureGrid, ActionGrid actionGrid, FrenzyGrid frenzyGrid)
        {
            myTutorialBoxes[counter].drawMessage(gameTime, spriteBatch, spriteFont, pictureGrid, actionGrid, frenzyGrid);
        }

        /// <summary>
        /// Finishes on a fresh B key press or a fresh Y button press at the last box. Y is free for
        /// this because displayUpdate returns early at that box.
        /// </summary>
        public bool checkTerminalCase(Microsoft.Xna.Framework.Input.KeyboardState keyAction, Microsoft.Xna.Framework.Input.KeyboardState previousKeyAction,
                                      Microsoft.Xna.Framework.Input.GamePadState controller, Microsoft.Xna.Framework.Input.GamePadState previousController)
        {
            if (counter == myTutorialBoxes.Count() - 1)
            {
                if (keyAction.IsKeyDown(Microsoft.Xna.Framework.Input.Keys.B) && previousKeyAction.IsKeyUp(Microsoft.Xna.Framework.Input.Keys.B)
                    || controller.Buttons.Y == Microsoft.Xna.Framework.Input.ButtonState.Pressed && previousController.Buttons.Y == Microsoft.Xna.Framework.Input.ButtonState.Released)
                   return true;
            }
            return false;
        }



    }
}
