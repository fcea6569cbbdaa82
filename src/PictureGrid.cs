/*
 * Builds and fills the picture-mode board. fillPictureGrid turns a flat array of colour codes into
 * a 10-column grid of hidden blocks, and updatePictureGrid reveals the next hidden block of the
 * colour just made and awards points. checkTerminalCase reports completion once every block is
 * shown, and drawPictureGrid draws only the revealed ones. A separate neighbour list, keyed by a
 * cursor index on a six-column layout, is built by getAdjacentBlocks and used by writeNumbers and
 * selectAdjacentBlocks. createGrid makes the board build once until reset, and containedBlock lets
 * a caller see that a reveal happened.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PixelMix
{
    class PictureGrid : SpriteObject
    {
        ColorBlock refBlock;
        /// <summary>
        /// The board's blocks in row-major order, without the empty cells; each block's ID is its
        /// cell index.
        /// </summary>
        List<ColorBlock> blockArray = new List<ColorBlock>();
        bool createGrid = true;
        /// <summary>
        /// Set by updatePictureGrid on a reveal, and it stays set until a caller clears it through
        /// setContainedBlock.
        /// </summary>
        bool containedBlock = false;
        int numEmptyBlocks = 0;
        /// <summary>
        /// Neighbour IDs of the cursor cell, built up by getAdjacentBlocks while the cursor stays
        /// put.
        /// </summary>
        List<int> adjacentID = new List<int>();
        List<ColorBlock> adjacentBlocks = new List<ColorBlock>();
        /// <summary>
        /// moveCounter from the previous getAdjacentBlocks call, used to tell a still cursor from a
        /// moved one.
        /// </summary>
        int previousCounter = 0;


        public PictureGrid(Rectangle position, Texture2D image) : base(position, image)
        {
        }

        /// <summary>
        /// Only the block list and the build flag are cleared; numEmptyBlocks is recounted on the
        /// next build.
        /// </summary>
        public void reset()
        {
            blockArray.Clear();
            createGrid = true;
        }

        public List<ColorBlock> fillPictureGrid(Texture2D blueBlock, Texture2D redBlock, Texture2D yellowBlock, Texture2D orangeBlock,
                                                Texture2D purpleBlock, Texture2D greenBlock, Texture2D brownBlock, int[] pictureGridArray)
        {
            if (createGrid)
            {
                numEmptyBlocks = 0;
                // The row count is Length/10 with integer division, so a trailing partial row is
                // skipped. Codes 0 to 6 pick blue, red, yellow, orange, purple, green and brown;
                // any other code leaves the cell empty and adds to numEmptyBlocks.
                for (int i = 0; i < pictureGridArray.Length/10; i++)
                {
                    for (int j = 0; j < 10; j++)
                    {
                        if (pictureGridArray[i*10+j] == 0)
                        {
                            // Each cell is 23 pixels with a 1-pixel gap, so column j sits at grid
                            // X + 24j + 1; column 2 lands at X + 49. Rows follow the same rule on
                            // Y.
                            BlueBlock myBlock = new BlueBlock(new Rectangle(accessPosition.X + (j + 1) + 23 * j, accessPosition.Y + (i + 1) + 23 * i, 23, 23), blueBlock, (i*10)+j);
                            blockArray.Add(myBlock);
                        }
                        else if (pictureGridArray[i*10+j] == 1)
                        {
                            RedBlock myBlock = new RedBlock(new Rectangle(accessPosition.X + (j + 1) + 23 * j, accessPosition.Y + (i + 1) + 23 * i, 23, 23), redBlock, (i * 10) + j);
                            blockArray.Add(myBlock);
                        }
                        else if (pictureGridArray[i*10+j] == 2)
                        {
                            YellowBlock myBlock = new YellowBlock(new Rectangle(accessPosition.X + (j + 1) + 23 * j, accessPosition.Y + (i + 1) + 23 * i, 23, 23), yellowBlock, (i * 10) + j);
                            blockArray.Add(myBlock);
                        }
                        else if (pictureGridArray[i*10+j] == 3)
                        {
                            OrangeBlock myBlock = new OrangeBlock(new Rectangle(accessPosition.X + (j + 1) + 23 * j, accessPosition.Y + (i + 1) + 23 * i, 23, 23), orangeBlock, (i * 10) + j);
                            blockArray.Add(myBlock);
                        }
                        else if (pictureGridArray[i*10+j] == 4)
                        {
                            PurpleBlock myBlock = new PurpleBlock(new Rectangle(accessPosition.X + (j + 1) + 23 * j, accessPosition.Y + (i + 1) + 23 * i, 23, 23), purpleBlock, (i * 10) + j);
                            blockArray.Add(myBlock);
                        }
                        else if (pictureGridArray[i*10+j] == 5)
                        {
                            GreenBlock myBlock = new GreenBlock(new Rectangle(accessPosition.X + (j + 1) + 23 * j, accessPosition.Y + (i + 1) + 23 * i, 23, 23), greenBlock, (i * 10) + j);
                            blockArray.Add(myBlock);
                        }
                        else if (pictureGridArray[i*10+j] == 6)
                        {
                            BrownBlock myBlock = new BrownBlock(new Rectangle(accessPosition.X + (j + 1) + 23 * j, accessPosition.Y + (i + 1) + 23 * i, 23, 23), brownBlock, (i * 10) + j);
                            blockArray.Add(myBlock);
                        }
                        else
                            numEmptyBlocks++;

                    }
               }

                // Every block starts hidden, and updatePictureGrid reveals them one at a time.
                foreach(ColorBlock myBlock in blockArray)
                {
                    myBlock.accessActive = false;
                }
                // Later calls skip the build and return the same list object.
                createGrid = false;
            }

            return blockArray;
        }

        /// <summary>
        /// Checks the grid's own block list and returns true once no block is hidden; an empty
        /// board counts as complete.
        /// </summary>
        public bool checkTerminalCase(List<ColorBlock> blockArray)
        {
            if (getNonactiveBlockArray().Count == 0)
            {
                return true;
            }
            return false;
        }

        public bool getContainedBlock()
        {
            return containedBlock;
        }


        public void setContainedBlock(bool newContainedBlock)
        {
            containedBlock = newContainedBlock;
        }

        public List<ColorBlock> getBlockArray()
        {
            return blockArray;
        }

        /// <summary>
        /// Builds a new list on each call, so removing items from it leaves the board unchanged.
        /// </summary>
        public List<ColorBlock> getNonactiveBlockArray()
        {
            List<ColorBlock> nonActivatedBlocks = new List<ColorBlock>();
            foreach (ColorBlock myBlock in getBlockArray())
            {
                if (!myBlock.accessActive)
                {
                    nonActivatedBlocks.Add(myBlock);
                }
            }
            return nonActivatedBlocks;
        }

        public int getActiveNumber()
        {
            int countActive = 0;
            foreach (ColorBlock myBlock in blockArray)
            {
                if (myBlock.accessActive)
                {
                    countActive++;
                }
            }
            return countActive;
        }
        
        /// <summary>
        /// Hides every block again, the same state that fillPictureGrid leaves.
        /// </summary>
        public void deselectAllBlocks()
        {
           for (int i = 0; i < blockArray.Count(); i++)
           {
               blockArray[i].accessActive = false;
           }
        }

        /// <summary>
        /// Draws only revealed blocks at their rectangles with no tint; the SpriteBatch must
        /// already be begun.
        /// </summary>
        public void drawPictureGrid(List<ColorBlock> blockArray, SpriteBatch spriteBatch)
        {
            foreach(ColorBlock myBlock in blockArray)
            {
                if (myBlock.accessActive) {
                    spriteBatch.Draw(myBlock.accessImage, myBlock.accessPosition, Color.White);  
                }
            }
        }

        /// <summary>
        /// Reveals the first hidden block, in list order, of the same colour class as
        /// currentColorCube; the is checks also accept subclasses. Red, blue and yellow earn 50
        /// points, and purple, green, orange and brown earn 25. If no block of that colour is
        /// hidden, nothing changes.
        /// </summary>
        public void updatePictureGrid(ColorBlock currentColorCube, PlayerInfo playerInfo)
        {
            if (currentColorCube is RedBlock)
            {
                for (int i = 0; i < blockArray.Count; i++)
                {
                    if (blockArray[i] is RedBlock && !blockArray[i].accessActive)
                    {
                        blockArray[i].accessActive = true;
                        // Jumping i ahead stops the search after one reveal; with 60 blocks and a
                        // match at index 5, i becomes 106 after the increment and the loop stops.
                        i = i + 100;
                        containedBlock = true;
                        playerInfo.changePoints(50);
                    }
                }
            }
            else if (currentColorCube is BlueBlock)
            {
                for (int i = 0; i < blockArray.Count; i++)
                {
                    if (blockArray[i] is BlueBlock && !blockArray[i].accessActive)
                    {
                        blockArray[i].accessActive = true;
                        i = i + 100;
                        containedBlock = true;
                        playerInfo.changePoints(50);
                    }
                }
            }
            else if (currentColorCube is YellowBlock)
            {
                for (int i = 0; i < blockArray.Count; i++)
                {
                    if (blockArray[i] is YellowBlock && !blockArray[i].accessActive)
                    {
                        blockArray[i].accessActive = true;
                        i = i + 100;
                        containedBlock = true;
                        playerInfo.changePoints(50);
                    }
                }
            }
            else if (currentColorCube is PurpleBlock)
            {
                for (int i = 0; i < blockArray.Count; i++)
                {
                    if (blockArray[i] is PurpleBlock && !blockArray[i].accessActive)
                    {
                        blockArray[i].accessActive = true;
                        i = i + 100;
                        containedBlock = true;
                        playerInfo.changePoints(25);
                    }
                }
            }
            else if (currentColorCube is GreenBlock)
            {
                for (int i = 0; i < blockArray.Count; i++)
                {
                    if (blockArray[i] is GreenBlock && !blockArray[i].accessActive)
                    {
                        blockArray[i].accessActive = true;
                        i = i + 100;
                        containedBlock = true;
                        playerInfo.changePoints(25);
                    }

                }
            }
            else if (currentColorCube is OrangeBlock)
            {
                for (int i = 0; i < blockArray.Count; i++)
                {
                    if (blockArray[i] is OrangeBlock && !blockArray[i].accessActive)
                    {
                        blockArray[i].accessActive = true;
                        i = i + 100;
                        containedBlock = true;
                        playerInfo.changePoints(25);
                    }
                }
            }
            else if (currentColorCube is BrownBlock)
            {
                for (int i = 0; i < blockArray.Count; i++)
                {
                    if (blockArray[i] is BrownBlock && !blockArray[i].accessActive)
                    {
                        blockArray[i].accessActive = true;
                        i = i + 100;
                        containedBlock = true;
                        playerInfo.changePoints(25);
                    }
                }
            }
        }

        public ColorBlock getCreatedBlock()
        {
            return refBlock;
        }
            

        /// <summary>
        /// Indexes run from 0 to 59 on six columns. When moveCounter equals the previous call's
        /// value, the left, right, lower and upper neighbours are added if they exist and aren't
        /// listed yet; a changed value only clears the list, so neighbours appear from the second
        /// call at a cell. At 7 the list gets 6, 8, 13 and 1; at 6 the left one is skipped, giving
        /// 7, 12 and 0.
        /// </summary>
        public int getAdjacentBlocks(int moveCounter, List<ColorBlock> currentBlocks, Cursor cursor)
        {
            if (moveCounter == previousCounter)
            {
                if (!(moveCounter - 1 < 0))
                {
                    if (!adjacentID.Contains(moveCounter - 1))
                    {
                        if (!(moveCounter % 6 == 0))
                            adjacentID.Add(moveCounter - 1);
                    }
                }
                if (moveCounter + 1 <= 59)
                {
                    if (!adjacentID.Contains(moveCounter + 1))
                    {
                        if (!(moveCounter % 6 == 5))
                            adjacentID.Add(moveCounter + 1);
                    }
                }
                if (moveCounter + 6 <= 59)
                {
                    if (!adjacentID.Contains(moveCounter + 6))
                    {
                        adjacentID.Add(moveCounter + 6);
                    }
                }
                if (moveCounter - 6 >= 0)
                {
                    if (!adjacentID.Contains(moveCounter - 6))
                    {
                        adjacentID.Add(moveCounter - 6);
                    }
                }
            }
            else
                adjacentID.Clear();

            previousCounter = moveCounter;


            // Returns the ID of the first block the cursor overlaps; the neighbour count is
            // returned only when the cursor overlaps none.
            foreach (ColorBlock myBlock in currentBlocks)
            {
                if (cursor.accessPosition.Intersects(myBlock.accessPosition))
                {
                    return myBlock.accessID;
                }
            }

            return adjacentID.Count();
        }

        /// <summary>
        /// Prints each listed neighbour ID in white along y = 500, 50 pixels apart, each with a
        /// leading space.
        /// </summary>
        public void writeNumbers(SpriteBatch spriteBatch, List<ColorBlock> currentBlocks, SpriteFont spriteFont)
        {
            for (int i = 0; i < adjacentID.Count; i++)
                spriteBatch.DrawString(spriteFont, " " + adjacentID[i], new Vector2(50 * i, 500), Color.White);
        }


        /// <summary>
        /// With G held, marks every current block whose ID is in the neighbour list as selected;
        /// IDs with no matching block are ignored. Each newly selected block's refill slot is
        /// recorded in blockCoordinates as Cursor.selectBlocks records a picked block.
        /// </summary>
        public void selectAdjacentBlocks(List<ColorBlock> currentBlocks, int moveCounter, Microsoft.Xna.Framework.Input.KeyboardState keyAction, List<Vector2> blockCoordinates)
        {
            if (keyAction.IsKeyDown(Microsoft.Xna.Framework.Input.Keys.G))
            {
                for (int i = 0; i < adjacentID.Count; i++)
                {
                    for (int j = 0; j < currentBlocks.Count; j++)
                    {
                        // The accessSelected test keeps a held G from adding the same block's slot
                        // again on each frame.
                        if (adjacentID[i] == currentBlocks[j].accessID && !currentBlocks[j].accessSelected)
                        {
                            currentBlocks[j].accessSelected = true;
                            // Slot X is 593 plus 52 per column, and slot Y stacks 51 pixels per
                            // slot already in that column. ID 8 is column 2, so X = 697, and with
                            // one slot already there Y = 252.
                            int columnX = 593 + 52 * (adjacentID[i] % 6);
                            blockCoordinates.Add(new Vector2(columnX, 150 + 51 * (blockCoordinates.Count(slot => slot.X == columnX) + 1)));
                        }
                    }
                }
            }
        }
    }
}
