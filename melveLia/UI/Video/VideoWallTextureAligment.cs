using System;

namespace melveLia.UI.Video
{
    /// <summary>
    /// How far a cell's texture stretches: over the cell alone, its row, its column, or the whole
    /// block. Row and Column are bits (VideoWallControl tests them with &amp;), Block holds both.
    /// The To* and Align* names are the same values under the names the wall pages use.
    /// </summary>
    [Flags]
    public enum VideoWallTextureAligment
    {
        Cell = 0,
        Row = 1,
        Column = 2,
        Block = Row | Column,
        Center = Cell,
        ToCell = Cell,
        ToRow = Row,
        ToColumn = Column,
        ToBlock = Block,
        AlignScreen = Cell,
        AlignColumn = Column,
        AlignBlock = Block
    }

    public enum VideoWallTextureFlip
    {
        None
    }

    /// <summary>
    /// Puzzle layout: Classic rows, or HorizontalWabe with every other row one cell shorter.
    /// </summary>
    public enum VideoWallPuzzleType
    {
        Classic,
        HorizontalWabe
    }
}
