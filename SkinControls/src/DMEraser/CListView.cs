/*
 * A scrollable, owner-drawn list that paints an optional title, a body frame, an optional header
 * and its items into an off-screen bitmap, then copies that bitmap to the screen. Content height
 * is measured lazily: adding or clearing items sets _AltoTotal to 0, and the next paint walks
 * every item to measure it. The scroll position is a non-positive pixel offset. It changes when
 * the user drags with the left button or when a linked IScrollable calls SetScroll, and each side
 * reports the position to the other as a percentage. Mouse-up hit tests reuse the item area and
 * offset recorded by the last paint, so clicks are resolved against what was drawn.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using DMEraser.Controls.Texturas;
using System.Windows.Forms;

namespace DMEraser
{
    public class CListView : Control, IScrollable
    {
        #region EVENTOS
        public delegate void DelegateItemCheckeado(int indiceItem);
        public delegate void DelegateItemSeleccionado(int indiceItem);
        #endregion

        #region DEFINICIÓN DE VARIABLES PRIVADAS
        /// <summary>
        /// Off-screen buffer at the control size, created by the first paint after construction or
        /// after a resize.
        /// </summary>
        private Bitmap _bmp;
        /// <summary>
        /// Total content height in pixels, including the title and header. A value of 0 means not
        /// yet measured, which makes the next OnPaint draw every item to measure it.
        /// </summary>
        private int _AltoTotal;
        /// <summary>
        /// Vertical offset of the items, clamped by OnPaint and OnMouseMove to the range Height -
        /// _AltoTotal .. 0. For example, -150 draws the content 150 px higher.
        /// </summary>
        private int _scroll = 0;
        /// <summary>
        /// Y of the last mouse position seen during a drag, used to work out each move's delta.
        /// </summary>
        private int _pendSemiScroll;
        /// <summary>
        /// Item area below the title and header, as laid out by the last paint. Hit tests start at
        /// its Top plus _scroll.
        /// </summary>
        private Rectangle _ItemsRect = new Rectangle(0, 0, 1, 1);
        /// <summary>
        /// Total vertical travel of the current press. Under 10 px the release counts as a click
        /// rather than a drag.
        /// </summary>
        private int _Click;
        /// <summary>
        /// True from a left-button press until the release.
        /// </summary>
        private bool _scrolling;
        /// <summary>
        /// Linked scroll partner. The setter accepts only IScrollable values, which is why the
        /// casts to IScrollable below hold.
        /// </summary>
        private object _Destino;
        /// <summary>
        /// Height returned by the header on the last paint that drew one.
        /// </summary>
        public int CabeceraHeight = 0;
        #endregion

        #region DEFINICIÓN DE VARIABLES
        /// <summary>
        /// -1 means no selection. It is set only by a click in OnMouseUp.
        /// </summary>
        public int IndiceItemSeleccionado = -1;

        private List<AListViewItem> _items;
        public List<AListViewItem> Items
        {
            get { return _items; }
            set { _items = value; }
        }

        private Color _colorBackground1;
        public Color ColorBackground1
        {
            get { return _colorBackground1; }
            set { _colorBackground1 = value; }
        }

        private Color _colorBackground2;
        public Color ColorBackground2
        {
            get { return _colorBackground2; }
            set { _colorBackground2 = value; }
        }

        private int _TituloHeight;
        public int TituloHeight
        {
            get { return _TituloHeight; }
            set { _TituloHeight = value; }
        }

        private string _Titulo;
        public string Titulo
        {
            get { return _Titulo; }
            set { _Titulo = value; }
        }

        private Font _TituloFont;
        public Font TituloFont
        {
            get { return _TituloFont; }
            set { _TituloFont = value; }
        }

        private Color _ColorForeground1;
        public Color ColorForeground1
        {
            get { return _ColorForeground1; }
            set { _ColorForeground1 = value; }
        }

        private Color _ColorForeground2;
        public Color ColorForeground2
        {
            get { return _ColorForeground2; }
            set { _ColorForeground2 = value; }
        }

        private Color _ColorBorde;
        public Color ColorBorde
        {
            get { return _ColorBorde; }
            set { _ColorBorde = value; }
        }

        private Color _ColorBordeItems;
        public Color ColorBordeItems
        {
            get { return _ColorBordeItems; }
            set { _ColorBordeItems = value; }
        }

        private StringFormat _TituloFormato;
        public StringFormat TituloFormato
        {
            get { return _TituloFormato; }
            set { _TituloFormato = value; }
        }

        public event DelegateItemSeleccionado OnItemSeleccionado;

        public event DelegateItemSeleccionado OnItemChecked;

        private AListViewCabecera _CabeceraItems;
        public AListViewCabecera CabeceraItems
        {
            get { return _CabeceraItems; }
            set { _CabeceraItems = value; }
        }

        /// <summary>
        /// Built anew on each read from the positions of checked items. It is empty when Items is
        /// null.
        /// </summary>
        public List<int> CheckedIndices 
        {
            get 
            {
                List<int> idx = new List<int>();
                if (Items != null) 
                {
                    for (int i = 0; i < Items.Count; i++) 
                    {
                        if (Items[i].Checked) {
                            idx.Add(i);
                        }
                    }
                }
                return idx;
            }
        }

        public object Destino
        {
            get { return _Destino; }
            set
            {
                // Any other value is silently ignored, leaving the previous partner in place.
                if (value is IScrollable) { _Destino = value; }
            }
        }

        /// <summary>
        /// Null when nothing is selected or the stored index is out of range, for example after
        /// Clear, which does not reset IndiceItemSeleccionado.
        /// </summary>
        public IListViewItem ItemSeleccionado 
        {
            get
            {
                if (this.IndiceItemSeleccionado >= 0 && this.Items != null && this.IndiceItemSeleccionado < this.Items.Count)
                {
                    return this.Items[this.IndiceItemSeleccionado];
                }
                else 
                {
                    return null;
                }
            }
        }
        #endregion

        #region CONSTRUCTOR
        public CListView()
            : base()
        {
            this.ColorBackground1 = Color.FromArgb(136, 136, 136);
            this.ColorBackground2 = Color.FromArgb(50, 50, 50);
            this.ColorBorde = Color.FromArgb(89, 89, 89);
            this.TituloHeight = 36;
            this.Titulo = string.Empty;

            this.ColorForeground1 = Color.Black;
            this.ColorForeground2 = Color.DarkOrange;

            this.TituloFormato = new StringFormat();
            this.TituloFormato.Alignment = StringAlignment.Near;
            this.TituloFormato.LineAlignment = StringAlignment.Center;
            // Takes the font current at construction, so later changes to Font do not reach the
            // title.
            this.TituloFont = this.Font;

            this.Items = new List<AListViewItem>();
        }
        #endregion

        #region ESTABLECER POSICIONES DE SCROLL
        /// <summary>
        /// Maps a percentage of the scrollable range to an offset. With _AltoTotal 500 and Height
        /// 200, an input of 50 gives 50 * 300 / 100 = 150, so _scroll becomes -150.
        /// </summary>
        public void SetScroll(decimal nPorcentaje)
        {
            decimal t = this._AltoTotal - this.Height;

            // Zero resets to the top without notifying Destino.
            if (nPorcentaje == 0)
            {
                this._scroll = 0;
            }
            else if (this._AltoTotal < this.Height)
            {
                // The content fits, so there is nothing to scroll, and the partner is reset to 0
                // as well.
                this._scroll = 0;
                if (Destino != null) { ((IScrollable)Destino).SetScroll(0); }
            }
            else
            {
                this._scroll = (Convert.ToInt32(nPorcentaje * t / 100)) * -1;
            }
            Invalidate();
        }
        #endregion

        #region AÑADIR ITEMS
        public void AddItem(AListViewItem item) 
        {
            if (this.Items == null) 
            {
                this.Items = new List<AListViewItem>();
            }

            this.Items.Add(item);
            // Forces a full re-measure on the next paint, since the new item changes the total
            // height.
            this._AltoTotal = 0;
            Invalidate();
        }
        #endregion

        #region LIMPIAR ITEMS
        public void Clear() 
        {
            if (this.Items != null)
            {
                this.Items.Clear();
                this._AltoTotal = 0;
                // Returns to the top and tells the partner the same.
                this._scroll = 0;
                if (Destino != null) { ((IScrollable)Destino).SetScroll(0); }
                Invalidate();
            }
        }
        #endregion

        #region EVENTOS GENERALES
        protected override void OnPaint(PaintEventArgs e)
        {
            #region DEFINICIÓN DE VARIABLES
            // The buffer matches the size at the moment it is created, and OnResize drops it
            // whenever the size changes.
            if (this._bmp == null)
            {
                this._bmp = new Bitmap(this.Width, this.Height);
            }
            #endregion

            #region PINTAR
            using (Graphics g = Graphics.FromImage(this._bmp))
            {
                int top = 0;
                int ySepItem = 0;
                
                //FONDO
                g.Clear(ColorBorde);

                if (!string.IsNullOrEmpty(this.Titulo)) 
                {
                    #region SI HAY TITULO PINTARLO
                    // Two outlines in the light and dark background colours frame the title band,
                    // which is then filled with the shared texture.
                    using (Pen claro = new Pen(this.ColorBackground1)) g.DrawRectangle(claro, new Rectangle(1, 1, this.Width - 3, TituloHeight - 3));
                    using (Pen oscuro = new Pen(this.ColorBackground2)) g.DrawRectangle(oscuro, new Rectangle(0, 0, this.Width - 1, TituloHeight));
                    g.FillRectangle(Texturas.BrushTextura, new Rectangle(2, 2, this.Width - 4, TituloHeight - 4));
                    // The title is drawn twice: first in ColorForeground1 one pixel lower, then in
                    // ColorForeground2, which gives a drop shadow. The text box height is a fixed
                    // 36 whatever TituloHeight is.
                    using (SolidBrush sombra = new SolidBrush(this.ColorForeground1)) g.DrawString(this.Titulo, this.TituloFont, sombra, new RectangleF(12, 1, this.Width, 36), this.TituloFormato);
                    using (SolidBrush texto = new SolidBrush(this.ColorForeground2)) g.DrawString(this.Titulo, this.TituloFont, texto, new RectangleF(12, 0, this.Width, 36), this.TituloFormato);
                    // Everything below starts under the title band.
                    top = this.TituloHeight;
                    #endregion
                }

                #region PINTAR CUERPO
                // Frame and texture fill for the body, from top down to the bottom edge.
                using (Pen borde = new Pen(ColorBordeItems)) g.DrawRectangle(borde, new Rectangle(1, top, this.Width - 3, this.Height - 1 - top));
                g.FillRectangle(Texturas.BrushTextura, new Rectangle(2, top + 2, this.Width - 4, this.Height - 4 - top));
                #endregion

                
                if (CabeceraItems != null) 
                {
                    #region SI HAY CABECERA -> PINTARLA
                    // The header paints itself at top and returns its height, which pushes the
                    // items down.
                    this.CabeceraHeight = this.CabeceraItems.Pintar(g, 2, top, this.Width - 4, 10);
                    top += this.CabeceraHeight;
                    #endregion
                }
                // Clipping stops items scrolled upward from drawing over the title and header.
                using (Region zona = new Region(new RectangleF(2f, (float)top, (float)(this.Width - 4), (float)(this.Height - top)))) g.Clip = zona;
                // Saved for OnMouseUp and ItemClicked, which rebuild item positions from this Top
                // plus _scroll.
                this._ItemsRect = new Rectangle(2, top, this.Width - 4, this.Height - top);

                #region COMPROBACIONES
                // tempScroll is the y of the first item: the top of the item area shifted by the
                // current offset.
                int tempScroll = this._scroll + top;
                int scrollPintado = this._scroll;
                // Clamps the offset to the scrollable range. Because tempScroll was taken above,
                // the clamped value takes effect on the next paint and in hit tests.
                if (this._AltoTotal < Height) 
                {
                    this._scroll = 0;
                }
                else 
                {
                    if (this._scroll > 0)
                    {
                        this._scroll = 0;
                    }
                    if (this._scroll < this._AltoTotal * -1 + Height)
                    {
                        this._scroll = this._AltoTotal * -1 + Height;
                    }
                }
                #endregion

                #region PINTAR ITEMS
                if (Items != null)
                {
                    foreach (IListViewItem i in Items)
                    {
                        // Once the total is known, items past the bottom edge are not drawn. While
                        // the total is 0, every item is painted so the sum covers them all.
                        if (tempScroll > Height && this._AltoTotal > 0)
                        {
                            break;
                        }
                        // Each item draws itself at y = tempScroll across the full buffer width
                        // and returns its height, which moves the next item down.
                        tempScroll += i.Pintar(g, 0, tempScroll, this._bmp.Width, 10) + ySepItem;
                    }                
                }
                #endregion

                #region INICIALIZAR ALTO TOTAL
                // Measured only while unknown. tempScroll started at _scroll + top, so the offset
                // it was drawn with is taken off; the height includes the title and header.
                if (this._AltoTotal == 0)
                {
                    this._AltoTotal = tempScroll - scrollPintado;
                }
                #endregion

                #region AJUSTAR SCROLL
                // The thumb size is set only for a partner whose exact type is CScrollBar.
                // Subclasses and other IScrollable types are skipped.
                if (this.Destino != null && this.Destino.GetType() == typeof(CScrollBar))
                {
                    if (this._AltoTotal == 0)
                    {
                        ((CScrollBar)this.Destino).PorcentajeAlto = 100;
                    }
                    else
                    {
                        // Visible share of the content as a percentage, with a floor of 4. Height
                        // 200 with _AltoTotal 800 gives 25; with 10000 it gives 2, which is raised
                        // to 4. Content that fits gives 100.
                        int porAlto = Height / this._AltoTotal >= 1 ? 100 : Height * 100 / this._AltoTotal;
                        if (porAlto < 4) { porAlto = 4; }
                        ((CScrollBar)this.Destino).PorcentajeAlto = porAlto;
                        ((CScrollBar)this.Destino).Invalidate();
                    }
                }
                #endregion
            }
            // Copies the finished frame to the screen in one draw.
            e.Graphics.DrawImage(this._bmp, 0, 0);
            #endregion
        }

        protected override void OnResize(EventArgs eventargs)
        {
            base.OnResize(eventargs);

            // The buffer has the old size, so free it. OnPaint makes a new one at the new size.
            if (this._bmp != null) { this._bmp.Dispose(); }
            this._bmp = null;
            Invalidate();
        }

        /// <summary>
        /// A press starts a new gesture: travel is reset, and a left press records its start y for
        /// dragging.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            this._Click = 0;
            if (e.Button == MouseButtons.Left)
            {
                this._pendSemiScroll = e.Y;
                this._scrolling = true;
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Right-button releases are ignored completely, including the base handler.
            if (e.Button == MouseButtons.Right)
            {
                return;
            }
            if (this.Items == null)
            {
                return;
            }
            int indiceItem = -1;
            base.OnMouseUp(e);
            this._scrolling = false;
            // Any exception in the walk or in the event handlers is caught and discarded.
            try
            {
                // Less than 10 px of drag travel counts as a click; longer drags only scroll.
                if (this._Click < 10)
                {

                    // Item positions are rebuilt as in OnPaint, starting at the item area top plus
                    // the offset. Each HitTest sets desp to that item's height, which advances
                    // listY.
                    int listY = this._ItemsRect.Top + this._scroll;
                    int desp = 0;

                    //vamos a recorrer los rectángulos para saber sobre que item han pinchado
                    for (int i = 0; i < this.Items.Count; i++)
                    {
                        IListViewItem item = this.Items[i];
                        if (item.HitTest(new Point(e.X, e.Y), listY, ref desp, this.Width))
                        {
                            indiceItem = i;
                            // A hit item is selected and its check state toggled, and every other
                            // item is deselected. If several items report a hit, indiceItem ends
                            // as the last of them.
                            item.Seleccionado = true;
                            item.Checked = !item.Checked;
                            Invalidate();
                        }
                        else
                        {
                            item.Seleccionado = false;
                        }
                        listY += desp;
                    }
                    Invalidate();
                    // Both events fire with the same index, selection first. A click on empty
                    // space raises neither and leaves IndiceItemSeleccionado unchanged.
                    if (indiceItem >= 0)
                    {
                        IndiceItemSeleccionado = indiceItem;
                        if (this.OnItemSeleccionado != null)
                        {
                            this.OnItemSeleccionado(indiceItem);
                        }
                        if (this.OnItemChecked != null) {
                            this.OnItemChecked(indiceItem);
                        }
                    }
                }
            } catch { }
        }

        /// <summary>
        /// Finds the item under p with the same walk as OnMouseUp but leaves selection and checks
        /// untouched, though it does end the drag state. It returns null when Items is null, when
        /// the press moved 10 px or more, or when no item is hit.
        /// </summary>
        public IListViewItem ItemClicked(Point p) 
        {
            if (this.Items != null)
            {
                this._scrolling = false;
                if (this._Click < 10)
                {
                    int listY = this._ItemsRect.Top + this._scroll;
                    int desp = 0;

                    for (int i = 0; i < this.Items.Count; i++)
                    {
                        IListViewItem item = this.Items[i];
                        if (item.HitTest(new Point(p.X,p.Y), listY, ref desp, this.Width))
                        {
                            return this.Items[i];
                        }
                        listY += desp;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Dragging moves the content with the pointer: moving down 30 px adds 30 to _scroll,
        /// bringing earlier items into view. Nothing moves while the content fits.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (this._scrolling)
            {
                if (this._AltoTotal < Height) { return; }
                // Travel is summed as absolute distance, so back-and-forth jitter still counts
                // toward the click threshold.
                this._Click += Math.Abs(e.Y - this._pendSemiScroll);
                this._scroll += e.Y - this._pendSemiScroll;
                this._pendSemiScroll = e.Y;

                if (this._scroll > 0)
                {
                    this._scroll = 0;
                }
                if (this._scroll < this._AltoTotal * -1 + Height)
                {
                    this._scroll = this._AltoTotal * -1 + Height;
                }
                if (this.Destino != null)
                {
                    decimal porScroll = 0;
                    // Converts the offset back to the percentage SetScroll expects. With
                    // _AltoTotal 500 and Height 200 the limit is -300, so _scroll -150 gives
                    // -15000 / -300 = 50. The division is done in int before widening to decimal,
                    // and the zero check covers content exactly as tall as the control.
                    if ((this._AltoTotal * -1 + Height) == 0) { porScroll = 0; } else { porScroll = (this._scroll * 100) / (this._AltoTotal * -1 + Height); }
                    ((IScrollable)this.Destino).SetScroll(porScroll);
                }
                Invalidate();
            }
        }

        /// <summary>
        /// Left empty so the base class does not erase the control, since OnPaint covers the whole
        /// client area with the buffer.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
        }
        #endregion
    }
}
