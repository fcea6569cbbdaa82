/*
 * Keeps a 6-column, 9-row board of color cubes, fills it with random red, blue and yellow cubes,
 * and turns a player's selection into one mixed cube. getSelectedBlocks gathers the flagged cubes.
 * combineSelectedBlocks then removes them from currentBlocks, marks cubes above them as falling,
 * shifts the remaining cubes' IDs down by the rows cleared beneath them, and returns a cube whose
 * color depends on which primaries were selected. updateGameBoard refills cells from
 * topBlockCoordinates and clears the per-combine lists, while unselectBlocks drops a selection
 * instead. The meters use per-color counts: reset zeroes them and re-arms createBlocksMeters,
 * which counts the board once, and adjustMeters lowers the meter of each created color.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace PixelMix {
	/// <summary>
	/// Cube IDs are row * 6 + column, from 0 at the top-left to 53 at the bottom-right, and every
	/// column lookup here is ID % 6, so generation, combining and refilling must all keep that
	/// numbering.
	/// </summary>
	class GameBoard : SpriteObject {
		/// <summary>
		/// Set by combineSelectedBlocks to the same name string that getCreatedBlock returns for
		/// the cube it creates.
		/// </summary>
		public string lastMadeBlock;
		public Texture2D[] myImages;
		/// <summary>
		/// Only handed out and cleared here; it is emptied both on unselect and after a refill.
		/// </summary>
		List<int> blockIndexArray = new List<int>();
		List<ColorBlock> currentBlocks = new List<ColorBlock>();
		/// <summary>
		/// Grows through getSelectedBlocks and is emptied by unselectBlocks, or by
		/// combineSelectedBlocks when that method is given this same list.
		/// </summary>
		List<ColorBlock> selectedBlocks = new List<ColorBlock>();
		/// <summary>
		/// Holds the cube most recently returned by combineSelectedBlocks; until then it is a plain
		/// ColorBlock.
		/// </summary>
		public ColorBlock createdBlock = new ColorBlock();
		/// <summary>
		/// Column (ID % 6) of each removed cube, in selection order; it accumulates across the
		/// combine and is cleared in updateGameBoard.
		/// </summary>
		public List<int> blockCoordinates = new List<int>();
		/// <summary>
		/// Read by updateGameBoard, which treats each X as the left edge of a column's cells;
		/// cleared there and in unselectBlocks.
		/// </summary>
		public List<Vector2> topBlockCoordinates = new List<Vector2>();
		public List<ColorBlock> upcomingBlocks = new List<ColorBlock>();
		public List<int> numBlocksPerColumn = new List<int>();
		/// <summary>
		/// IDs the removed cubes had before removal, kept until updateGameBoard clears them.
		/// </summary>
		List<int> blockIDs = new List<int>();
		Random rand = new Random();
		/// <summary>
		/// These flags only carry meaning inside combineSelectedBlocks, which resets them at its
		/// start and before every return.
		/// </summary>
		bool containsRedBlock = false;
		bool containsYellowBlock = false;
		bool containsBlueBlock = false;
		/// <summary>
		/// Per-color counts behind the meters; only createBlocksMeters, adjustMeters and reset
		/// change them.
		/// </summary>
		public int numBlue = 0; public int numRed = 0;  public int numYellow = 0; public int numOrange = 0; 
		public int numPurple = 0; public int numGreen = 0; public int numBrown = 0; public bool levelStarted = true;
		/// <summary>
		/// column0 to column5 collect the selected cubes by column (accessID % 6).
		/// They are filled and cleared within a single combineSelectedBlocks call.
		/// </summary>
		List<ColorBlock> column0 = new List<ColorBlock>(); List<ColorBlock> column1 = new List<ColorBlock>();
		List<ColorBlock> column2 = new List<ColorBlock>(); List<ColorBlock> column3 = new List<ColorBlock>(); 
		List<ColorBlock> column4 = new List<ColorBlock>(); List<ColorBlock> column5 = new List<ColorBlock>();  
		/// <summary>
		/// colorBlocks and colorTypes are index-aligned (0 red, 1 blue, 2 yellow, 3 purple, 4
		/// orange, 5 green, 6 brown) so getCreatedBlock can map a cube's type to its name.
		/// </summary>
		ColorBlock[] colorBlocks = new ColorBlock[7];
		string[] colorTypes = new string[7];
		
		public GameBoard(Rectangle position, Texture2D image) : base(position, image) {			
			// One zero per column, six in all, matching the board width.
			for(int i=0; i<6; i++)
			{
				numBlocksPerColumn.Add(0);
			}
			colorTypes[0] = "Red Cube";
			colorTypes[1] = "Blue Cube"; 
			colorTypes[2] = "Yellow Cube"; 
			colorTypes[3] = "Purple Cube";
			colorTypes[4] = "Orange Cube";
			colorTypes[5] = "Green Cube"; colorTypes[6] = "Brown Cube";
			// These instances are made with the parameterless constructors, and only their runtime
			// types are used.
			colorBlocks[0] = new RedBlock();
			colorBlocks[1] = new BlueBlock();
			colorBlocks[2] = new YellowBlock();
			colorBlocks[3] = new PurpleBlock();
			colorBlocks[4] = new OrangeBlock();
			colorBlocks[5] = new GreenBlock();
			colorBlocks[6] = new BrownBlock();
		}

		/// <summary>
		/// Call this before createBlocksMeters for a new level, since that method adds to the
		/// existing counts rather than starting from zero.
		/// </summary>
		public void reset() {
			numBlue = 0; numRed = 0;  numYellow = 0; numOrange = 0; 
			numPurple = 0; numGreen = 0; numBrown = 0;
			levelStarted = true;
		}
		/// <summary>
		/// The list must be cleared first, because generateGameBoard builds nothing while
		/// currentBlocks is non-empty.
		/// </summary>
		public void resetGrid(Texture2D[] blockImages, Texture2D[] itemImages) {
			getCurrentBlocks().Clear();
			generateGameBoard(blockImages, itemImages);
		}
		
		public int currentBlockSize() {
			return currentBlocks.Count;
		}

		public List<ColorBlock> getCurrentBlocks() {
			return currentBlocks;
		}

		/// <summary>
		/// Matches the exact runtime type against the prototypes, so a subtype of a listed class
		/// finds no match; returns "ERROR" when nothing matches, and throws on a null block.
		/// </summary>
		public String getCreatedBlock(ColorBlock block) {
			for(int i = 0; i < 7; i++) {
				if(block.GetType().Equals(colorBlocks[i].GetType())) {
					return colorTypes[i];
				}
			}
			return "ERROR";
		}
			
		/// <summary>
		/// Only the passed blocks lose their selected flag. Clearing topBlockCoordinates means a
		/// later updateGameBoard has no cells to refill for a cancelled selection.
		/// </summary>
		public void unselectBlocks(List<ColorBlock> blocks, Cursor cursor, GameTime gameTime, AudioManager soundEffect, bool mute) {
			if(!mute) soundEffect.myInstance.Play();
			foreach(ColorBlock block in blocks) {
				block.accessSelected = false;
			}
			selectedBlocks.Clear();
			blockIndexArray.Clear();
			cursor.clearCounters();
			topBlockCoordinates.Clear();
		}

		public List<int> getBlockIndexArray() {
			return blockIndexArray;
		}
		
		/// <summary>
		/// Random.Next never returns a negative number, so % 3 is always 0, 1 or 2 and exactly one
		/// colour branch runs for each cell.
		/// </summary>
		public int getRandomNumber() {
			return rand.Next();
		}

		/// <summary>
		/// Cells are 49x48 with a 3-pixel gap, giving X = left + 3 + 52 * column and Y = top + 3 +
		/// 51 * row; for example row 2, column 4 sits at (left + 211, top + 105) with ID 16.
		/// </summary>
		public List<ColorBlock> generateGameBoard(Texture2D[] blockImages, Texture2D[] itemImages) {
			if(currentBlocks.Count == 0) {
				for(int i = 0; i < 9; i++) {
					for(int j = 0; j < 6; j++) {
						int randomBlock = getRandomNumber();
						if(randomBlock % 3 == 0) {
							// Each colour takes a pair of textures (indices 0/1 red, 2/3 blue, 4/5
							// yellow); the second of each pair sits where updateGameBoard passes
							// the selected image.
							RedBlock temp = new RedBlock(new Rectangle(accessPosition.X + ((3 * (j + 1)) + (49 * j)), accessPosition.Y+ ((3 * (i + 1)) + (48 * i)),
								49, 48), blockImages[0], blockImages[1], i * 6 + j);
							currentBlocks.Add(temp);
						}
						else if(randomBlock % 3 == 1) {
							BlueBlock temp = new BlueBlock(new Rectangle(accessPosition.X + ((3 * (j + 1)) + (49 * j)), accessPosition.Y+ ((3 * (i + 1)) + (48 * i)),
								49, 48), blockImages[2], blockImages[3], i * 6 + j);
							currentBlocks.Add(temp);
						}
						else if(randomBlock % 3 == 2) {
							YellowBlock temp = new YellowBlock(new Rectangle(accessPosition.X + ((3 * (j + 1)) + (49 * j)), accessPosition.Y+ ((3 * (i + 1)) + (48 * i)),
								49, 48), blockImages[4], blockImages[5], i * 6 + j);
							currentBlocks.Add(temp);
						}
					}
				}
			}
			return currentBlocks;
		}

		/// <summary>
		/// Refills the board with one new random primary cube per slot recorded in
		/// topBlockCoordinates: in that slot's column, in the next cell down from the top counting
		/// the slots recorded before it there (whichever way each cube was selected), with that
		/// cell as its ID. All of these lists are cleared afterwards, so the refill happens only
		/// once per combine.
		/// </summary>
		public void updateGameBoard(Texture2D redBlock, Texture2D blueBlock, Texture2D yellowBlock, Texture2D redSelected, Texture2D blueSelected, Texture2D yellowSelected, Texture2D[] itemImages, Cursor cursor) {
			List<ColorBlock> tempBlocks = new List<ColorBlock>();
				for(int i = 0; i < topBlockCoordinates.Count; i++) {
					// A slot's row is the number of earlier slots with the same X, so slots fill a
					// column from the top down; two slots at X = left + 107 get rows 0 and 1.
					int row = topBlockCoordinates.Take(i).Count(slot => slot.X == topBlockCoordinates[i].X);
					Rectangle cell = new Rectangle((int)topBlockCoordinates[i].X, accessPosition.Y + 3 + 51 * row, 49, 48);
					// Inverts X = left + 3 + 52 * column; continuing the example, column 2 gives
					// IDs 2 and 8.
					int cellID = row * 6 + (cell.X - accessPosition.X - 3) / 52;
					int randomBlock = getRandomNumber();
					if(randomBlock % 3 == 0) {
						RedBlock temp = new RedBlock(cell, redBlock, redSelected, cellID);
						currentBlocks.Add(temp);
					}
					else if(randomBlock % 3 == 1) {
						BlueBlock temp = new BlueBlock(cell, blueBlock, blueSelected, cellID);
						currentBlocks.Add(temp);
					}
					else if(randomBlock % 3 == 2) {
						YellowBlock temp = new YellowBlock(cell, yellowBlock, yellowSelected, cellID);
						currentBlocks.Add(temp);
					}
				}
			blockIndexArray.Clear();
			blockIDs.Clear();
			blockCoordinates.Clear();
			topBlockCoordinates.Clear();
			cursor.clearCounters();
		}

		/// <summary>
		/// The parameter hides the field of the same name, so this works on whichever list the
		/// caller passes.
		/// </summary>
		public void updateFallingBlocks(List<ColorBlock> currentBlocks) {
			foreach(ColorBlock block in currentBlocks) {
				if(block.accessFalling) {
					foreach(ColorBlock block2 in currentBlocks) {
						// A falling cube stops only when a resting cube's top sits exactly 3
						// pixels below its bottom, which is the gap between grid cells.
						if(block.accessPositionY + block.accessHeight + 3== block2.accessPosition.Y && !block2.accessFalling) {
							block.accessFalling = false;
						}
					}
					// The counter still advances on the pass in which the cube stops, because the
					// check runs first.
					block.updateFallingCounter();
				}
			}
		}
		public void drawGameBoard(SpriteBatch spriteBatch) {
			if(currentBlocks.Count > 0) {
				for(int i = 0; i < currentBlocks.Count; i++) {
					currentBlocks[i].Draw(spriteBatch);
				}
			}
		}
		/// <summary>
		/// Runs only while levelStarted is true, which holds until the first pass or until reset
		/// sets it again.
		/// </summary>
		public void createBlocksMeters(List<BlockMeter> blockMeters, List<ColorBlock> currentBlocks) {
			if(levelStarted) {
				foreach(ColorBlock block in currentBlocks) {
					if(block is RedBlock) {
						numRed++;
					}
					else if(block is BlueBlock) {
						numBlue++;
					}
					else if(block is YellowBlock) {
						numYellow++;
					}
					else if(block is GreenBlock) {
						numGreen++;
					}
					else if(block is OrangeBlock) {
						numOrange++;
					}
					else if(block is PurpleBlock) {
						numPurple++;
					}
					else if(block is BrownBlock) {
						numBrown++;
					}

					// The meters are recomputed after every counted cube, but only when one colour
					// strictly leads; on a tie they keep their previous widths.
					if(numRed > numBlue && numRed > numYellow && numRed > numPurple && 
					   numRed > numGreen && numRed > numOrange && numRed > numBrown) {
						blockMeters[0].accessWidth = 240;
						// Non-leading meters get their share of the leader times 100; with numRed
						// 12 and numBlue 6, blue becomes 50 while red is set to 240.
						blockMeters[1].accessWidth = (int)((float)numBlue / (float)numRed * 100);
						blockMeters[2].accessWidth = (int)((float)numYellow / (float)numRed * 100);
						blockMeters[3].accessWidth = (int)((float)numGreen / (float)numRed * 100);
						blockMeters[4].accessWidth = (int)((float)numOrange / (float)numRed * 100);
						blockMeters[5].accessWidth = (int)((float)numPurple / (float)numRed * 100);
						blockMeters[6].accessWidth = (int)((float)numBrown / (float)numRed * 100);
					}
					else if(numYellow > numRed && numYellow > numBlue && numYellow > numGreen 
						&& numYellow > numPurple && numYellow > numOrange && numYellow > numBrown) {
						blockMeters[0].accessWidth = (int)((float)numRed / (float)numYellow * 100);
						blockMeters[1].accessWidth = (int)((float)numBlue / (float)numYellow * 100);
						blockMeters[2].accessWidth = 240;
						blockMeters[3].accessWidth = (int)((float)numGreen / (float)numYellow * 100);
						blockMeters[4].accessWidth = (int)((float)numOrange / (float)numYellow * 100);
						blockMeters[5].accessWidth = (int)((float)numPurple / (float)numYellow * 100);
						blockMeters[6].accessWidth = (int)((float)numBrown / (float)numYellow * 100);
					}
					else if(numBlue > numRed && numBlue > numYellow && numBlue > numPurple 
						&& numBlue > numGreen && numBlue > numOrange && numBlue > numBrown) {
						blockMeters[0].accessWidth = (int)((float)numRed / (float)numBlue * 100);
						blockMeters[1].accessWidth = 240;
						blockMeters[2].accessWidth = (int)((float)numYellow / (float)numBlue * 100);
						blockMeters[3].accessWidth = (int)((float)numGreen / (float)numBlue * 100);
						blockMeters[4].accessWidth = (int)((float)numOrange / (float)numBlue * 100);
						blockMeters[5].accessWidth = (int)((float)numPurple / (float)numBlue * 100);
						blockMeters[6].accessWidth = (int)((float)numBrown / (float)numBlue * 100);			
					}
					else if(numGreen > numRed && numGreen > numYellow && numGreen > numPurple 
						&& numGreen > numBlue && numGreen > numOrange && numGreen > numBrown) {
						blockMeters[0].accessWidth = (int)((float)numRed / (float)numGreen * 100);
						blockMeters[1].accessWidth = (int)((float)numBlue / (float)numGreen * 100);
						blockMeters[2].accessWidth = (int)((float)numYellow / (float)numGreen * 100);
						blockMeters[3].accessWidth = 240;
						blockMeters[4].accessWidth = (int)((float)numOrange / (float)numGreen * 100);
						blockMeters[5].accessWidth = (int)((float)numPurple / (float)numGreen * 100);
						blockMeters[6].accessWidth = (int)((float)numBrown / (float)numGreen * 100);
					}
					else if(numOrange > numRed && numOrange > numBlue && numOrange > numGreen 
						&& numOrange > numPurple && numOrange > numYellow && numOrange > numBrown) {
						blockMeters[0].accessWidth = (int)((float)numRed / (float)numOrange * 100);
						blockMeters[1].accessWidth = (int)((float)numBlue / (float)numOrange * 100);
						blockMeters[2].accessWidth = (int)((float)numYellow / (float)numOrange * 100);
						blockMeters[3].accessWidth = (int)((float)numGreen / (float)numOrange * 100);
						blockMeters[4].accessWidth = 240;
						blockMeters[5].accessWidth = (int)((float)numPurple / (float)numOrange * 100);
						blockMeters[6].accessWidth = (int)((float)numBrown / (float)numOrange * 100);
					}
					else if(numPurple > numRed && numPurple > numYellow && numPurple > numBlue 
						&& numPurple > numGreen && numPurple > numOrange && numPurple > numBrown) {
						blockMeters[0].accessWidth = (int)((float)numRed / (float)numPurple * 100);
						blockMeters[1].accessWidth = (int)((float)numBlue / (float)numPurple * 100);
						blockMeters[2].accessWidth = (int)((float)numYellow / (float)numPurple * 100);
						blockMeters[3].accessWidth = (int)((float)numGreen / (float)numPurple * 100);
						blockMeters[4].accessWidth = (int)((float)numOrange / (float)numPurple * 100);
						blockMeters[5].accessWidth = 240;
						blockMeters[6].accessWidth = (int)((float)numBrown / (float)numPurple * 100);
					}
					else if(numBrown > numRed && numBrown > numYellow && numBrown > numPurple
						&& numBrown > numBlue && numBrown > numOrange && numBrown > numGreen) {
						blockMeters[0].accessWidth = (int)((float)numRed / (float)numBrown * 100);
						blockMeters[1].accessWidth = (int)((float)numBlue / (float)numBrown * 100);
						blockMeters[2].accessWidth = (int)((float)numYellow / (float)numBrown * 100);
						blockMeters[3].accessWidth = (int)((float)numGreen / (float)numBrown * 100);
						blockMeters[4].accessWidth = (int)((float)numOrange / (float)numBrown * 100);
						blockMeters[5].accessWidth = (int)((float)numPurple / (float)numBrown * 100);
						blockMeters[6].accessWidth = 240;
					}
					// Clearing the flag inside the loop does not stop the foreach, so the whole
					// list is still counted in this call.
					levelStarted = false;
				}
			}
		}
		/// <summary>
		/// The parameter hides the createdBlock field. A meter drops by its width divided by its
		/// count, so with width 240 and numRed 4 successive red cubes give 180, 120, 60, then 0.
		/// </summary>
		public void adjustMeters(List<BlockMeter> blockMeters, ColorBlock createdBlock)
		{
			if (createdBlock is RedBlock && numRed != 0)
			{
				blockMeters[0].accessWidth -= blockMeters[0].accessWidth / numRed;
				numRed--;
			}
			else if (numRed == 0)
				blockMeters[0].accessWidth = 0;
			if (createdBlock is BlueBlock && numBlue != 0)
			{
				blockMeters[1].accessWidth -= blockMeters[1].accessWidth / numBlue;
				numBlue--;
			}
			else if (numBlue == 0)
				blockMeters[1].accessWidth = 0;
			if (createdBlock is YellowBlock && numYellow != 0)
			{
				blockMeters[2].accessWidth -= blockMeters[2].accessWidth / numYellow;
				numYellow--;
			}
			else if (numYellow == 0)
				blockMeters[2].accessWidth = 0;
			if (createdBlock is GreenBlock && numGreen != 0)
			{
				blockMeters[3].accessWidth -= blockMeters[3].accessWidth / numGreen;
				numGreen--;
			}
			else if (numGreen == 0)
				blockMeters[3].accessWidth = 0;
			if (createdBlock is OrangeBlock && numOrange != 0)
			{
				blockMeters[4].accessWidth -= blockMeters[4].accessWidth / numOrange;
				numOrange--;
			}
			else if (numOrange == 0)
				blockMeters[4].accessWidth = 0;
			if (createdBlock is PurpleBlock && numPurple != 0)
			{
				blockMeters[5].accessWidth -= blockMeters[5].accessWidth / numPurple;
				numPurple--;
			}
			else if (numPurple == 0)
				blockMeters[5].accessWidth = 0;
			if (createdBlock is BrownBlock && numBrown != 0)
			{
				blockMeters[6].accessWidth -= blockMeters[6].accessWidth / numBrown;
				numBrown--;
			}
			else if (numBrown == 0)
				blockMeters[6].accessWidth = 0;
		}
		public void drawBlockMeters(List<BlockMeter> blockMeters, SpriteBatch spriteBatch) {
			foreach(BlockMeter meter in blockMeters) {
				spriteBatch.Draw(meter.accessImage, meter.accessPosition, Color.White);
			}
		}

		/// <summary>
		/// Adds newly flagged cubes to the persistent list and skips ones already present, so
		/// repeated calls never duplicate entries.
		/// </summary>
		public List<ColorBlock> getSelectedBlocks(List<ColorBlock> currentBlocks) {
			foreach(ColorBlock block in currentBlocks) {
				if(block.accessSelected && !selectedBlocks.Contains(block)) {
					selectedBlocks.Add(block);
				}
			}
			return selectedBlocks;
		}

		/// <summary>
		/// Counts the flags directly, independent of what selectedBlocks currently holds.
		/// </summary>
		public int getNumSelectedBlocks(List<ColorBlock> currentBlocks) {
			int numSelectedBlocks = 0;
			foreach(ColorBlock block in currentBlocks) {
				if(block.accessSelected) {
					numSelectedBlocks++;
				}
			}
			return numSelectedBlocks;
		}
		/// <summary>
		/// The parameter hides the field. Removing cubes inside the loop is fine because the loop
		/// walks the selection, not currentBlocks.
		/// </summary>
		public ColorBlock combineSelectedBlocks(List<ColorBlock> selectedBlocks, Cursor cursor) {
			containsYellowBlock = false;
			containsRedBlock = false;
			containsBlueBlock = false;
			for(int i = 0; i < selectedBlocks.Count; i++) {
				// blockCoordinates and blockIDs accumulate across the loop and are only cleared
				// later by updateGameBoard.
				blockCoordinates.Add(selectedBlocks[i].accessID % 6);
				blockIDs.Add(selectedBlocks[i].accessID);
				currentBlocks.Remove(selectedBlocks[i]);
				if(selectedBlocks[i].accessID % 6 == 0) {
					column0.Add(selectedBlocks[i]);
				}
				else if(selectedBlocks[i].accessID % 6 == 1) {
					column1.Add(selectedBlocks[i]);
				}
				else if(selectedBlocks[i].accessID % 6 == 2) {
					column2.Add(selectedBlocks[i]);
				}
				else if(selectedBlocks[i].accessID % 6 == 3) {
					column3.Add(selectedBlocks[i]);
				}
				else if(selectedBlocks[i].accessID % 6 == 4) {
					column4.Add(selectedBlocks[i]);
				}
				else if(selectedBlocks[i].accessID % 6 == 5) {
					column5.Add(selectedBlocks[i]);
				}
				// For every selected cube, a 1x1 probe starts at its top-left and steps up 45
				// pixels nine times, marking any remaining cube it touches in that column as
				// falling.
				for(int j = 0; j < selectedBlocks.Count(); j++) {
					Rectangle tempCombine = new Rectangle(selectedBlocks[j].accessPositionX, selectedBlocks[j].accessPositionY,
						1, 1);
					for(int k = 0; k < 9; k++) {

						tempCombine.Y -= 45;
						foreach(ColorBlock block in currentBlocks) {
							if(tempCombine.Intersects(block.accessPosition)) {
								block.accessFalling = true;
							}
						}
					}
				}
				// Only the primary types set a flag, so any other selected cube leaves the mix
				// unchanged.
				if(selectedBlocks[i] is RedBlock) {
					containsRedBlock = true;
				}
				else if(selectedBlocks[i] is BlueBlock) {
					containsBlueBlock = true;
				}
				else if(selectedBlocks[i] is YellowBlock) {
					containsYellowBlock = true;
				}
			}
			// Each remaining cube's accessNumBlocksSelectedInCol is set to the number of cubes
			// removed below it in its column, which is how far it must drop. The outer loop only
			// repeats the same assignment.
			for(int i = 0; i < currentBlocks.Count(); i++) {
				foreach(ColorBlock block in currentBlocks) {
					if(block.accessID % 6 == 0) {
						// Removed cubes keep their positions, so pixel Y can be compared; if rows
						// 3 and 5 of column 2 were removed, a cube in row 1 gets 2 and one in row
						// 4 gets 1.
						block.accessNumBlocksSelectedInCol = column0.Count(removed => removed.accessPositionY > block.accessPositionY);
					}
					else if(block.accessID % 6 == 1) {
						block.accessNumBlocksSelectedInCol = column1.Count(removed => removed.accessPositionY > block.accessPositionY);
					}
					else if(block.accessID % 6 == 2) {
						block.accessNumBlocksSelectedInCol = column2.Count(removed => removed.accessPositionY > block.accessPositionY);
					}
					else if(block.accessID % 6 == 3) {
						block.accessNumBlocksSelectedInCol = column3.Count(removed => removed.accessPositionY > block.accessPositionY);
					}
					else if(block.accessID % 6 == 4) {
						block.accessNumBlocksSelectedInCol = column4.Count(removed => removed.accessPositionY > block.accessPositionY);
					}
					else if(block.accessID % 6 == 5) {
						block.accessNumBlocksSelectedInCol = column5.Count(removed => removed.accessPositionY > block.accessPositionY);
					}
				}
			}
			// A cube that falls takes the ID of the cell it lands in
			foreach(ColorBlock block in currentBlocks) {
				// Continuing that example, the row 1 cube's ID goes from 8 to 20, which is row 3
				// of column 2.
				block.accessID += 6 * block.accessNumBlocksSelectedInCol;
			}
			// When given the list from getSelectedBlocks, this also empties the board's own
			// selection.
			selectedBlocks.Clear();
			column0.Clear(); column1.Clear(); column2.Clear(); 
			column3.Clear(); column4.Clear(); column5.Clear();
			// A single primary makes that same colour; blue with red makes purple, red with yellow
			// makes orange, and blue with yellow makes green.
			if(containsBlueBlock && !containsRedBlock && !containsYellowBlock) {
				BlueBlock block = new BlueBlock();
				containsYellowBlock = false;
				containsRedBlock = false;
				containsBlueBlock = false;
				createdBlock = block;
				lastMadeBlock = "Blue Cube";
				return block;
			}
			else if(!containsBlueBlock && containsRedBlock && !containsYellowBlock) {
				RedBlock block = new RedBlock();
				containsYellowBlock = false;
				containsRedBlock = false;
				containsBlueBlock = false;
				createdBlock = block;
				lastMadeBlock = "Red Cube";
				return block;
			}
			else if(!containsBlueBlock && !containsRedBlock && containsYellowBlock) {
				YellowBlock block = new YellowBlock();
				containsYellowBlock = false;
				containsRedBlock = false;
				containsBlueBlock = false;
				createdBlock = block;
				lastMadeBlock = "Yellow Cube";
				return block;
			}
			else if(containsBlueBlock && containsRedBlock && !containsYellowBlock) {
				PurpleBlock block = new PurpleBlock();
				containsYellowBlock = false;
				containsRedBlock = false;
				containsBlueBlock = false;
				createdBlock = block;
				lastMadeBlock = "Purple Cube";
				return block;
			}
			else if(!containsBlueBlock && containsRedBlock && containsYellowBlock) {
				OrangeBlock block = new OrangeBlock();
				containsYellowBlock = false;
				containsRedBlock = false;
				containsBlueBlock = false;
				createdBlock = block;
				lastMadeBlock = "Orange Cube";
				return block;
			}
			else if(containsBlueBlock && !containsRedBlock && containsYellowBlock) {
				GreenBlock block = new GreenBlock();
				containsYellowBlock = false;
				containsRedBlock = false;
				containsBlueBlock = false;
				createdBlock = block;
				lastMadeBlock = "Green Cube";
				return block;
			}
			else {
				// Reached when all three primaries are present or none are, including an empty
				// selection.
				BrownBlock block = new BrownBlock();
				containsYellowBlock = false;
				containsRedBlock = false;
				containsBlueBlock = false;
				createdBlock = block;
				lastMadeBlock = "Brown Cube";
				return block;
			}
		}
				
		/// <summary>
		/// Returns the ID of the first cube in list order that overlaps the cursor, or 100 when
		/// none does; 100 lies outside the 0 to 53 range of grid IDs.
		/// </summary>
		public int getBlockID(Cursor cursor) {
			foreach(ColorBlock block in getCurrentBlocks()) {
				if(cursor.accessPosition.Intersects(block.accessPosition)) {
					return block.accessID;
				}
			}
			return 100;
		}
	}
}
