using DMEraser;
using System.Drawing;

public sealed class ColumnHeaderPainter : AListViewCabecera {
    
    public int HeaderHeight;
    
    Color headerDarkColor = Color.FromArgb(255, 56, 56, 56);
    Color accentColor = Color.FromArgb(255, 255, 132, 0);
    
    Color textColor = Color.FromArgb(255, 0, 0, 0);
    Color backgroundColor = Color.FromArgb(255, 212, 212, 212);
    Color borderColor = Color.FromArgb(255, 160, 158, 158);
    Color columnFillColor = Color.FromArgb(255, 179, 179, 179);
    
    Color highlightColor = Color.FromArgb(255, 255, 255, 255);
    
    //------------------------ METODOS ------------------------

    public ColumnHeaderPainter () {}

    /// <summary>
    /// Paints the header at (nX, nY) across ancho pixels and returns its height, so the caller can
    /// place the rows below it. HeaderHeight is only assigned here, which means HitTest sees 0
    /// until the first paint.
    /// </summary>
    public override int Pintar (Graphics g, int nX, int nY, int ancho, int margen) {
        int y = nY;
        int x = nX;
        
        //************** FONDO DE LA CABECERA ******************
        HeaderHeight = 40;
        // These brushes, pens, the font and the StringFormat are created on every paint and freed
        // at its end.
        Brush backgroundBrush = new SolidBrush(backgroundColor);
        Brush columnBrush = new SolidBrush(columnFillColor);
        Pen borderPen = new Pen(borderColor);
        Pen highlightPen = new Pen(highlightColor);
        // The background covers the full width, 40 pixels tall. The column boxes are then drawn
        // over it, inset 10 pixels from the top.
        Rectangle headerRect = new Rectangle(x, y, ancho, HeaderHeight);
        
        g.FillRectangle(backgroundBrush, headerRect);
        
        //------- CALCULO DE LAS DIMENSIONES DE LOS TRES ITEMS DE LA CABEZERA --------
        
        int firstWidth = 164;
        int secondWidth = 99;
        
        // Each box is 20 pixels tall at y + 10, which centres it vertically in the 40-pixel
        // header.
        Rectangle firstColumn = new Rectangle(x, y + 10, firstWidth, 20);
        // The 2-pixel step leaves a gap of background between boxes. The second box therefore
        // starts at nX + 166 and the third at nX + 267.
        x += firstWidth + 2;
        
        Rectangle secondColumn = new Rectangle(x, y + 10, secondWidth, 20);
        x += secondWidth + 2;
        
        // The third box takes the remaining width. With ancho = 500 the width is 500 − 164 − 99 − 5
        // = 232, so its right edge is at nX + 498 and its outline reaches nX + 499. If ancho is
        // below 268 the width is zero or negative.
        Rectangle thirdColumn = new Rectangle(x, y + 10, ancho - firstWidth - secondWidth - 5, 20);
        
        //------- FIN CALCULO DE LAS DIMENSIONES DE LOS TRES ITEMS DE LA CABEZERA --------
        
        g.FillRectangle(columnBrush, firstColumn);
        g.DrawRectangle(borderPen, firstColumn);
        // A 1-pixel light line just inside the top border gives the box a raised edge. It spans
        // from X + 1 to X + Width − 2, so it stays clear of the outline's corners.
        g.DrawLine(highlightPen, firstColumn.X + 1, firstColumn.Y + 1, firstColumn.X + firstColumn.Width - 2, firstColumn.Y + 1);
        
        g.FillRectangle(columnBrush, secondColumn);
        g.DrawRectangle(borderPen, secondColumn);
        g.DrawLine(highlightPen, secondColumn.X + 1, secondColumn.Y + 1, secondColumn.X + secondColumn.Width - 2, secondColumn.Y + 1);
        
        g.FillRectangle(columnBrush, thirdColumn);
        g.DrawRectangle(borderPen, thirdColumn);
        g.DrawLine(highlightPen, thirdColumn.X + 1, thirdColumn.Y + 1, thirdColumn.X + thirdColumn.Width - 2, thirdColumn.Y + 1);
        
        // ---------------- ESCRITURA DE LAS CABEZERAS -----
        SolidBrush textBrush = new SolidBrush(textColor);
        // Font family name is read through StringLookup.DecodeString. If that family is not
        // installed, GDI+ substitutes a default family.
        Font headerFont = new Font(StringLookup.DecodeString(-1993582269), 8f, System.Drawing.FontStyle.Regular);
        
        StringFormat sf = new StringFormat();
        // Only vertical centring is set, so the text is left-aligned in each box and centred on
        // its 20-pixel height.
        sf.LineAlignment = StringAlignment.Center;
        
        // The first two captions join a common prefix to a localized string fetched by key. The
        // third caption is a fixed looked-up string that is not passed through Localizer.
        g.DrawString(StringLookup.DecodeString(-1993587659) + Localizer.Resources.GetString(StringLookup.DecodeString(-1993587652)), headerFont, textBrush, firstColumn, sf);
        g.DrawString(StringLookup.DecodeString(-1993587659) + Localizer.Resources.GetString(StringLookup.DecodeString(-1993587080)), headerFont, textBrush, secondColumn, sf);
        g.DrawString(StringLookup.DecodeString(-1993586829), headerFont, textBrush, thirdColumn, sf);
        backgroundBrush.Dispose();
        columnBrush.Dispose();
        borderPen.Dispose();
        highlightPen.Dispose();
        textBrush.Dispose();
        headerFont.Dispose();
        sf.Dispose();
        
        // -----------------------------------------------
            
        return HeaderHeight;
    }
    
    /// <summary>
    /// Reports whether the point lies within the header band, which starts at x = 0 and y = nY and
    /// is ancho pixels wide by HeaderHeight tall. The out parameter alto receives the header height
    /// even when the result is false.
    /// </summary>
    public override bool HitTest (Point po, int nY, ref int alto, int ancho) {
        alto = HeaderHeight;
        
        // The point is widened to a 1×1 rectangle so that Rectangle.IntersectsWith can test it. A
        // band of zero height or width intersects nothing, so the result is false before the first
        // paint or when ancho ≤ 0.
        Rectangle rect = new Rectangle (po.X, po.Y, 1, 1);
        Rectangle rct1 = new Rectangle (0, nY, ancho, alto);
        
        if (rect.IntersectsWith(rct1)) return true;
        
        return false;
    }
}
