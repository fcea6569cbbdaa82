/*
 * Drives an on-screen cursor for both menus and a six-column block grid. menuMove steps an index
 * through a list of buttons and snaps the cursor to the chosen one. update moves the cursor cell
 * by cell, keeping a cell index in moveCounter in step with its pixel position, and repeats moves
 * faster while a direction stays held. selectBlocks uses that cell index to mark the block under
 * the cursor as selected, growing a selection only from a block next to one already selected. It
 * also records per-column counts and stacking coordinates on the game board. The column counters
 * build up across calls until clearCounters resets them.
 */
using System;
using System.Collections.Generic;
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
    /// <summary>
    /// Cursor sprite whose pixel position (accessPositionX/Y from SpriteObject) must move together
    /// with moveCounter; changing one without the other makes selectBlocks pair a block with the
    /// wrong cell index.
    /// </summary>
    class Cursor : SpriteObject
    {

        /// <summary>
        /// Cell index in a grid six cells wide: column = moveCounter % 6, row = moveCounter / 6.
        /// Starting from 0, update keeps it between 0 and 53, which is nine rows of six.
        /// </summary>
        public int moveCounter = 0;
        public int numMoves = 0;

        public bool inSelectZone = false;

        public List<int> adjacentBlockArray = new List<int>();
        public List<int> moveCounterSelected = new List<int>();

        public int lastSelectedBlockID = 0;

        /// <summary>
        /// Counts consecutive updates in which any direction input is down; update resets it to 0
        /// on the first update with none. Held-input repeats fire when it is a non-zero multiple of
        /// the current repeat interval.
        /// </summary>
        public int timer = 0;
        /// <summary>
        /// Speeds up held-input repeats. The interval is 30 - 5 * timeDecrease updates, and
        /// timeDecrease rises by one per repeated move up to 4, so the interval shrinks through 30,
        /// 25, 20, 15 and 10.
        /// </summary>
        public int timeDecrease = 0;

        /// <summary>
        /// Index into the menuButtons list passed to menuMove. menuMove only bounds-checks it when
        /// it changes the value, so the caller must keep it within the range of the list it passes.
        /// </summary>
        public int buttonCounter = 0;
        
        //keep track of where the thumbstick was on the last update
        public float lastThumbStickReadingY = 0f;
        public float lastThumbStickReadingX = 0f;
        /// <summary>
        /// Number of blocks selected so far in each grid column (column = accessID % 6).
        /// selectBlocks uses these to stack entries in gameBoard.topBlockCoordinates, and only
        /// clearCounters sets them back to 0.
        /// </summary>
        public int column0Counter = 0;
        public int column1Counter = 0;
        public int column2Counter = 0;
        public int column3Counter = 0;
        public int column4Counter = 0;
        public int column5Counter = 0;
        

        public Cursor(Rectangle position, Texture2D image)
            : base(position, image)
        {
            

        }

        /// <summary>
        /// Moves buttonCounter one step per fresh stick or W S / A D press, clamped to 0..Count-1, then places
        /// the cursor on that button or to its left. An empty menuButtons list makes the index
        /// lookup throw.
        /// </summary>
        public void menuMove(List<Button> menuButtons, KeyboardState keyAction, KeyboardState previousKeyAction, GamePadState controller, GamePadState previousController, Boolean cursorOverlay, Boolean vertical)
        {
            // Vertical menus read stick up/down and W/S, horizontal ones read stick left/right and
            // A/D. Down or right raises the index and up or left lowers it, and a held input moves
            // only one button because a press must be new this frame.
            if (vertical)
            {
                //move the cursor up/down
                if ((controller.IsButtonDown(Buttons.LeftThumbstickDown) && previousController.IsButtonUp(Buttons.LeftThumbstickDown)) || (keyAction.IsKeyDown(Keys.S) && previousKeyAction.IsKeyUp(Keys.S)))
                {
                    if (buttonCounter < menuButtons.Count() - 1)
                        buttonCounter++;
                    
                }
                else if ((controller.IsButtonDown(Buttons.LeftThumbstickUp) && previousController.IsButtonUp(Buttons.LeftThumbstickUp)) || (keyAction.IsKeyDown(Keys.W) && previousKeyAction.IsKeyUp(Keys.W)))
                {
                    if (buttonCounter != 0)
                        buttonCounter--;
                }
                
            }
            else
            {
                if ((controller.IsButtonDown(Buttons.LeftThumbstickRight) && previousController.IsButtonUp(Buttons.LeftThumbstickRight)) || (keyAction.IsKeyDown(Keys.D) && previousKeyAction.IsKeyUp(Keys.D)))
                {
                    if (buttonCounter < menuButtons.Count() - 1)
                        buttonCounter++;
                    
                }
                else if ((controller.IsButtonDown(Buttons.LeftThumbstickLeft) && previousController.IsButtonUp(Buttons.LeftThumbstickLeft)) || (keyAction.IsKeyDown(Keys.A) && previousKeyAction.IsKeyUp(Keys.A)))
                {
                    if (buttonCounter != 0)
                        buttonCounter--;
                }
                
            }
            // With the overlay the cursor sits exactly on the button. Otherwise it is placed 1.25
            // cursor widths to its left, e.g. a 40-pixel-wide cursor lands at (int)(X - 50).
            if (cursorOverlay)
            {
                accessPositionX = menuButtons[buttonCounter].accessPositionX;
                accessPositionY = menuButtons[buttonCounter].accessPositionY;
            } else
            {
                accessPositionX = (int)(menuButtons[buttonCounter].accessPositionX - accessWidth * 1.25);
                accessPositionY = menuButtons[buttonCounter].accessPositionY;
            }
        }
        /// <summary>
        /// Moves the cursor one grid cell per fresh press of the left stick, D-pad or W/A/S/D, and
        /// keeps repeating while the input is held, using timer and timeDecrease. The four
        /// directions are checked independently, so holding two at once moves diagonally. Each move
        /// changes the pixel position and moveCounter together: 51 pixels and 6 cells vertically,
        /// or 52 pixels and 1 cell horizontally.
        /// </summary>
        public void update(KeyboardState keyAction, KeyboardState previousKeyAction, GamePadState controller, GamePadState previousController, List<ColorBlock> selectedBlocks, GameTime gameTime, AudioManager soundEffect)
        {
            //move down one seg on vertical axis (left stick down, d-pad down or "s" key)

            //was the stick, key or d-pad just pushed down
            if ((controller.IsButtonDown(Buttons.LeftThumbstickDown) && previousController.IsButtonUp(Buttons.LeftThumbstickDown))
            || (keyAction.IsKeyDown(Keys.S) && previousKeyAction.IsKeyUp(Keys.S))
            || (previousController.IsButtonUp(Buttons.DPadDown) && controller.IsButtonDown(Buttons.DPadDown))) 
            {
                // Row limit: 47 is the last index of row 7, so the cursor can step down into row 8
                // (indices 48 to 53) and no further.
                if (moveCounter <= 47)
                {
                    accessPositionY += 51;
                    moveCounter += 6;
                }
            }
                //else moving the joystick in the same direction, or key held down    
            else
            {

                // For a held input the stick must be pushed past 0.75, while a key or D-pad button
                // only needs to be down.
                if (((controller.IsButtonDown(Buttons.LeftThumbstickDown) && controller.ThumbSticks.Left.Y <= -.75) || keyAction.IsKeyDown(Keys.S) || controller.IsButtonDown(Buttons.DPadDown)))
                {
                    // Worked example of holding S from the top row: after the first press, repeats
                    // happen when timer reaches 30 (interval 30), 50 (interval 25), 60 (interval
                    // 20), 75 (interval 15), then 80 and 90. timer keeps counting from the first
                    // press and does not restart after each move.
                    if (timer % (30 - (timeDecrease * 5)) == 0 && timer != 0)
                    {
                        // and have reached a certain number of updates --> move and then decrease the time between movement
                        if (moveCounter <= 47)
                        {
                            accessPositionY += 51;
                            moveCounter += 6;
                            // timeDecrease rises only when a move actually happens, so pushing
                            // against an edge keeps the current repeat rate.
                            if (timeDecrease < 4)
                                timeDecrease++;
                        }


                    }
                }
            }



            //move up one seg on vertical axis
            if ((controller.IsButtonDown(Buttons.LeftThumbstickUp) && previousController.IsButtonUp(Buttons.LeftThumbstickUp))
            || (keyAction.IsKeyDown(Keys.W) && previousKeyAction.IsKeyUp(Keys.W))
            || (previousController.IsButtonUp(Buttons.DPadUp) && controller.IsButtonDown(Buttons.DPadUp)))
            {
                // The top row (indices 0 to 5) cannot move up.
                if (moveCounter >= 6)
                {
                    accessPositionY -= 51;
                    moveCounter -= 6;
                }
                    
            }
                //else moving the joystick in the same direction, or key held down    
            else
            {

                if ((controller.IsButtonDown(Buttons.LeftThumbstickUp) && controller.ThumbSticks.Left.Y >= .75) || keyAction.IsKeyDown(Keys.W) || controller.IsButtonDown(Buttons.DPadUp))
                {
                    if (timer % (30 - (timeDecrease * 5)) == 0 && timer != 0)
                    {
                        if (moveCounter >= 6)
                        {
                            accessPositionY -= 51;
                            moveCounter -= 6;
                            if (timeDecrease < 4)
                                timeDecrease++;
                        }
                    }
                }

            }



            //move one seg right on horizontal axis (left stick right, d-pad right or "d" key)
            if ((controller.IsButtonDown(Buttons.LeftThumbstickRight) && previousController.IsButtonUp(Buttons.LeftThumbstickRight))
            || (keyAction.IsKeyDown(Keys.D) && previousKeyAction.IsKeyUp(Keys.D))
            || (previousController.IsButtonUp(Buttons.DPadRight) && controller.IsButtonDown(Buttons.DPadRight)))
            {
                // Column 5 is the right edge: moveCounter % 6 == 5 blocks the move, e.g. at index
                // 11 (row 1, column 5).
                if (moveCounter % 6 != 5)
                {
                    accessPositionX += 52;
                    moveCounter += 1;
                }
                    
            }
                //else moving the joystick in the same direction    
            else
            {
                if ((controller.IsButtonDown(Buttons.LeftThumbstickRight) && controller.ThumbSticks.Left.X >= .75) || keyAction.IsKeyDown(Keys.D) || controller.IsButtonDown(Buttons.DPadRight))
                {
                    if (timer % (30 - (timeDecrease * 5)) == 0 && timer != 0)
                    {
                        if (moveCounter % 6 != 5)
                        {
                            accessPositionX += 52;
                            moveCounter += 1;
                            if (timeDecrease < 4)
                                timeDecrease++;
                        }
                    }
                }
            }



            //move one seg left on horizontal axis
            if ((controller.IsButtonDown(Buttons.LeftThumbstickLeft) && previousController.IsButtonUp(Buttons.LeftThumbstickLeft))
            || (keyAction.IsKeyDown(Keys.A) && previousKeyAction.IsKeyUp(Keys.A))
            || (previousController.IsButtonUp(Buttons.DPadLeft) && controller.IsButtonDown(Buttons.DPadLeft)))
            {
                // Column 0 is the left edge, e.g. index 12 (row 2, column 0) cannot move left.
                if (moveCounter % 6 != 0)
                {
                    accessPositionX -= 52;
                    moveCounter -= 1;
                }
                    
            }
                //else moving the joystick in the same direction      
            else
            {
                if ((controller.IsButtonDown(Buttons.LeftThumbstickLeft) && controller.ThumbSticks.Left.X <= -.75) || keyAction.IsKeyDown(Keys.A) || controller.IsButtonDown(Buttons.DPadLeft))
                {
                    if (timer % (30 - (timeDecrease * 5)) == 0 && timer != 0)
                    {
                        if (moveCounter % 6 != 0)
                        {
                            accessPositionX -= 52;
                            moveCounter -= 1;
                            if (timeDecrease < 4)
                                timeDecrease++;
                        }
                    }
                }
            }

            // Any direction input that is down keeps timer counting, whatever the stick depth.
            // Only an update with no direction input resets both timer and the repeat speed, so a
            // new hold starts again at the slow 30-update interval.
            if (controller.IsButtonDown(Buttons.LeftThumbstickDown) || controller.IsButtonDown(Buttons.LeftThumbstickLeft) 
                || controller.IsButtonDown(Buttons.LeftThumbstickUp) || controller.IsButtonDown(Buttons.LeftThumbstickRight) 
                || keyAction.IsKeyDown(Keys.S) || keyAction.IsKeyDown(Keys.W) || keyAction.IsKeyDown(Keys.A) 
                || keyAction.IsKeyDown(Keys.D) || (controller.IsButtonDown(Buttons.DPadDown) || controller.IsButtonDown(Buttons.DPadLeft) || controller.IsButtonDown(Buttons.DPadRight) || controller.IsButtonDown(Buttons.DPadUp)))
            {
                timer++;
            }
            else
            {
                timer = 0;
                timeDecrease = 0;
                
            }




            lastThumbStickReadingY = controller.ThumbSticks.Left.Y;
            lastThumbStickReadingX = controller.ThumbSticks.Left.X;
        }

        /// <summary>
        /// Handles a select press on the block under the cursor. If nothing is selected yet, or if
        /// that block has a selected block directly above, below, left or right of it, the block is
        /// marked selected and recorded. Otherwise the press goes to gameBoard.unselectBlocks. The
        /// select sound plays before this decision, so it also plays for presses that lead to
        /// unselecting.
        /// </summary>
        public void selectBlocks(List<ColorBlock> currentBlocks, List<int> blockIndexArray, GameBoard gameBoard, Timer timer, GameTime gameTime, AudioManager selectSound, AudioManager deselectSound, Boolean mute)
        {
            if (!mute)
                selectSound.myInstance.Play();

            Boolean isAdjacentLast = false;
            // Placeholder used when no current block intersects the cursor; the neighbour probes
            // then start from this placeholder's position.
            ColorBlock selectedBlock = new ColorBlock(gameBoard.myImages[0], 0);
           
            //while we are selecting a block
            if (gameBoard.getSelectedBlocks(gameBoard.getCurrentBlocks()).Count >= 1)
            {
                //see what the currently selected block is
                foreach (var block in gameBoard.getCurrentBlocks())
                {
                    // If several blocks intersect the cursor, the last one in the list is used.
                    if (block.accessPosition.Intersects(this.accessPosition))
                    {
                        selectedBlock = block;
                    }
                }

                //check for adjacent blocks
                for (int i = 0; i < 4; i++)
                {
                    // Each probe is a 5 by 5 rectangle at the block's top-left corner, shifted 53
                    // pixels up or down or 52 pixels left or right, and tested against every
                    // current block.
                    Rectangle tempRect = new Rectangle(selectedBlock.accessPosition.X, selectedBlock.accessPosition.Y, 5, 5);
                    //UP
                    if (i == 0)
                    {
                        tempRect.Y -= 53;
                        foreach (var block in gameBoard.getCurrentBlocks())
                        {
                            if (block.accessPosition.Intersects(tempRect))
                            {
                                if (block.accessSelected)
                                {
                                    isAdjacentLast = true;
                                    // Adding 10 makes i greater than 3, which ends the for loop
                                    // after this direction. The remaining blocks in the
                                    // surrounding foreach are still tested.
                                    i += 10;
                                }
                                    
                            }
                        }
                    }
                    // DOWN
                    else if (i == 1)
                    {
                        tempRect.Y += 53;
                        foreach (var block in gameBoard.getCurrentBlocks())
                        {
                            if (block.accessPosition.Intersects(tempRect))
                            {
                                if (block.accessSelected)
                                {
                                    isAdjacentLast = true;
                                    i += 10;
                                }
                                    
                            }
                        }
                    }
                    // LEFT
                    else if (i == 2)
                    {
                        tempRect.X -= 52;
                        foreach (var block in gameBoard.getCurrentBlocks())
                        {
                            if (block.accessPosition.Intersects(tempRect))
                            {
                                if (block.accessSelected)
                                {
                                    isAdjacentLast = true;
                                    i += 10;
                                }

                            }
                        }
                    }
                    // RIGHT
                    else if (i == 3)
                    {
                        tempRect.X += 52;
                        foreach (var block in gameBoard.getCurrentBlocks())
                        {
                            if (block.accessPosition.Intersects(tempRect))
                            {
                                if (block.accessSelected)
                                {
                                    isAdjacentLast = true;
                                    i += 10;
                                }

                            }
                        }
                    }
                }
            }
            

            //Don't allow block selection if attempt to deselect blocks in middle of path
            if (isAdjacentLast || gameBoard.getSelectedBlocks(gameBoard.getCurrentBlocks()).Count == 0)
            {
                
                // Only an unselected block under the cursor is changed here. Pressing on a block
                // that is already selected and next to another selected block changes nothing.
                foreach (var block in currentBlocks)
                {
                    //Get the block we are currently trying to select, and record state
                    if (this.accessPosition.Intersects(block.accessPosition) && !block.accessSelected)
                    {
                        block.accessSelected = true;
                        // The cell index is stored both in the caller's blockIndexArray (in
                        // selection order) and as the block's accessID; the column tests below
                        // read it back as accessID % 6.
                        blockIndexArray.Add(moveCounter);
                        block.accessID = moveCounter;

                        if (block.accessID % 6 == 0)
                        {
                            column0Counter++;
                        }
                        else if (block.accessID % 6 == 1)
                        {
                            column1Counter++;
                        }
                        else if (block.accessID % 6 == 2)
                        {
                            column2Counter++;
                        }
                        else if (block.accessID % 6 == 3)
                        {
                            column3Counter++;
                        }
                        else if (block.accessID % 6 == 4)
                        {
                            column4Counter++;
                        }
                        else if (block.accessID % 6 == 5)
                        {
                            column5Counter++;
                        }

                        // Stacking coordinate for this column: X starts at 593 and steps 52 per
                        // column, and Y is 150 + 51 times the column's count after this selection.
                        // Example: the third block picked in column 2 (such as index 14) adds
                        // (697, 303).
                        if (block.accessID % 6 == 0)
                            gameBoard.topBlockCoordinates.Add(new Vector2(593, 150 + 51 * column0Counter));
                        if (block.accessID % 6 == 1)
                            gameBoard.topBlockCoordinates.Add(new Vector2(645, 150 + 51 * column1Counter));
                        if (block.accessID % 6 == 2)
                            gameBoard.topBlockCoordinates.Add(new Vector2(697, 150 + 51 * column2Counter));
                        if (block.accessID % 6 == 3)
                            gameBoard.topBlockCoordinates.Add(new Vector2(749, 150 + 51 * column3Counter));
                        if (block.accessID % 6 == 4)
                            gameBoard.topBlockCoordinates.Add(new Vector2(801, 150 + 51 * column4Counter));
                        if (block.accessID % 6 == 5)
                            gameBoard.topBlockCoordinates.Add(new Vector2(853, 150 + 51 * column5Counter));

                    }
                }
            } else if (!isAdjacentLast) {
                // Reached when a selection exists and the block under the cursor touches none of
                // it. This includes pressing again on a lone selected block, such as the first
                // block of a path.
                gameBoard.unselectBlocks(gameBoard.getCurrentBlocks(), this, gameTime, deselectSound, mute);
            }
        }

        /// <summary>
        /// Returns the list itself, not a copy, so a caller that changes it changes the cursor's
        /// list.
        /// </summary>
        public List<int> getAdjacentBlockIDArray()
        {
            return adjacentBlockArray;
        }
        /// <summary>
        /// Returns the Y of the first current block under the cursor, or 100 when none intersects
        /// it.
        /// </summary>
        public int displayActiveBlock(List<ColorBlock> currentBlocks)
        {
            foreach (var block in currentBlocks)
            {
                if (this.accessPosition.Intersects(block.accessPosition))
                {
                    return block.accessPositionY;
                }

            }

            return 100;
        }

        /// <summary>
        /// Clears only the per-column counts; moveCounter, timer and the board's
        /// topBlockCoordinates are left unchanged.
        /// </summary>
        public void clearCounters()
        {
            column0Counter = 0;
            column1Counter = 0;
            column2Counter = 0;
            column3Counter = 0;
            column4Counter = 0;
            column5Counter = 0;
        }
        /// <summary>
        /// Gives the X and Y of the first current block under the cursor as "X : Y", e.g. "593 :
        /// 201", or NONE when the cursor touches no block.
        /// </summary>
        public String blockCoordinate(GameBoard gameBoard)
        {
            foreach (var block in gameBoard.getCurrentBlocks())
            {
                if (this.accessPosition.Intersects(block.accessPosition))
                {
                    return block.accessPositionX + " : " + block.accessPositionY;
                }

            }

            return "NONE";
        }
    }
}
