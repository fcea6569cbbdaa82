/*
 * Tests GameBoard and Cursor on their own, with null textures and no Game1: chains are picked with
 * selectBlocks, mixed with combineSelectedBlocks, and the falls are stepped by hand. Cells are
 * numbered row by row on a grid 6 wide and 9 high, 54 in all, 52 px apart across and 51 down from
 * (593, 201).
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using PixelMix;
using Xunit;

public class BoardTests
{
    static GameBoard newBoard()
    {
        GameBoard board = new GameBoard(new Rectangle(590, 198, 315, 462), null);
        // Ten null images, matching the array passed to resetGrid.
        board.myImages = new Texture2D[10];
        board.resetGrid(new Texture2D[10], null);
        return board;
    }

    static void moveTo(Cursor cursor, int cell)
    {
        // Cell 13, for example, is row 2, column 1: (593 + 52, 201 + 102) = (645, 303).
        cursor.accessPosition = new Rectangle(593 + 52 * (cell % 6), 201 + 51 * (cell / 6), 49, 48);
        // Keeps the cursor's counter on the same cell as its rectangle.
        cursor.moveCounter = cell;
    }

    static ColorBlock mix(GameBoard board, Cursor cursor, params int[] cells)
    {
        foreach (int cell in cells)
        {
            moveTo(cursor, cell);
            cursor.selectBlocks(board.getCurrentBlocks(), board.getBlockIndexArray(), board, null, null, null, null, true);
        }
        // The returned block is the cube the chain made, which the colour test checks by type.
        ColorBlock made = board.combineSelectedBlocks(board.getSelectedBlocks(board.getCurrentBlocks()), cursor);
        board.updateGameBoard(null, null, null, null, null, null, null, cursor);
        // 300 steps of the falls, enough for assertFull to find every cube settled.
        for (int i = 0; i < 300; i++)
            board.updateFallingBlocks(board.getCurrentBlocks());
        return made;
    }

    static void assertFull(GameBoard board)
    {
        List<Point> places = board.getCurrentBlocks().Select(b => b.accessPosition.Location).ToList();
        Assert.Equal(54, places.Count);
        // Distinct places mean no cube sits on another; the modulo checks put each cube on a grid
        // cell.
        Assert.Equal(54, places.Distinct().Count());
        foreach (Point p in places)
        {
            Assert.Equal(0, (p.X - 593) % 52);
            Assert.Equal(0, (p.Y - 201) % 51);
        }
    }

    // A bottom-row cube; two cubes picked in another order than the board lists them (their
    // refills must keep their columns for the next mix); a chain that takes rows 2 and 5 of one
    // column, so the cubes between fall one row and those above fall two
    [Fact]
    public void EveryMixLeavesTheBoardFullWithNoCubeOnAnother()
    {
        GameBoard board = newBoard();
        Cursor cursor = new Cursor(new Rectangle(593, 201, 49, 48), null);
        int[][] chains = { new[] { 48 }, new[] { 49, 48 }, new[] { 48 }, new[] { 1, 0 }, new[] { 0 }, new[] { 12, 13, 19, 25, 31, 30 } };
        foreach (int[] chain in chains)
        {
            mix(board, cursor, chain);
            assertFull(board);
        }
    }

    static void place(GameBoard board, int cell, ColorBlock block)
    {
        List<ColorBlock> blocks = board.getCurrentBlocks();
        // Looks the block up by where it sits, not by list index, since the list's order need not
        // follow the cells.
        int index = blocks.FindIndex(b => b.accessPosition.Location == new Point(593 + 52 * (cell % 6), 201 + 51 * (cell / 6)));
        block.accessPosition = blocks[index].accessPosition;
        block.accessID = cell;
        // The new block takes the old one's rectangle and its slot in the list, with the cell as
        // its ID.
        blocks[index] = block;
    }

    [Fact]
    public void MixingGivesTheColourOfTheChainAndNamesIt()
    {
        GameBoard board = newBoard();
        Cursor cursor = new Cursor(new Rectangle(593, 201, 49, 48), null);
        place(board, 48, new RedBlock(new Rectangle(), null, null, 0));
        place(board, 49, new RedBlock(new Rectangle(), null, null, 0));
        Assert.IsType<RedBlock>(mix(board, cursor, 48, 49));
        Assert.Equal("Red Cube", board.lastMadeBlock);

        place(board, 48, new RedBlock(new Rectangle(), null, null, 0));
        place(board, 49, new YellowBlock(new Rectangle(), null, null, 0));
        // Red and yellow make orange; the three primaries at 335 make brown.
        Assert.IsType<OrangeBlock>(mix(board, cursor, 48, 49));
        Assert.Equal("Orange Cube", board.lastMadeBlock);

        place(board, 48, new RedBlock(new Rectangle(), null, null, 0));
        place(board, 49, new YellowBlock(new Rectangle(), null, null, 0));
        place(board, 50, new BlueBlock(new Rectangle(), null, null, 0));
        Assert.IsType<BrownBlock>(mix(board, cursor, 48, 49, 50));
    }

    [Fact]
    public void PickingACubeThatDoesNotTouchTheChainClearsIt()
    {
        GameBoard board = newBoard();
        Cursor cursor = new Cursor(new Rectangle(593, 201, 49, 48), null);
        // Cell 3 is two columns from cell 1, with cell 2 between, so it does not touch the chain
        // of 0 and 1.
        foreach (int cell in new[] { 0, 1, 3 })
        {
            moveTo(cursor, cell);
            cursor.selectBlocks(board.getCurrentBlocks(), board.getBlockIndexArray(), board, null, null, null, null, true);
        }
        Assert.Equal(0, board.getNumSelectedBlocks(board.getCurrentBlocks()));
        // Both the selection count and the chain's recorded top coordinates go back to empty.
        Assert.Empty(board.topBlockCoordinates);
    }
}
