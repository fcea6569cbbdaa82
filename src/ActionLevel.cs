/*
 * Holds one action-mode level's blocks, per-row block counts and rise speed, and passes the time
 * limit and any tutorial boxes to Level.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Collections.Generic;

namespace PixelMix
{
    class ActionLevel : Level
    {

        private List<ColorBlock> myColorBlocks;
        private List<int> myBlocksPerLine;
        int mySpeed;
        public static int levelCounter = 0;
        public static bool levelStart = true;

        
        public ActionLevel(List<ColorBlock> colorBlocks, List<int> blocksPerLine, int time, int speed)
            : base(time)
        {
            this.myColorBlocks = colorBlocks;
            myBlocksPerLine = blocksPerLine;
            mySpeed = speed;
            // Levels built without tutorial boxes get an empty box array.
            myTutorialBoxes = new TutorialBox[0]; 
        }

        public ActionLevel(List<ColorBlock> colorBlocks, List<int> blocksPerLine, int time, int speed, TutorialBox[] tutorialBoxes) 
            : base(time, tutorialBoxes)
        {
            this.myColorBlocks = colorBlocks;
            myBlocksPerLine = blocksPerLine;
            mySpeed = speed;
        }

        public int accessSpeed
        {
            get{ return mySpeed; }
            set{ mySpeed = value; }
        }

        /// <summary>
        /// Returns the stored list itself, so changes made to its blocks stay with the level.
        /// </summary>
        public List<ColorBlock> getColorBlocks()
        {
            return myColorBlocks;

        }

        /// <summary>
        /// Likewise returns the stored list rather than a copy.
        /// </summary>
        public List<int> getBlocksPerLine()
        {
            return myBlocksPerLine;
        }

        public string getType()
        {
            return "Action Mode";
        }

    }
}
