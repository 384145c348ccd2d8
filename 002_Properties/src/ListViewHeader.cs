/*
 * Paints a fixed 30-pixel header strip for a custom list view and returns that height so the
 * caller can lay out rows below it. The strip is a light background holding two raised cells: a
 * wide one with a localized caption and a narrow one at the right with an icon. HitTest relies on
 * the height stored by the last paint. Before Pintar has run once, that height is 0, so the test
 * rectangle has no height and no point ever matches.
 */
#region Using directives
using System.Drawing;
using System.IO;
using System.Windows.Forms;

#endregion

public sealed class ListViewHeader : DMEraser.AListViewCabecera
{

    #region Atributos

    public int Height;
    Color darkColor = Color.FromArgb(56, 56, 56);
    Color accentColor = Color.FromArgb(255, 132, 0);
    Color textColor = Color.Black;
    Color backgroundColor = Color.FromArgb(212, 212, 212);
    Color cellColor = Color.FromArgb(179, 179, 179);
    Color borderColor = Color.FromArgb(160, 158, 158);
    Color highlightColor = Color.White;
    /// <summary>
    /// Loaded on the first paint and kept for the header's lifetime; Image.FromFile keeps the file
    /// open while the image exists.
    /// </summary>
    Image iconImage;

    #endregion

    #region Metodos

    public ListViewHeader()
    {
    }

    #endregion
    #region implementacion IListViewCabecera

    public override int Pintar(Graphics g, int x, int y, int width, int margen)
    {
        int yDesde = y;
        int xDesde = x;

        // Reset to 30 on every paint and stored so HitTest and the return value agree.
        this.Height = 30;

        Brush bgBrush = new SolidBrush(this.backgroundColor);
        Brush cellBrush = new SolidBrush(this.cellColor);
        Pen pen = new Pen(this.borderColor);
        Pen penBlanco = new Pen(this.highlightColor);

        Rectangle rectangle = new Rectangle(xDesde, yDesde, width, this.Height);
        g.FillRectangle(bgBrush, rectangle);

        // The last 30 pixels go to the icon cell. For example, width 200 gives a 170-wide caption
        // cell at x, a 2-pixel gap, and a 27-wide icon cell at x+172, which ends one pixel short
        // of the right edge.
        int firstWidth = width - 30;

        // Both cells are inset 5 pixels top and bottom, so each is 20 pixels tall inside the
        // 30-pixel strip.
        Rectangle firstCell = new Rectangle(xDesde, (yDesde + 5), firstWidth, (this.Height - 10));

        xDesde += (firstWidth + 2);

        Rectangle secondCell = new Rectangle(xDesde, (yDesde + 5), width - firstWidth - 3, (this.Height - 10));


        g.FillRectangle(cellBrush, firstCell);
        g.DrawRectangle(pen, firstCell);
        // A white line one pixel inside the top border gives each cell a raised edge.
        g.DrawLine(penBlanco, (firstCell.X + 1), (firstCell.Y + 1), firstCell.X + firstCell.Width - 2, firstCell.Y + 1);
        g.FillRectangle(cellBrush, secondCell);
        g.DrawRectangle(pen, secondCell);
        g.DrawLine(penBlanco, (secondCell.X + 1), (secondCell.Y + 1), secondCell.X + secondCell.Width - 2, secondCell.Y + 1);
        SolidBrush textBrush = new SolidBrush(this.textColor);
        // Uses the same decoded family as AppState.Fuente; the font is created and disposed on
        // each paint.
        Font fuenteTabla = new Font(StringLookup.DecodeString(-1993582269), 8, FontStyle.Regular);
        StringFormat format = new StringFormat();
        format.LineAlignment = StringAlignment.Center;
        // The caption is a decoded prefix followed by a localized resource string. It is
        // vertically centred in the first cell and left to wrap or clip within it.
        g.DrawString(StringLookup.DecodeString(-1993587659) + Localizer.Resources.GetString(StringLookup.DecodeString(-1993587652)), fuenteTabla, textBrush, firstCell, format);
        bgBrush.Dispose();
        cellBrush.Dispose();
        pen.Dispose();
        penBlanco.Dispose();
        textBrush.Dispose();
        fuenteTabla.Dispose();
        format.Dispose();

        if (iconImage == null)
        {
            // A missing file makes Image.FromFile throw during painting; the load is retried on
            // each paint until it succeeds.
            iconImage = Image.FromFile(Path.Combine(AppState.resourcesFolder, StringLookup.DecodeString(-1993587666)));
        }

        // Drawn at its natural size, 7 and 5 pixels in from the cell's corner; nothing clips it to
        // the cell.
        g.DrawImage(iconImage, secondCell.X + 7, secondCell.Y + 5);

        return Height;
    }

    /// <summary>
    /// Returns the stored header height through the ref parameter even on a miss, so the caller can
    /// step past the header either way. The strip tested always starts at x = 0, whatever x Pintar
    /// was given.
    /// </summary>
    public override bool HitTest(Point point, int y, ref int height, int width)
    {
        height = this.Height;
        // A 1×1 rectangle at the point turns the point test into a rectangle intersection.
        Rectangle rectangle = new Rectangle(point.X, point.Y, 1, 1);

        if (rectangle.IntersectsWith(new Rectangle(0, y, width, height)))
        {
            return true;
        }
        return false;
    }

    #endregion
}
