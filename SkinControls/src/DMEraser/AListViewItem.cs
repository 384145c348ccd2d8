/*
 * Draws a list view item as two outlined rectangles and tests whether a point hits it;
 * Seleccionado and Checked are plain flags that neither method reads.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows;

namespace DMEraser
{
    /// <summary>
    /// Esta clase sirve para pintar los items del listview. 
    /// </summary>
    [Serializable]
    public class AListViewItem : IListViewItem
    {
        #region Properties
        public bool Seleccionado
        {
            get;
            set;
        }
        public bool Checked
        {
            get;
            set;
        }
        #endregion
        #region Constructor
        public AListViewItem()
            : base()
        {

        }
        #endregion
        #region Metodos
        public virtual int Pintar(Graphics g, int Left, int Top, int AnchoMaximo, int Margen)
        {
            int AltoItem = 50;
            using (Pen verde = new Pen(Color.Green)) g.DrawRectangle(verde, new Rectangle(Left, Top, AnchoMaximo, AltoItem));
            // The inner outline is inset by Margen on each side and 3 more pixels at the bottom,
            // so Margen 5 on width 200 gives 190 by 37.
            using (Pen rojo = new Pen(Color.Red)) g.DrawRectangle(rojo, new Rectangle(Left + Margen, Top + Margen, AnchoMaximo - 2 * Margen, AltoItem - 2 * Margen - 3));
            return AltoItem;
        }

        public virtual bool HitTest(Point oP, int TopItem, ref int AltoItem, int AnchoItem)
        {
            // This sets the caller's AltoItem to 85 and tests a band that tall, so x from 0 to
            // AnchoItem-1 and y from TopItem to TopItem+84 count as hits.
            AltoItem = 85;
            Rectangle R1 = new Rectangle(oP.X, oP.Y, 1, 1);
            Rectangle R2 = new Rectangle(0, TopItem, AnchoItem, AltoItem);
            if (R1.IntersectsWith(R2))
                return true;

            return false;
        }
        #endregion
    }
    
    
}
