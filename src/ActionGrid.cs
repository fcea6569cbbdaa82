/*
 * Runs the action mode's rising-block field. createActionGrid lays blocks out in rows below the
 * grid, or puts them back at saved spots on a restart, and levelStart makes it run once until
 * reset sets it again. updateGrid raises active blocks one pixel per speed interval and removes
 * any that reach the grid's top. checkOverlap and checkCreatedBlock share overlappingBlocks to
 * track the blocks touching the laser, and checkCreatedBlock also clears one block of the created
 * block's type.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PixelMix
{
    class ActionGrid : SpriteObject
    {
        public static bool redraw = false;
        public int accumulatedSeconds = 0;
        public int destroyedBlocks = 0;
        public bool levelStart = true;
        public bool restartTimeAccumulation = false;
        /// <summary>
        /// Blocks intersecting the laser as of the last overlap check; reset empties it, and so
        /// does a match in checkCreatedBlock.
        /// </summary>
        public List<ColorBlock> overlappingBlocks = new List<ColorBlock>();
        public List<ColorBlock> currentBlocks = new List<ColorBlock>();
        /// <summary>
        /// Start points in the block list's index order, saved after layout and read back on a
        /// restart.
        /// </summary>
        public List<Vector2> startingPositions = new List<Vector2>();
        public List<ColorBlock> deadBlocks = new List<ColorBlock>();
        public bool levelRestart = false;

        public ActionGrid(Rectangle position, Texture2D image) : base(position, image)
        {
        }

        /// <summary>
        /// Makes the next createActionGrid call lay out blocks again, and forgets any laser
        /// overlaps.
        /// </summary>
        public void reset()
        {
            levelStart = true;
            overlappingBlocks.Clear();
        }

        public void drawBlocks(SpriteBatch spriteBatch, List<ColorBlock> colorBlocks)
        {
            foreach (ColorBlock myBlock in colorBlocks)
            {
                if (myBlock.accessActive)
                {
                    spriteBatch.Draw(myBlock.accessImage, myBlock.accessPosition, Color.White);
                }
            }
        }

        public void createActionGrid(List<ColorBlock> colorBlocks, List<int> blocksPerLine, Game1 pixelMix)
        {
            if (levelStart)
            {
                // A restart copies each block back to its saved point by index, so
                // startingPositions needs at least as many entries as colorBlocks.
                if (levelRestart)
                {
                    for (int i = 0; i < colorBlocks.Count(); i++)
                    {
                        colorBlocks[i].accessPositionX = (int)startingPositions[i].X;
                        colorBlocks[i].accessPositionY = (int)startingPositions[i].Y;
                        colorBlocks[i].accessActive = true;
                        levelRestart = false;
                        levelStart = false;
                    }
                }
                else
                {
                    // Keeps a reference to the caller's list, not a copy, so later changes through
                    // either are seen by both.
                    currentBlocks = colorBlocks;
                    int blockCounter = 0;
                    // Row i takes blocksPerLine[i] consecutive blocks, so the counts must sum to
                    // no more than colorBlocks.Count. Column j goes at grid X + width*(j+1) and
                    // row i at grid Y + half the grid height + height*(i+1), sized from the row's
                    // first block; a grid at (100,50) with height 400 and 40-pixel blocks puts row
                    // 0, column 0 at (140, 290).
                    for (int i = 0; i < blocksPerLine.Count; i++)
                    {
                        for (int j = 0; j < blocksPerLine[i]; j++)
                        {
                            colorBlocks[j + blockCounter].accessActive = true;
                            colorBlocks[j + blockCounter].accessPositionX = this.accessPositionX + (colorBlocks[blockCounter].accessWidth * (j + 1));
                            colorBlocks[j + blockCounter].accessPositionY = this.accessPositionY + (this.accessHeight / 2) + (colorBlocks[blockCounter].accessHeight * (i + 1));
                        }
                        blockCounter += blocksPerLine[i];
                    }

                    levelStart = false;

                    // Only this level's start positions are kept for its restart
                    startingPositions.Clear();
                    for (int i = 0; i < colorBlocks.Count(); i++)
                    {
                        startingPositions.Add(new Vector2(colorBlocks[i].accessPositionX, colorBlocks[i].accessPositionY));
                    }
                }
            }
        }

        public void updateGrid(List<ColorBlock> colorBlocks, GameTime gameTime, Timer timer, int speed)
        {
            accumulatedSeconds += gameTime.ElapsedGameTime.Milliseconds;

 
            for (int i = 0; i < colorBlocks.Count; i++)
            {
                
                // Active blocks below the grid's top rise one pixel once speed milliseconds have
                // built up, and with speed -1 none move. With speed 20 and 16 ms frames, blocks
                // move on every second frame: 32 ≥ 20, then the sum restarts.
                if (colorBlocks[i].accessPositionY > accessPositionY && colorBlocks[i].accessActive)
                {
                    if (accumulatedSeconds >= speed)
                    {
                        if (speed != -1)
                        {
                            colorBlocks[i].accessPositionY -= 1;
                            restartTimeAccumulation = true;
                        }
                    }
                }
                else if (colorBlocks[i].accessPositionY <= accessPositionY)
                {
                    colorBlocks[i].accessActive = false;
                    colorBlocks[i].accessPositionX = 0;
                    colorBlocks[i].accessPositionY = 1000;
                    timer.changeTimerLength(-50);
                }
            }

            // The sum restarts only after a move, so while nothing moves the time keeps building.
            if (restartTimeAccumulation)
            {
                accumulatedSeconds = 0;
                restartTimeAccumulation = false;
            }
        }

        /// <summary>
        /// Refreshes overlappingBlocks the same way checkOverlap does, then clears the first
        /// overlapping block whose runtime type equals the created block's: it is hidden, parked at
        /// (0,1000), and adds 25 to both the timer and the points.
        /// </summary>
        public void checkCreatedBlock(GameTime gameTime, List<ColorBlock> colorBlocks, ColorBlock colorBlock, SpriteObject laser, Timer timer, PlayerInfo playerInfo)
        {
            bool containedBlock = false;

            foreach (ColorBlock myBlock in colorBlocks)
            {
                if (myBlock.accessPosition.Intersects(laser.accessPosition) && !overlappingBlocks.Contains(myBlock))
                {
                    overlappingBlocks.Add(myBlock);
                }
                else if (!myBlock.accessPosition.Intersects(laser.accessPosition) || !overlappingBlocks.Contains(myBlock))
                {
                    overlappingBlocks.Remove(myBlock);
                }
            }
            for (int i = 0; i < overlappingBlocks.Count(); i++)
            {
                if (overlappingBlocks[i].GetType() == colorBlock.GetType())
                {
                    if (!containedBlock)
                    {
                        
                        overlappingBlocks[i].accessActive = false;
                        overlappingBlocks[i].accessPositionX = 0;
                        overlappingBlocks[i].accessPositionY = 1000;
                        timer.changeTimerLength(25);
                        playerInfo.changePoints(25);
                        containedBlock = true;
                        // Emptying the list drops Count to zero and ends the loop, so at most one
                        // block is cleared per call.
                        overlappingBlocks.Clear();
                    }
                }
            }
        }

        /// <summary>
        /// True when no block is active, and also for an empty list.
        /// </summary>
        public bool checkTerminalCase(List<ColorBlock> colorBlocks) 
        {
            bool terminal = true;

            for (int i = 0; i < colorBlocks.Count; i++)
                terminal = terminal && !colorBlocks[i].accessActive;
            return terminal;
        }

        /// <summary>
        /// After the loop, overlappingBlocks holds each given block that intersects the laser: new
        /// ones are added, ones no longer touching are removed, and ones still touching stay listed
        /// once. The return value is that count.
        /// </summary>
        public int checkOverlap(SpriteObject laser, List<ColorBlock> colorBlocks)
        {
            foreach (ColorBlock myBlock in colorBlocks)
            {
                if (myBlock.accessPosition.Intersects(laser.accessPosition) && !overlappingBlocks.Contains(myBlock))
                {
                    overlappingBlocks.Add(myBlock);
                }
                else if (!myBlock.accessPosition.Intersects(laser.accessPosition) || !overlappingBlocks.Contains(myBlock))
                {
                    overlappingBlocks.Remove(myBlock);
                }
            }
            return overlappingBlocks.Count();
        }
    }
}
