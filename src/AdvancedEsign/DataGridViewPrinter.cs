/*
 * Prints a grid page by page: each DrawDataGridView call draws the title, the header row and as
 * many visible rows as fit, with the visible columns scaled to the printable width. nextRow
 * carries the position from page to page, so one instance must be called once per page until it
 * returns false. It then resets to 0, ready for another print.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;

namespace AdvancedEsign
{
    /// <summary>Prints a grid's visible columns under a title, page by page, within the document's margins.</summary>
    public class DataGridViewPrinter
    {
        #region Members
        private readonly DataGridView dgv;
        private readonly PrintDocument doc;
        private readonly string title;
        /// <summary>
        /// The index of the first row for the next page; 0 before a job starts and after its last
        /// page.
        /// </summary>
        private int nextRow;
        #endregion

        public DataGridViewPrinter(DataGridView dgv, PrintDocument doc, string title)
        {
            this.dgv = dgv;
            this.doc = doc;
            this.title = title;
        }

        #region Methods
        /// <summary>Draws one page; true while rows remain for another page.</summary>
        public bool DrawDataGridView(Graphics g)
        {
            Size page;
            Margins m;
            try
            {
                // The paper size, not Bounds: Mono's Bounds already leaves out the margins.
                PageSettings ps = doc.DefaultPageSettings;
                m = ps.Margins;
                // PaperSize is in hundredths of an inch, like the margins; landscape swaps width
                // and height.
                page = ps.Landscape ? new Size(ps.PaperSize.Height, ps.PaperSize.Width) : new Size(ps.PaperSize.Width, ps.PaperSize.Height);
            }
            catch (InvalidPrinterException)
            {
                // No printer installed (the page settings can't be read): lay out a Letter page.
                page = new Size(850, 1100);
                m = new Margins(100, 100, 100, 100);
            }
            // Letter with 100 margins gives a printable width of 650 and a bottom line at 1000.
            float left = m.Left, top = m.Top, width = page.Width - m.Left - m.Right, bottom = page.Height - m.Bottom;
            List<DataGridViewColumn> cols = dgv.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).ToList();
            // Columns totalling 1300 pixels get a scale of 0.5, so they fill the 650 width.
            // Math.Max(1, …) avoids dividing by zero when no column is visible.
            float scale = width / Math.Max(1, cols.Sum(c => c.Width));
            Font font = dgv.Font;
            using (Font bold = new Font(font, FontStyle.Bold))
            using (Font titleFont = new Font(font.FontFamily, font.Size + 4, FontStyle.Bold))
            {
                float y = top;
                g.DrawString(title, titleFont, Brushes.Black, new RectangleF(left, y, width, titleFont.GetHeight(g) + 4), new StringFormat { Alignment = StringAlignment.Center });
                y += titleFont.GetHeight(g) + 10;
                float textHeight = bold.GetHeight(g) + 6;
                // The header row is drawn again on every page.
                DrawRow(g, cols, scale, left, y, textHeight, bold, c => c.HeaderText, null);
                y += textHeight;
                bool printedRow = false;
                for (; nextRow < dgv.Rows.Count; nextRow++)
                {
                    DataGridViewRow row = dgv.Rows[nextRow];
                    if (row.IsNewRow || !row.Visible) continue;
                    // A row is never drawn shorter than one line of text.
                    float height = Math.Max(textHeight, row.Height);
                    // At least one row is drawn per page, even one taller than the space left, so
                    // an oversized row cannot stop the job from moving forward. Returning here
                    // leaves nextRow on the row that did not fit.
                    if (printedRow && y + height > bottom) return true;
                    DrawRow(g, cols, scale, left, y, height, font, null, row);
                    y += height;
                    printedRow = true;
                }
            }
            nextRow = 0;
            return false;
        }

        private static void DrawRow(Graphics g, List<DataGridViewColumn> cols, float scale, float x, float y, float height, Font font,
            Func<DataGridViewColumn, string> header, DataGridViewRow row)
        {
            foreach (DataGridViewColumn col in cols)
            {
                RectangleF cell = new RectangleF(x, y, col.Width * scale, height);
                g.DrawRectangle(Pens.Black, cell.X, cell.Y, cell.Width, cell.Height);
                // Headers show HeaderText; body cells show FormattedValue.
                object value = header != null ? header(col) : row.Cells[col.Index].FormattedValue;
                if (value is Image)
                {
                    // Images are shrunk 2 pixels on each side to stay inside the cell border.
                    g.DrawImage((Image)value, RectangleF.Inflate(cell, -2, -2));
                }
                else
                {
                    // The alignment is read from the enum name: MiddleRight or TopRight gives Far,
                    // any Center gives Center, and anything else gives Near. Headers are always
                    // centred.
                    string align = header != null ? "Center" : row.Cells[col.Index].InheritedStyle.Alignment.ToString();
                    // Text is kept to one line and cut with an ellipsis when too long for the
                    // cell.
                    StringFormat sf = new StringFormat { LineAlignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter, FormatFlags = StringFormatFlags.NoWrap };
                    sf.Alignment = align.Contains("Right") ? StringAlignment.Far : align.Contains("Center") ? StringAlignment.Center : StringAlignment.Near;
                    g.DrawString(Convert.ToString(value), font, Brushes.Black, RectangleF.Inflate(cell, -2, 0), sf);
                }
                x += cell.Width;
            }
        }
        #endregion
    }
}
