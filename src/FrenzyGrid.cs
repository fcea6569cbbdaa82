/*
 * Shows a timed sequence of target blocks. updateGrid switches the grid's image to the current
 * target and, outside a tutorial, counts whole seconds until numBlocksNeeded[orderCounter] of them
 * have passed, then moves to the next target. checkBlock rewards a created block that matches the
 * current target and penalises any other, and checkTerminalCase reports when the sequence has run
 * out.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PixelMix
{
    class FrenzyGrid : SpriteObject
    {
        public int orderCounter = 0;
        public int timeCounter = 0;
        public int accumulatedSeconds = 0;
        public bool levelStart = true;

        public FrenzyGrid(Rectangle position, Texture2D image) : base(position, image)
        {
        }

        public void reset()
        {
            orderCounter = 0;
            timeCounter = 0;
        }

        public void updateGrid(List<ColorBlock> blockList, List<int> numBlocksNeeded, GameTime gameTime, bool inTutorial)
        {
            if (levelStart)
            {
                if (orderCounter != blockList.Count)
                {
                    // numBlocksNeeded is indexed by orderCounter, so it needs at least as many
                    // entries as blockList.
                    if (!checkTerminalCase(numBlocksNeeded) && timeCounter < numBlocksNeeded[orderCounter])
                    {
                        accessImage = blockList[orderCounter].accessImage;

                        if (!inTutorial)
                        {
                            accumulatedSeconds += gameTime.ElapsedGameTime.Milliseconds;
                            // A second counts only after more than 1000 ms, and the excess is
                            // dropped; with 16 ms frames a tick comes at 1008 ms.
                            if (accumulatedSeconds > 1000)
                            {
                                timeCounter++;
                                accumulatedSeconds = 0;
                            }

                            if (timeCounter == numBlocksNeeded[orderCounter])
                            {
                                orderCounter++;
                                timeCounter = 0;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A matching type adds 20 to the timer and 25 points, and a mismatch takes 35 off the
        /// timer; nothing happens once the sequence is past its end.
        /// </summary>
        public void checkBlock(ColorBlock currentBlock, List<ColorBlock> blockList, List<int> seconds, PlayerInfo playerInfo, Timer timer)
        {
            if (orderCounter != blockList.Count())
            {
                if (timeCounter < seconds[orderCounter])
                {
                    if (currentBlock.GetType() == blockList[orderCounter].GetType())
                    {
                        timer.changeTimerLength(20);
                        playerInfo.changePoints(25);
                    }
                    else
                    {
                        timer.changeTimerLength(-35);
                    }
                }
            }
        }
        
        /// <summary>
        /// With numBlocksNeeded {3, 2}, the run ends when orderCounter is 1 and timeCounter reaches
        /// 2, or once orderCounter reaches 2.
        /// </summary>
        public bool checkTerminalCase(List<int> numBlocksNeeded)
        {
            if (orderCounter == numBlocksNeeded.Count - 1)
            {
                if (numBlocksNeeded[numBlocksNeeded.Count - 1] == timeCounter)
                {
                    return true;
                }
            }
            if (orderCounter == numBlocksNeeded.Count)
            {
                return true;
            }
            return false;
        }
        
    }
}
