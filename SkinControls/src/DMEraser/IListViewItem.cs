using System.Drawing;

namespace DMEraser
{
    /// <summary>
    /// Item de CListView: se pinta a partir de una posición y devuelve el alto usado; el test de
    /// pulsación devuelve el mismo alto por referencia.
    /// </summary>
    public interface IListViewItem
    {
        bool Seleccionado { get; set; }
        bool Checked { get; set; }
        int Pintar(Graphics g, int Left, int Top, int AnchoMaximo, int Margen);
        bool HitTest(Point oP, int TopItem, ref int AltoItem, int AnchoItem);
    }

    /// <summary>
    /// Cabecera de CListView: se pinta encima de los items y devuelve su alto.
    /// </summary>
    public interface IListViewCabecera
    {
        int Pintar(Graphics g, int Left, int Top, int AnchoMaximo, int Margen);
    }

    /// <summary>
    /// Control que se desplaza a un porcentaje de 0 a 100 que le pasa su pareja.
    /// </summary>
    public interface IScrollable
    {
        void SetScroll(decimal nPorcentaje);
    }
}
