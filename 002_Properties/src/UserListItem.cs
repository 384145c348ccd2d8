/*
 * Draws one contact row in a custom list view. With user data, the row shows the cached icon,
 * @ScreenName, and the friends, followers and status counts. Without user data, it shows @ with
 * the user id, followed by either an adding notice or a red message from
 * FormatHelper.GetErrorMessage. Pintar stores the row height in RowHeight for HitTest.
 */
using System.Text;
using System.Drawing;
using Twitterizer;
using DMEraser;

/// <summary>
/// Controla el template visual de los contactos que existen en el sistema.
/// </summary>
public sealed partial class UserListItem : AListViewItem
{

    #region Contructores
    public UserListItem()
    {
    }
    #endregion

    #region Campos
    public int RowHeight;
    private Color FondoNormal = Color.FromArgb(56, 56, 56);
    private Color FondoSeleccionado = Color.FromArgb(255, 132, 0);
    private RequestResult _RequestResult;
    private bool _EstáSiendoAñadido;
    private string _UserId;
    private TwitterUser _DatosUsuario;
    #endregion

    #region Implementación de ListViewItem
    public override int Pintar(Graphics g, int x, int y, int anchoTemplate, int margen)
    {
        int aux = y;
        int auxx = x;
        int anch = 50;
        int a = 50;

        Image imagenUsuario = null;
        // Icons are looked up in AppState.IconCache by screen name, so a row without user data
        // never shows one.
        if (this.ObtenerDatosUsuario() != null && AppState.IconCache.ContainsKey(this.ObtenerDatosUsuario().ScreenName))
        {
            imagenUsuario = AppState.IconCache[this.ObtenerDatosUsuario().ScreenName];
        }

        //Color de fondo
        aux = y + margen; auxx = x + margen;
        Color Fondo = base.Seleccionado ? FondoSeleccionado : FondoNormal;
        // The avatar frame is 54x54, the 50 px image plus 2 px on each side, and selection turns
        // it orange.
        using (SolidBrush fondoBrush = new SolidBrush(Fondo)) g.FillRectangle(fondoBrush, new Rectangle(auxx, aux, anch + 4, a + 4));
        if (imagenUsuario != null)
        {
            g.DrawImage(imagenUsuario, auxx + 2, aux + 2);
        }

        //Escribimos el texto
        RowHeight = 54 + margen * 2;
        // Text begins past the padding, the 50 px avatar, its 4 px frame and a 3 px gap; with margen
        // 4, x + 4 + 4 + 54 + 3 = x + 65.
        auxx += margen + anch + 4 + 3;
        // RowHeight above is 54 plus the padding on both sides, so with margen 4 it is 62.
        int tam = anch + 10;

        // The text box is as tall as the avatar frame, and EllipsisCharacter trims any line that
        // overflows its width.
        RectangleF rect = new RectangleF(auxx, aux, anchoTemplate - tam - margen * 2, a + 4);
        Font fuenteBold = new Font(AppState.Fuente, 8, FontStyle.Bold);
        StringFormat sf = StringFormat.GenericTypographic;
        sf.Alignment = StringAlignment.Near;
        sf.LineAlignment = StringAlignment.Near;
        sf.Trimming = StringTrimming.EllipsisCharacter;
        SolidBrush sb = new SolidBrush(Color.DeepSkyBlue);
        // The name is drawn in orange for a selected row and in sky blue otherwise.
        if (base.Seleccionado)
        {
            sb.Dispose();
            sb = new SolidBrush(Color.FromArgb(255, 132, 0));
        }

        if (this.ObtenerDatosUsuario() != null)
        {
            g.DrawString("@" + this.ObtenerDatosUsuario().ScreenName, fuenteBold, sb, rect, sf);

            fuenteBold.Dispose();
            fuenteBold = new Font(AppState.Fuente, 8, FontStyle.Regular);
            // Each following line drops 15 px and switches to regular white text.
            rect.Y += 15; sb.Dispose(); sb = new SolidBrush(Color.White);
            g.DrawString(Localizer.Resources.GetString("FRIENDS_TITTLE") + " :" + this.ObtenerDatosUsuario().NumberOfFriends, fuenteBold, sb, rect, sf);

            rect.Y += 15;
            g.DrawString(Localizer.Resources.GetString("FOLLOWERS_TITTLE") + " :" + this.ObtenerDatosUsuario().NumberOfFollowers, fuenteBold, sb, rect, sf);

            rect.Y += 15;
            g.DrawString("Twits: " + this.ObtenerDatosUsuario().NumberOfStatuses, fuenteBold, sb, rect, sf);
        }
        else
        {
            g.DrawString("@" + this.ObtenerUserId(), fuenteBold, sb, rect, sf);

            // While the add request is pending the row shows a notice; otherwise it shows the
            // message for the stored request result.
            if (ComprobarRequestAddFriend())
            {
                rect.Y += 15;
                g.DrawString("Añadiendo ...", fuenteBold, sb, rect, sf);
            }
            else
            {
                //Escribimos si ha habido algún error al añadir el contacto anteriormente
                rect.Y += 15;
                sb.Dispose();
                sb = new SolidBrush(Color.Red);
                g.DrawString(FormatHelper.GetErrorMessage(this.ObtenerRequestResult()), fuenteBold, sb, rect, sf);
            }
        }

        //Linea horizontal para definir la separación
        aux += RowHeight;
        // Two lines, lighter then darker, mark the bottom of the row at y + margen + RowHeight,
        // which is y + 66 and y + 67 when margen is 4.
        using (Pen linea = new Pen(Color.FromArgb(126, 126, 126))) g.DrawLine(linea, margen, aux, (anchoTemplate - margen * 2), aux);
        using (Pen linea = new Pen(Color.FromArgb(75, 75, 75))) g.DrawLine(linea, margen, aux + 1, (anchoTemplate - margen * 2), aux + 1);
        sb.Dispose();
        fuenteBold.Dispose();

        // The returned height adds 5 px to RowHeight, but HitTest uses RowHeight alone, so the
        // last 5 px of a row never hit. With margen 4 this returns 67, while hits span 62.
        return RowHeight + 5;
    }


    public override bool HitTest(Point p, int topItem, ref int retAltura, int ancho)
    {
        retAltura = RowHeight;

        if (new Rectangle(p.X, p.Y, 1, 1).IntersectsWith(new Rectangle(0, topItem, ancho, retAltura)))
        {
            return true;
        }
        return false;
    }
    #endregion
}
