/*
 * Draws one fixed-height row of a custom list view for the key in PageKey. The row shows a shaded
 * background, a message icon chosen by Checked, a cached avatar or a placeholder square, the text
 * @PageKey and ItemCount. Pintar records the row height in ItemHeight, and HitTest reads that
 * value back, so hit tests follow the last paint.
 */
using System.Drawing;
using System.IO;
using Twitterizer;
using DMEraser;

public sealed class PageListItem : AListViewItem
{

    #region Miembros
    public string PageKey;
    public int ItemCount;
    public bool IsSelected;
    public int ItemHeight;
    private Color fondoNormal = Color.FromArgb(56, 56, 56);
    private Color fondoNormalSeleccionado = Color.FromArgb(255, 132, 0);
    private Color fuenteNormal = Color.Black;
    private Color fuenteAgua = Color.FromArgb(230, 230, 230);
    private Color FondoAgua = Color.FromArgb(212, 212, 212);
    #endregion

    #region Implementación de ListViewItem
    public override int Pintar(System.Drawing.Graphics g, int x, int y, int anchoTemplate, int margen)
    {
        int aux = y;
        int auxx = x;

        ItemHeight = 30;

        //Color de fondo
        Color Fondo = IsSelected ? FondoAgua : fuenteAgua;
        // Selected rows use FondoAgua (212 gray) and other rows use fuenteAgua (230 gray), so a
        // selection shows as a darker band.
        using (SolidBrush fondoBrush = new SolidBrush(Fondo)) g.FillRectangle(fondoBrush, new Rectangle(auxx, aux, anchoTemplate, ItemHeight));

        //Color de mensaje
        Image mensaje;

        // Checked chooses which texture is loaded; the file is read from disk on every paint and
        // freed once drawn.
        if (this.Checked)
        {
            mensaje = Image.FromFile(Path.Combine(AppState.assemblyFolder, "_Textures", "mensaje.png"));
        }
        else
        {
            mensaje = Image.FromFile(Path.Combine(AppState.assemblyFolder, "_Textures", "nomensaje.png"));
        }

        g.DrawImage(mensaje, auxx + 10, aux + 10);
        mensaje.Dispose();

        //Bloque de la imagen de usuario.
        int auxx2 = auxx + 35;
        int auxy2 = aux + 2;

        Image imagenUsuario = null;

        // Avatars come only from AppState.ImageCache under PageKey. Without one, a 26x26 square is
        // drawn in the gray opposite to the background.
        if (AppState.ImageCache.ContainsKey(this.PageKey))
        {
            imagenUsuario = AppState.ImageCache[this.PageKey];
        }

        if (imagenUsuario != null)
        {
            g.DrawImage(imagenUsuario, auxx2, auxy2);
        }
        else
        {
            Color cuadroColor = IsSelected ? fuenteAgua : FondoAgua;
            using (SolidBrush cuadro = new SolidBrush(cuadroColor)) g.FillRectangle(cuadro, new Rectangle(auxx2, auxy2, 26, 26));
        }


        RectangleF rect = new RectangleF(auxx, aux, anchoTemplate - margen * 2, this.ItemHeight);
        SolidBrush sb = new SolidBrush(this.fuenteNormal);
        Font fuente = new Font(AppState.Fuente, 8, FontStyle.Regular);

        rect.X += 70; rect.Y += 10;
        g.DrawString("@" + this.PageKey, fuente, sb, rect);

        // The count's X comes from the template width alone and is not offset by x, so with
        // anchoTemplate 300 it starts at 275.
        rect.X = anchoTemplate - 25;
        g.DrawString(this.ItemCount.ToString(), fuente, sb, rect);
        sb.Dispose();
        fuente.Dispose();

        return ItemHeight;
    }

    /// <summary>
    /// A point hits when it falls inside the band from topItem to topItem plus the last
    /// painted height, across the full width.
    /// </summary>
    public override bool HitTest(Point p, int topItem, ref int retAltura, int ancho)
    {
        // Before the first Pintar, ItemHeight is 0 and the band has no height, so no point hits.
        retAltura = ItemHeight;

        if (new Rectangle(p.X, p.Y, 1, 1).IntersectsWith(new Rectangle(0, topItem, ancho, retAltura)))
        {
            return true;
        }
        return false;
    }
    #endregion

}
