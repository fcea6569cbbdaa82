/*
 * Describes a frenzy-mode level: on top of Level's timing and tutorial steps, it holds the color
 * blocks in play and the number of blocks needed, both kept as the lists passed in.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;


namespace PixelMix
{
    class FrenzyLevel : Level
    {

        private List<ColorBlock> myColorBlocks;
        private List<int> myNumBlocksNeeded;
        /// <summary>
        /// Static, so one count is shared by every FrenzyLevel.
        /// </summary>
        public static int levelCounter = 0;


        public FrenzyLevel(List<ColorBlock> colorBlocks, List<int> numBlocksNeeded, int time)
            : base(time)
        {
            myColorBlocks = colorBlocks;
            myNumBlocksNeeded = numBlocksNeeded;
            // A level built without tutorial boxes gets an empty array instead of null.
            myTutorialBoxes = new TutorialBox[0];
        }

        public FrenzyLevel(List<ColorBlock> colorBlocks, List<int> numBlocksNeeded, int time, TutorialBox[] tutorialBoxes)
            : base (time, tutorialBoxes)
        {
            myColorBlocks = colorBlocks;
            myNumBlocksNeeded = numBlocksNeeded;
        }

        public List<ColorBlock> getColorBlocks()
        {
            return this.myColorBlocks;
        }      
        
        public List<int> getNumBlocksNeeded()
        {
            return this.myNumBlocksNeeded;
        }


        /// <summary>
        /// Declared with new, so it hides Level.getType rather than overriding it; when called
        /// through a Level reference, the result is "Level".
        /// </summary>
        public new String getType()
        {
            return "Frenzy Mode";

        }

    }
}
