using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace PixelMix
{
    /// <summary>
    /// Side panel beside the board. It holds the red, blue and yellow block counters, the selected
    /// power strength and the cursor index (0 to 4) that picks which power Enter or A activates.
    /// </summary>
    class SidePanel:SpriteObject
    {
        /// <summary>
        /// The three counters are static, so every SidePanel instance shares them. updateCounters
        /// adds to them and checkCounters takes a spend out of them.
        /// </summary>
        public static int numRedBlocks = 0; //This variable stores the number of red blocks that are required to be placed down
        public static int numBlueBlocks = 0;//This variable stores the number of blue blocks that are required to be placed down
        public static int numYellowBlocks = 0;//This variable stores the number of yellow blocks that are required to be placed down

        /// <summary>
        /// Point cost of the mode upgrade at cursor index 4, which the draw code prints.
        /// </summary>
        public int pointsNeeded = 500; //variable used to store various points related to the various bonus modes
        /// <summary>
        /// Kept between 0 and 3 by updateCursor. One value drives both the block cost (15 per step)
        /// and the number of converted blocks (6 per step). Strength 0 costs nothing and converts
        /// nothing.
        /// </summary>
        public int modePowerStrength = 0; //Variable that controls the power of the various modes (Strength 0 = 1, strength 1 = 2, strength 2 = 3, strength 3 = 4)

        /// <summary>
        /// Kept between 0 and 4 by updateCursor. 0 to 2 are the red, blue and yellow blocks, 3 is
        /// the time freeze and 4 is the mode upgrade.
        /// </summary>
        public int cursorCounter = 0; //Variable that represents the position the cursor is hovering over

        //Default constructor; simply passes in the default info for the position and image
        public SidePanel(Rectangle position, Texture2D image)
            :base(position, image)
        {
        }

        //Draw method; draws all the information on the Side panel
        public void draw(SpriteBatch spriteBatch, SpriteFont spriteFont, Texture2D[] blockImages, Texture2D[] numberImages, Texture2D[] modeIcons, List<Level> currentLevel, int levelCounter)
        {
            // The panel background is drawn first so the text and icons that follow appear on top
            // of it.
            spriteBatch.Draw(accessImage, accessPosition, Color.White); //Draws the abstract image

            //Draws various strings that tell the player how many blocks are required
            spriteBatch.DrawString(spriteFont, "Blocks: " + numRedBlocks, new Vector2((accessPositionX + 40), (accessPositionY + 115)), Color.White);
            // Matches the deduction in checkCounters. For example, strength 3 shows a cost of 45.
            spriteBatch.DrawString(spriteFont, "Cost: " + (15 * modePowerStrength), new Vector2((accessPositionX + 53), (accessPositionY + 133)), Color.White);

            //Draws the red block
            spriteBatch.Draw(blockImages[0], new Rectangle(accessPosition.X + 50, accessPositionY + 65, 49, 48), Color.White);
            
            //The following if statements draw the quantities icon that represent how many blocks are given to the player that are required. As the power of the mode increases,
            //The more of the block there will be. For example, 6 blocks will be given when power is 1, 12 are given when power is 2, and 18 with three.
            if (modePowerStrength == 0)
            {
                // The three digit icons stack at 16 pixel steps (Y+65, +81, +97) beside the red
                // block. Which numberImages entries appear depends only on modePowerStrength. If
                // modePowerStrength is outside 0 to 3, no digits are drawn.
                spriteBatch.Draw(numberImages[0], new Rectangle(accessPosition.X + 100, accessPositionY + 65, 16, 16), Color.White);
                spriteBatch.Draw(numberImages[2], new Rectangle(accessPosition.X + 100, accessPositionY + 81, 16, 16), Color.White);
                spriteBatch.Draw(numberImages[4], new Rectangle(accessPosition.X + 100, accessPositionY + 97, 16, 16), Color.White);
            }
            else if (modePowerStrength == 1)
            {
                spriteBatch.Draw(numberImages[1], new Rectangle(accessPosition.X + 100, accessPositionY + 65, 16, 16), Color.White);
                spriteBatch.Draw(numberImages[2], new Rectangle(accessPosition.X + 100, accessPositionY + 81, 16, 16), Color.White);
                spriteBatch.Draw(numberImages[4], new Rectangle(accessPosition.X + 100, accessPositionY + 97, 16, 16), Color.White);
            }
            else if (modePowerStrength == 2)
            {
                spriteBatch.Draw(numberImages[1], new Rectangle(accessPosition.X + 100, accessPositionY + 65, 16, 16), Color.White);
                spriteBatch.Draw(numberImages[3], new Rectangle(accessPosition.X + 100, accessPositionY + 81, 16, 16), Color.White);
                spriteBatch.Draw(numberImages[4], new Rectangle(accessPosition.X + 100, accessPositionY + 97, 16, 16), Color.White);
            }
            else if (modePowerStrength == 3)
            {
                spriteBatch.Draw(numberImages[1], new Rectangle(accessPosition.X + 100, accessPositionY + 65, 16, 16), Color.White);
                spriteBatch.Draw(numberImages[3], new Rectangle(accessPosition.X + 100, accessPositionY + 81, 16, 16), Color.White);
                spriteBatch.Draw(numberImages[5], new Rectangle(accessPosition.X + 100, accessPositionY + 97, 16, 16), Color.White);
            }

            //Draws various strings that tell the player how many blocks are required
            spriteBatch.DrawString(spriteFont, "Blocks: " + numBlueBlocks, new Vector2((accessPositionX + 40), (accessPositionY + 250)), Color.White);
            // Same cost formula as the red row, offset 135 pixels lower for the blue row.
            spriteBatch.DrawString(spriteFont, "Cost: " + (15 * modePowerStrength), new Vector2((accessPositionX + 53), (accessPositionY + 268)), Color.White);

            //Draws the Blue block
            spriteBatch.Draw(blockImages[2], new Rectangle(accessPosition.X + 50, accessPositionY + 200, 49, 48), Color.White);

            //The following if statements draw the quantities icon that represent how many blocks are given to the player that are required. As the power of the mode increases,
            //The more of the block there will be. For example, 6 blocks will be given when power is 1, 12 are given when power is 2, and 18 with three.
            if (modePowerStrength == 0)
            {
                spriteBatch.Draw(numberImages[0], new Rectangle(accessPosition.X + 100, accessPositionY + 200, 16, 16), Color.White);
                spriteBatch.Draw(numberImages[2], new Rectangle(accessPosition.X + 100, accessPositionY + 216, 16, 16), Color.White);
                spriteBatch.Draw(numberImages[4], new Rectangle(accessPosition.X + 100, accessPositionY + 232, 16, 16), Color.White);
            }
            else if (modePowerStrength == 1)
            {
                spriteBatch.Draw(numberImages[1], new Rectangle(accessPosition.X + 100, accessPositionY + 200, 16, 16), Color.White);
                spriteBatch.Draw(numberImages[2], new Rectangle(accessPosition.X + 100, accessPositionY + 216, 16, 16), Color.White);
                spriteBatch.Draw(numberImages[4], new Rectangle(accessPosition.X + 100, accessPositionY + 232, 16, 16), Color.White);
            }
            else if (modePowerStrength == 2)
            {
                spriteBatch.Draw(numberImages[1], new Rectangle(accessPosition.X + 100, accessPositionY + 200, 16, 16), Color.White);
                spriteBatch.Draw(numberImages[3], new Rectangle(accessPosition.X + 100, accessPositionY + 216, 16, 16), Color.White);
                spriteBatch.Draw(numberImages[4], new Rectangle(accessPosition.X + 100, accessPositionY + 232, 16, 16), Color.White);
            }
            else if (modePowerStrength == 3)
            {
                spriteBatch.Draw(numberImages[1], new Rectangle(accessPosition.X + 100, accessPositionY + 200, 16, 16), Color.White);
                spriteBatch.Draw(numberImages[3], new Rectangle(accessPosition.X + 100, accessPositionY + 216, 16, 16), Color.White);
                spriteBatch.Draw(numberImages[5], new Rectangle(accessPosition.X + 100, accessPositionY + 232, 16, 16), Color.White);
            }

            //Draws various strings that tell the player how many blocks are required
            spriteBatch.DrawString(spriteFont, "Blocks: " + numYellowBlocks, new Vector2((accessPositionX + 40), (accessPositionY + 385)), Color.White);
            // Same cost formula again, for the yellow row a further 135 pixels down.
            spriteBatch.DrawString(spriteFont, "Cost: " + (15 * modePowerStrength), new Vector2((accessPositionX + 53), (accessPositionY + 403)), Color.White);

            //Draws the Yellow block
            spriteBatch.Draw(blockImages[4], new Rectangle(accessPosition.X + 50, accessPositionY + 335, 49, 48), Color.White);

            //The following if statements draw the quantities icon that represent how many blocks are given to the player that are required. As the power of the mode increases,
            //The more of the block there will be. For example, 6 blocks will be given when power is 1, 12 are given when power is 2, and 18 with three.
            if (modePowerStrength == 0)
            {
                spriteBatch.Draw(numberImages[0], new Rectangle(accessPosition.X + 100, accessPositionY + 335, 16, 16), Color.White);
                spriteBatch.Draw(numberImages[2], new Rectangle(accessPosition.X + 100, accessPositionY + 351, 16, 16), Color.White);
                spriteBatch.Draw(numberImages[4], new Rectangle(accessPosition.X + 100, accessPositionY + 367, 16, 16), Color.White);
            }
            else if (modePowerStrength == 1)
            {
                spriteBatch.Draw(numberImages[1], new Rectangle(accessPosition.X + 100, accessPositionY + 335, 16, 16), Color.White);
                spriteBatch.Draw(numberImages[2], new Rectangle(accessPosition.X + 100, accessPositionY + 351, 16, 16), Color.White);
                spriteBatch.Draw(numberImages[4], new Rectangle(accessPosition.X + 100, accessPositionY + 367, 16, 16), Color.White);
            }
            else if (modePowerStrength == 2)
            {
                spriteBatch.Draw(numberImages[1], new Rectangle(accessPosition.X + 100, accessPositionY + 335, 16, 16), Color.White);
                spriteBatch.Draw(numberImages[3], new Rectangle(accessPosition.X + 100, accessPositionY + 351, 16, 16), Color.White);
                spriteBatch.Draw(numberImages[4], new Rectangle(accessPosition.X + 100, accessPositionY + 367, 16, 16), Color.White);
            }
            else if (modePowerStrength == 3)
            {
                spriteBatch.Draw(numberImages[1], new Rectangle(accessPosition.X + 100, accessPositionY + 335, 16, 16), Color.White);
                spriteBatch.Draw(numberImages[3], new Rectangle(accessPosition.X + 100, accessPositionY + 351, 16, 16), Color.White);
                spriteBatch.Draw(numberImages[5], new Rectangle(accessPosition.X + 100, accessPositionY + 367, 16, 16), Color.White);
            }

            //If the game mode isn't story, draw the icons for the modes
            if (currentLevel.Count != 0)
            {
                // Only drawn when a level list exists. The time freeze icon is at Y+450, which is
                // where cursor index 3 points. Its 300 cost must match the check in updateCursor.
                spriteBatch.Draw(modeIcons[3], new Rectangle(accessPositionX + 58, accessPositionY + 450, 49, 48), Color.White);
                spriteBatch.DrawString(spriteFont, "Cost: " + 300, new Vector2((accessPositionX + 40), (accessPositionY + 503)), Color.White);

                //For all three modes in Peters Village, draw the icons
                if (currentLevel[levelCounter] is PictureLevel)
                {
                    // levelCounter must be a valid index into currentLevel here. The second icon
                    // is picked by the runtime level type. If the level is none of the three
                    // types, the slot stays empty.
                    spriteBatch.Draw(modeIcons[0], new Rectangle(accessPositionX + 58, accessPositionY + 550, 49, 48), Color.White);
                    spriteBatch.DrawString(spriteFont, "Cost: " + pointsNeeded, new Vector2((accessPositionX + 40), (accessPositionY + 603)), Color.White);
                }
                else if (currentLevel[levelCounter] is ActionLevel)
                {
                    spriteBatch.Draw(modeIcons[1], new Rectangle(accessPositionX + 58, accessPositionY + 550, 49, 48), Color.White);
                    spriteBatch.DrawString(spriteFont, "Cost: " + pointsNeeded, new Vector2((accessPositionX + 40), (accessPositionY + 603)), Color.White);
                }
                else if (currentLevel[levelCounter] is FrenzyLevel)
                {
                    spriteBatch.Draw(modeIcons[2], new Rectangle(accessPositionX + 58, accessPositionY + 550, 49, 48), Color.White);
                    spriteBatch.DrawString(spriteFont, "Cost: " + pointsNeeded, new Vector2((accessPositionX + 40), (accessPositionY + 603)), Color.White);
                }
                
            }
        }

        //This method controls how the cursor selector moves along the side panel, allows the user to select a power level and various options
        public void updateCursor(Cursor cursor, KeyboardState keyAction, KeyboardState previousKeyAction, GamePadState controller, GamePadState previousController, GameBoard gameBoard, PlayerInfo playerInfo, Texture2D[] images, List<Level> currentLevel, int levelCounter, PictureGrid pictureGrid, List<BlockMeter> blockMeters, Timer timer, GameTime gameTime, AudioManager soundEffect, bool mute)
        {
            //When the player tries to scroll down, the cursor will scroll down to a maximum of 4
            if (keyAction.IsKeyDown(Keys.S) && previousKeyAction.IsKeyUp(Keys.S) || controller.IsButtonDown(Buttons.LeftThumbstickDown) && previousController.IsButtonUp(Buttons.LeftThumbstickDown) || controller.IsButtonDown(Buttons.DPadDown) && previousController.IsButtonUp(Buttons.DPadDown))
            {
                // Inputs are edge-triggered: an action fires only when the key or button is down
                // now and was up last frame, so holding it moves the cursor once. The else-if
                // chain allows one action per frame, with down checked first.
                if (cursorCounter < 4)
                    cursorCounter += 1;

                
            }
            //When the player tries to scroll up, the cursor will scroll up to a minimum of 0
            else if (keyAction.IsKeyDown(Keys.W) && previousKeyAction.IsKeyUp(Keys.W) || controller.IsButtonDown(Buttons.LeftThumbstickUp) && previousController.IsButtonUp(Buttons.LeftThumbstickUp) || controller.IsButtonDown(Buttons.DPadUp) && previousController.IsButtonUp(Buttons.DPadUp))
            {
                // Stops at 0 so the cursor index can never go negative.
                if(cursorCounter >= 1)
                    cursorCounter -= 1;
                
            }

            //When the player tries to select a mode power, then they may select one. Selecting another one simply deselects the previous one.
            //The higher the mode power, the more blocks are given.
            else if (keyAction.IsKeyDown(Keys.D) && previousKeyAction.IsKeyUp(Keys.D) || controller.IsButtonDown(Buttons.RightThumbstickUp) && previousController.IsButtonUp(Buttons.RightThumbstickUp))
            {
                // Caps the strength at 3, because the increase only happens from 2 or below.
                if (modePowerStrength <= 2)
                    modePowerStrength += 1;
            }
            else if (keyAction.IsKeyDown(Keys.A) && previousKeyAction.IsKeyUp(Keys.A) || controller.IsButtonDown(Buttons.RightThumbstickDown) && previousController.IsButtonUp(Buttons.RightThumbstickDown))
            {
                // Stops at 0. At 0 a block purchase costs nothing and converts nothing.
                if (modePowerStrength >= 1)
                    modePowerStrength -= 1;
            }

            //When the player tries to select their currently hovered object, and has enough points to do so, it currently performs the necessary operation.
            else if (keyAction.IsKeyDown(Keys.Enter) && previousKeyAction.IsKeyUp(Keys.Enter) || controller.Buttons.A == ButtonState.Pressed && previousController.Buttons.A == ButtonState.Released)
            {
                //Plays the sound effect that signifies the selection of a power
                if (!mute)
                    soundEffect.myInstance.Play();

                // The selection sound plays before any cost check, so it also plays when the
                // purchase is refused.
                if (cursorCounter == 0) //The following create blocks of the type specified, and pass in various arguments regarding the point tracking, the current blocks on the grid, and the images of the blocks
                {
                    // createBlocks does its own counter check and deduction, so nothing is charged
                    // here.
                    createBlocks(new RedBlock(), gameBoard.getCurrentBlocks(), playerInfo, images);
                }

                else if (cursorCounter == 1)
                {
                    createBlocks(new BlueBlock(), gameBoard.getCurrentBlocks(), playerInfo, images);
                }

                else if (cursorCounter == 2)
                {
                    createBlocks(new YellowBlock(), gameBoard.getCurrentBlocks(), playerInfo, images);
                }

                else if (cursorCounter == 3) //If the player tries to activate the time freeze, it will subtract 300 points and creates the time freeze
                {
                    // Spends 300 points for 50 added through changeTimerLength. With fewer than
                    // 300 points nothing happens.
                    if (playerInfo.getPoints() >= 300)
                    {
                        playerInfo.changePoints(-300);
                        timer.changeTimerLength(50);
                        
                    }

                }

                else if (cursorCounter == 4) //If the player tries to perform some sort of mode upgrade, all three types of levels will allow for an upgrade, each doing something different
                {

                    //The following methods upgrade the current mode they are on, adjusting the speed of various levels, or performing other feats, all at a cost of 500 points
                    if (currentLevel[levelCounter] is PictureLevel)
                    {
                        // Assumes currentLevel is non-empty and levelCounter is in range. With an
                        // empty list this indexing throws.
                        // A new Random is created on each activation, not shared between calls.
                        Random ran = new Random();

                        if (playerInfo.getPoints() >= pointsNeeded)
                        {
                            // Points are deducted before any block is activated, so the full cost
                            // is charged even if fewer than 5 non-active blocks remain.
                            playerInfo.changePoints(-pointsNeeded);
                            for (int counter = 0; counter < 5; counter++)
                            {
                                // Up to 5 activations. The guard skips a pass when the non-active
                                // list is empty, which keeps the modulo away from a zero divisor.
                                if (pictureGrid.getNonactiveBlockArray().Count != 0)
                                {
                                    // Random.Next() is never negative, so the remainder is always
                                    // a valid index into the non-active list.
                                    ColorBlock block = pictureGrid.getNonactiveBlockArray()[ran.Next() % pictureGrid.getNonactiveBlockArray().Count];

                                    block.accessActive = true;

                                    // The meters are adjusted once per block activated.
                                    gameBoard.adjustMeters(blockMeters, block);
                                }
                            }
                        }
                    }

                    else if (currentLevel[levelCounter] is ActionLevel)
                    {
                        ActionLevel tempLevel = (ActionLevel)currentLevel[levelCounter];

                        if (playerInfo.getPoints() >= pointsNeeded)
                        {
                            playerInfo.changePoints(-pointsNeeded);
                            // Each purchase adds 30 to the level speed, and repeat purchases keep
                            // adding.
                            tempLevel.accessSpeed += 30;
                        }
                    }
                    else if (currentLevel[levelCounter] is FrenzyLevel)
                    {
                        if (playerInfo.getPoints() >= pointsNeeded)
                        {
                            playerInfo.changePoints(-pointsNeeded);
                            // This sets the delay to a fixed 15 rather than adding to it, so
                            // buying it again leaves the delay where it is.
                            timer.accessDelay = 15;
                        }
                    }

                }
            }

            //This if block determines which index the player's hovering over, and adjusts their cursor position to align with the general area
            //Index 0 is the Red Block
            if(cursorCounter == 0)
            {
                // The cursor is placed after input is handled, so a move shows in the same frame.
                // Blocks use an X offset of 60 and the powers use 70. The Y offsets are 10 below
                // each icon's Y.
                cursor.accessPositionX = this.accessPositionX + 60;
                cursor.accessPositionY = this.accessPositionY + 75;
            }

            //Index 1 is the Blue Block
            else if (cursorCounter == 1)
            {
                cursor.accessPositionX = this.accessPositionX + 60;
                cursor.accessPositionY = this.accessPositionY + 210;
            }

            //Index 2 is the Yellow Block
            else if (cursorCounter == 2)
            {
                cursor.accessPositionX = this.accessPositionX + 60;
                cursor.accessPositionY = this.accessPositionY + 345;
            }

            //Index 3 is the Time Freeze Power
            else if (cursorCounter == 3)
            {
                cursor.accessPositionX = this.accessPositionX + 70;
                cursor.accessPositionY = this.accessPositionY + 460;
            }

            //Index 4 is the Mode Upgrade Power, should the player be in a mode
            else if (cursorCounter == 4)
            {
                cursor.accessPositionX = this.accessPositionX + 70;
                cursor.accessPositionY = this.accessPositionY + 560;
            }

            //If the position is beyond the limit, it resets to 610; this fixes a bug where the position for the cursor for the upgrade would not align with the actual cursor
            if (cursor.accessPositionY >= 600)
            {
                // This sets an absolute 610, not one relative to the panel. Index 4 lands at panel
                // Y + 560, so it is pinned whenever the panel Y is 40 or more.
                cursor.accessPositionY = 610;
            }
        }

        //This method updates the counters on the panel to take into consideration how many blocks the player has currently on their gameboard
        public void updateCounters(List<ColorBlock> createdBlocks)
        {
            // This only adds to the counters. Blocks that are not red, blue or yellow are ignored,
            // and an empty list changes nothing.
            foreach (ColorBlock block in createdBlocks)
            {
                if(block is RedBlock)
                    numRedBlocks += 1;
                else if (block is BlueBlock)
                    numBlueBlocks += 1;
                else if (block is YellowBlock)
                    numYellowBlocks += 1;
            }
        }

        //Simply determines if the player has enough blocks to spawn in the required amount of blocks, and takes the cost from the matching counter
        public bool checkCounters(ColorBlock blockType)
        {
            // On success this deducts the cost as a side effect, so call it only when the purchase
            // will go ahead. For example, strength 2 needs 30 blocks and leaves numRedBlocks 30
            // lower.
            if (blockType is RedBlock)
            {
                if (modePowerStrength * 15 <= numRedBlocks)
                {
                    numRedBlocks -= (modePowerStrength * 15);

                    return true;
                }
                else
                    return false;
            }
            else if (blockType is BlueBlock)
            {
                if (modePowerStrength * 15 <= numBlueBlocks)
                {
                    numBlueBlocks -= (modePowerStrength * 15);

                    return true;
                }
                else
                    return false;
            }
            else if (blockType is YellowBlock)
            {
                if (modePowerStrength * 15 <= numYellowBlocks)
                {
                    numYellowBlocks -= (modePowerStrength * 15);

                    return true;
                }
                else
                    return false;
            }
            else
                return false;
        }

        //This method creates the blocks if all the necessary requirements are made. Specifically, it randomly converts random blocks on the gameboard to a type the player selects
        //6 blocks are converted for every modePowerStrength that the player chooses; meaning there are a total of 18 blocks replaced by red blocks if the player were to choose strength 3
        public void createBlocks(ColorBlock blockType, List<ColorBlock> currentBlocks, PlayerInfo playerInfo, Texture2D[] blockImages)
        {
            // Picks are drawn independently, so the same position can be chosen more than once in
            // one purchase.
            Random randomize = new Random();

            // The counter is charged here before any conversion, by the same call that checks it.
            if (checkCounters(blockType))
            {
                //Loops to spawn in the required amount of blocks, randomly determines which indexes will be assigned the selected block
                for (int counter = 0; counter < (modePowerStrength * 6); counter++)
                {
                    // currentBlocks must be non-empty, because Random.Next(0) returns 0 and the
                    // indexing then throws.
                    int blockIndex = randomize.Next(currentBlocks.Count);

                    //Switches out the blocks with blocks of the selected type
                    if (blockType is RedBlock)
                    {
                        // The replacement keeps the old block's position and accessID. The
                        // blockImages pairs (0,1), (2,3) and (4,5) belong to red, blue and yellow.
                        RedBlock newBlock = new RedBlock(new Rectangle(currentBlocks[blockIndex].accessPositionX, currentBlocks[blockIndex].accessPositionY, 49, 48), blockImages[0], blockImages[1], currentBlocks[blockIndex].accessID);
                        currentBlocks.Remove(currentBlocks[blockIndex]);
                        // The new block is appended at the end, so list order shifts. A later pick
                        // can land on a block that was already converted.
                        currentBlocks.Add(newBlock);
                    }
                    else if (blockType is BlueBlock)
                    {
                        BlueBlock newBlock = new BlueBlock(new Rectangle(currentBlocks[blockIndex].accessPositionX, currentBlocks[blockIndex].accessPositionY, 49, 48), blockImages[2], blockImages[3], currentBlocks[blockIndex].accessID);
                        currentBlocks.Remove(currentBlocks[blockIndex]);
                        currentBlocks.Add(newBlock);
                    }
                    else if (blockType is YellowBlock)
                    {
                        YellowBlock newBlock = new YellowBlock(new Rectangle(currentBlocks[blockIndex].accessPositionX, currentBlocks[blockIndex].accessPositionY, 49, 48), blockImages[4], blockImages[5], currentBlocks[blockIndex].accessID);
                        currentBlocks.Remove(currentBlocks[blockIndex]);
                        currentBlocks.Add(newBlock);
                    }
                }
                 
            }
        }
    }
}
