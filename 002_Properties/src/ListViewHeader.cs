#region Using directives
using System.Drawing;
using System.IO;
using System.Windows.Forms;

#endregion

public sealed class ListViewHeader : DMEraser.AListViewCabecera
{

    #region Atributos

    public int Height;
    System.Drawing.Color darkColor = System.Drawing.Color.FromArgb(56, 56, 56);
    System.Drawing.Color accentColor = System.Drawing.Color.FromArgb(255, 132, 0);
    System.Drawing.Color textColor = System.Drawing.Color.Black;
    System.Drawing.Color backgroundColor = System.Drawing.Color.FromArgb(212, 212, 212);
    System.Drawing.Color cellColor = System.Drawing.Color.FromArgb(179, 179, 179);
    System.Drawing.Color borderColor = System.Drawing.Color.FromArgb(160, 158, 158);
    System.Drawing.Color highlightColor = System.Drawing.Color.White;
    System.Drawing.Image iconImage;

    #endregion

    #region Metodos

    public ListViewHeader()
    {
    }

    #endregion
    #region implementacion IListViewCabecera

    public override int Pintar(System.Drawing.Graphics g, int y, int x, int width, int height)
    {
        int yDesde = x;
        int xDesde = y;

        this.Height = 30;

        System.Drawing.Brush bgBrush = new System.Drawing.SolidBrush(this.backgroundColor);
        System.Drawing.Brush monedaBrush = new System.Drawing.SolidBrush(this.cellColor);
        System.Drawing.Pen pen = new System.Drawing.Pen(this.borderColor);
        System.Drawing.Pen penBlanco = new System.Drawing.Pen(this.highlightColor);

        System.Drawing.Rectangle rectangle = new System.Drawing.Rectangle(xDesde, yDesde, width, this.Height);
        g.FillRectangle(bgBrush, rectangle);

        int weightMoneda = width - 30;

        System.Drawing.Rectangle rectangleMoneda = new System.Drawing.Rectangle(xDesde, (yDesde + 5), weightMoneda, (this.Height - 10));

        xDesde += (weightMoneda + 2);

        System.Drawing.Rectangle rectangleMonedaFecha = new System.Drawing.Rectangle(xDesde, (yDesde + 5), width - weightMoneda - 3, (this.Height - 10));


        g.FillRectangle(monedaBrush, rectangleMoneda);
        g.DrawRectangle(pen, rectangleMoneda);
        g.DrawLine(penBlanco, (rectangleMoneda.X + 1), (rectangleMoneda.Y + 1), rectangleMoneda.X + rectangleMoneda.Width - 2, rectangleMoneda.Y + 1);
        g.FillRectangle(monedaBrush, rectangleMonedaFecha);
        g.DrawRectangle(pen, rectangleMonedaFecha);
        g.DrawLine(penBlanco, (rectangleMonedaFecha.X + 1), (rectangleMonedaFecha.Y + 1), rectangleMonedaFecha.X + rectangleMonedaFecha.Width - 2, rectangleMonedaFecha.Y + 1);
        System.Drawing.SolidBrush textBrush = new System.Drawing.SolidBrush(this.textColor);
        System.Drawing.Font fuenteTabla = new System.Drawing.Font(StringLookup.DecodeString(-1993582269), 8, System.Drawing.FontStyle.Regular);
        System.Drawing.StringFormat format = new System.Drawing.StringFormat();
        format.LineAlignment = System.Drawing.StringAlignment.Center;
        g.DrawString(StringLookup.DecodeString(-1993587659) + Localizer.Resources.GetString(StringLookup.DecodeString(-1993587652)), fuenteTabla, textBrush, rectangleMoneda, format);
        bgBrush.Dispose();
        monedaBrush.Dispose();
        pen.Dispose();
        penBlanco.Dispose();
        textBrush.Dispose();
        fuenteTabla.Dispose();
        format.Dispose();

        if (iconImage == null)
        {
            iconImage = global::System.Drawing.Image.FromFile(Path.Combine(AppState.resourcesFolder, StringLookup.DecodeString(-1993587666)));
        }

        g.DrawImage(iconImage, rectangleMonedaFecha.X + 7, rectangleMonedaFecha.Y + 5);

        return Height;
    }

    public override bool HitTest(System.Drawing.Point point, int y, ref int height, int width)
    {
        height = this.Height;
        System.Drawing.Rectangle rectangle = new System.Drawing.Rectangle(point.X, point.Y, 1, 1);

        if (rectangle.IntersectsWith(new System.Drawing.Rectangle(0, y, width, height)))
        {
            return true;
        }
        return false;
    }

    #endregion
}
