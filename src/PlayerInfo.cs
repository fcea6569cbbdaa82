using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System.Collections.Generic;
using System.Linq;


namespace PixelMix
{
    /// <summary>
    /// Holds one player's on-screen score and where the level info line is drawn; the score is only
    /// clamped when read through getPoints.
    /// </summary>
    class PlayerInfo
    {
        Vector2 myPosition;    // the position of the player
        int pointCounter = 0; //the number of points the player has gotten
        //has a point counter and a position

        
        public PlayerInfo(Vector2 position)
        {
            myPosition = position; 
        }
        
        //gets or sets the position where the player info is drawn

        public Vector2 accessPosition
        {
            get
            {
                return myPosition;
            }

            set
            {
                myPosition = value;
            }
        }


        //draws the info for the player

        public void drawInfo(SpriteBatch spriteBatch, SpriteFont spriteFont, int levelCounter, List<Level> gameLevels)
        {
            // levelCounter is zero-based, so level index 0 is shown to the player as "Current
            // Level: 1".
            int currentLevel = levelCounter + 1;
            // With no levels loaded nothing is drawn, not even the points; a non-empty list still
            // needs levelCounter inside its range or the indexing below throws.
            if (gameLevels.Count() != 0)
            {
                // Goes through getPoints so the shown score is clamped to 0..9999 first.
                spriteBatch.DrawString(spriteFont, "Points: " + getPoints(),
                    new Vector2(780, 65), Color.White);

                // Each level type is cast to reach its own getType; a level of any other type gets
                // the points line but no level line.
                if (gameLevels[levelCounter] is TutorialLevel)
                {
                    TutorialLevel level1 = (TutorialLevel)gameLevels[levelCounter];

                    spriteBatch.DrawString(spriteFont, "Current Level: " + currentLevel + "        Current Level Type: " + level1.getType(),
                       accessPosition, Color.Black);
                }
                else if (gameLevels[levelCounter] is PictureLevel)
                {
                    PictureLevel level1 = (PictureLevel)gameLevels[levelCounter];

                    spriteBatch.DrawString(spriteFont, "Current Level: " + currentLevel + "        Current Level Type: " + level1.getType(),
                    accessPosition, Color.Black);

                }
                else if (gameLevels[levelCounter] is FrenzyLevel)
                {
                    FrenzyLevel level1 = (FrenzyLevel)gameLevels[levelCounter];

                    spriteBatch.DrawString(spriteFont, "Current Level: " + currentLevel + "        Current Level Type: " + level1.getType(),
                                accessPosition, Color.Black);
                }
                else if (gameLevels[levelCounter] is ActionLevel)
                {
                    ActionLevel level1 = (ActionLevel)gameLevels[levelCounter];

                    spriteBatch.DrawString(spriteFont, "Current Level: " + currentLevel + "        Current Level Type: " + level1.getType(),
                                accessPosition, Color.Black);

                }
              

            }

        }

        //adds points to the player

        public void changePoints(int change)
        {
            // No bound is applied here, so pointCounter can sit outside 0..9999 until getPoints is
            // next called.
            pointCounter += change;
           
        }

        //gets the points fo the player

        public int getPoints()
        {
             
             //Make sure there is an upper and lower bound ot the points

             if (pointCounter > 9999)
             {
                 // getPoints writes the clamp back into the field, e.g. 10050 becomes 9999 for
                 // good, so points earned above the cap are lost.
                 pointCounter = 9999;
             }

             else if (pointCounter < 0)
             {
                 pointCounter = 0;
             }
        
            // Always in the range 0 to 9999 after the clamp above.
            return pointCounter;
        }


        //lets the player know he beat the level

        public void betweenLevels(SpriteBatch spriteBatch, SpriteFont spriteFont, int levelCounter)
        {

            spriteBatch.DrawString(spriteFont, "Completed: Level " + levelCounter, new Vector2(420, 325), Color.White);
            // Reads the raw field, not getPoints, so this can show a value outside 0..9999 if
            // nothing has clamped it since the last change.
            spriteBatch.DrawString(spriteFont, "Score: " + pointCounter, new Vector2(420, 375), Color.White);
            spriteBatch.DrawString(spriteFont, "Press Y to Continue.", new Vector2(420, 425), Color.White);


        
        }


        //lets the player know the game is over, either lost or all levels beaten

        public void gameOver(SpriteBatch spriteBatch, SpriteFont spriteFont, int levelCounter, SpriteObject gameOverBox, Game1 pixelMix, List<Level> currentLevels)
        {
            // Runs on every call, so the current song is stopped each time the game over screen is
            // drawn.
            pixelMix.currentSong.Stop();
            // Game1 counts a won level before this shows, so being past the last index of
            // currentLevels counts as beating the mode; any other level index counts as a loss.
            if (currentLevels.Count() == pixelMix.levelCounter)
            {
                spriteBatch.Draw(gameOverBox.accessImage, gameOverBox.accessPosition, Color.White);
                spriteBatch.DrawString(spriteFont, "Congratulations! You've beaten all\r\nthe levels in this mode!", new Vector2(345, 275), Color.White);
                spriteBatch.DrawString(spriteFont, "Press A contine.", new Vector2(345, 325), Color.White);
            }
            else
            {
                spriteBatch.Draw(gameOverBox.accessImage, gameOverBox.accessPosition, Color.White);
                spriteBatch.DrawString(spriteFont, "Oh no! You've lost!", new Vector2(345, 275), Color.White);
                spriteBatch.DrawString(spriteFont, "Press start to try again!!", new Vector2(345, 325), Color.White);
            }
        }

        public void controllerCheck(SpriteBatch spriteBatch, SpriteFont spriteFont)
        {
            spriteBatch.DrawString(spriteFont, "Please press A on your controller.", new Vector2(345, 275), Color.White);
        }
   

        


    }

}
