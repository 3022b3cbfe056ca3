using System;
using System.Drawing;
using System.Windows.Forms;

namespace melveLia.Calib.Krypton
{
    /// <summary>
    /// Shows the calibration chart to be filmed: a chessboard whose inner corners form the grid
    /// the calibrator looks for (12 x 6 corners, so 13 x 7 squares), as large as the control
    /// allows with a margin of one square.
    /// </summary>
    public class CalibrationGridControl : Control
    {
        public const int HrzCells = 12;
        public const int VrtCells = 6;

        public CalibrationGridControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        /// <summary>
        /// The squares of the chart in client coordinates, row by row.
        /// </summary>
        public Rectangle SquareBounds
        {
            get
            {
                int columns = HrzCells + 1, rows = VrtCells + 1;
                int side = Math.Min(ClientSize.Width / (columns + 2), ClientSize.Height / (rows + 2));
                return new Rectangle((ClientSize.Width - side * columns) / 2, (ClientSize.Height - side * rows) / 2, side * columns, side * rows);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(BackColor);
            Rectangle bounds = SquareBounds;
            int side = bounds.Width / (HrzCells + 1);
            if (side <= 0) return;
            for (int y = 0; y <= VrtCells; y++)
            {
                for (int x = 0; x <= HrzCells; x++)
                {
                    if ((x + y) % 2 == 0)
                        e.Graphics.FillRectangle(Brushes.Black, bounds.X + x * side, bounds.Y + y * side, side, side);
                }
            }
        }
    }
}
