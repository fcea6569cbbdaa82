using System;
using Microsoft.Xna.Framework;

namespace PixelMix
{
    /// <summary>
    /// A picture level: the layout that PictureGrid.fillPictureGrid reads, as rows of 10 cells with
    /// codes 0 to 6 for the colours and any other code for an empty cell.
    /// </summary>
    class PictureLevel : Level
    {
        private int[] myPictureLayout;

        public PictureLevel(int[] pictureLayout, int time)
            : base(time)
        {
            myPictureLayout = pictureLayout;
            myTutorialBoxes = new TutorialBox[0];
        }

        public PictureLevel(int[] pictureLayout, int time, TutorialBox[] tutorialBoxes)
            : base(time, tutorialBoxes)
        {
            myPictureLayout = pictureLayout;
        }

        public int[] getPictureLayout()
        {
            return myPictureLayout;
        }

        public new String getType()
        {
            return "Picture Mode";
        }
    }
}
