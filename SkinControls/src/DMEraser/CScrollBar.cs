/*
 * Draws a scroll bar into an off-screen bitmap and keeps the thumb position in pixels in
 * _ScrollPos. Dragging the thumb, the mouse wheel, holding an arrow or a SetScroll call from the
 * partner all move that offset. ScrollMueve turns the pixel offset into Valor on a 0 to
 * ValorMaximo scale and hands it to Destino. OnPaint recomputes the track and thumb rectangles
 * that the mouse handlers and both conversions read, so they always work with the geometry of the
 * last paint. PorcentajeAlto, set from outside, decides the thumb height and so how far the thumb
 * can travel.
 */
using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace DMEraser
{
    /// <summary>
    /// Scroll bar with a separate drag thumb. Only vertical mode draws arrows and a track. Its
    /// position is sent to the Destino partner as a value from 0 to ValorMaximo.
    /// </summary>
    public class CScrollBar : System.Windows.Forms.Control, IScrollable
    {
        #region DEFINICIÓN DE VARIABLES PRIVADAS
        /// <summary>
        /// Folder the arrow and grip images are read from. It is consulted on any paint where a
        /// cached image is null.
        /// </summary>
        private String _Path = AppPaths.ModuleDirectory;

        private EModo _Modo;
        private int _ValorMinimo;
        private int _ValorMaximo = 100;
        /// <summary>
        /// Last value worked out by ScrollMueve, from 0 to ValorMaximo.
        /// </summary>
        private int _Valor;
        private int _Posicion;

        /// <summary>
        /// Off-screen buffer at the control's size. It is dropped on resize and on a mode change
        /// and rebuilt by the next paint.
        /// </summary>
        private Bitmap _bmp;
        /// <summary>
        /// Graphics for the buffer. It is only valid inside OnPaint's using block, which disposes
        /// it at the end.
        /// </summary>
        private Graphics _g;
        /// <summary>
        /// Cached arrow images. Null means the next vertical paint loads them again.
        /// </summary>
        private Bitmap _UpArrowFixed;
        private Bitmap _UpArrowPressed;
        private Bitmap _DownArrowFixed;
        private Bitmap _DownArrowPressed;
        /// <summary>
        /// Grip image drawn centred on the thumb. It is loaded lazily, like the arrows.
        /// </summary>
        private Bitmap _Scroll;
        /// <summary>
        /// Thumb offset in pixels from the top of the track, from 0 to the track height minus the
        /// thumb height.
        /// </summary>
        private int _ScrollPos;
        /// <summary>
        /// Mouse position at the previous drag event, so each move adds only the change since then.
        /// </summary>
        private Point _PreviousScrollPos = new Point(0, 0);
        /// <summary>
        /// Thumb rectangle from the last paint. Its height sets the travel limit and it is the
        /// target for the drag hit test. Before the first paint it and _bkgRect are both 1x1, so
        /// travel is zero.
        /// </summary>
        private Rectangle _ScrollRect = new Rectangle(0, 0, 1, 1);
        /// <summary>
        /// Track rectangle between the arrows from the last paint. Its height minus the thumb
        /// height is the thumb's travel in pixels.
        /// </summary>
        private Rectangle _bkgRect = new Rectangle(0, 0, 1, 1);
        /// <summary>
        /// Thumb height as a percentage of the track. The list sets it each time it paints.
        /// </summary>
        private int _PorcentajeAlto;
        /// <summary>
        /// True while the left button drags the thumb. OnMouseMove only acts while it is set.
        /// </summary>
        private bool _ScrollMode;
        /// <summary>
        /// Pressed flags pick which arrow image is drawn. They are cleared on mouse up.
        /// </summary>
        private bool _UpDown;
        private bool _DownDown;

        /// <summary>
        /// Worker that repeats arrow steps while an arrow is held. OnMouseUp stops it.
        /// </summary>
        private Thread _HiloRepeticion;
        private object _Destino;
        #endregion

        #region PROPIEDADES
        /// <summary>
        /// Not range checked here. The thumb height is the track height times this value over 100.
        /// </summary>
        public int PorcentajeAlto
        {
            get { return this._PorcentajeAlto; }
            set { this._PorcentajeAlto = value; }
        }
        /// <summary>
        /// Modo starts as Vertical, the enum's zero value.
        /// </summary>
        public EModo Modo
        {
            get { return _Modo; }
            // The cached images depend on the mode, so they are dropped and loaded again on the
            // next paint.
            set
            {
                this._Modo = value;
                if (this._bmp != null) { this._bmp.Dispose(); }
                this._bmp = null;
                this._UpArrowFixed = null;
                this._UpArrowPressed = null;
                this._DownArrowFixed = null;
                this._DownArrowPressed = null;
                this._Scroll = null;
                Invalidate();
            }
        }
        public int ValorMinimo
        {
            get { return _ValorMinimo; }
            set { _ValorMinimo = value; }
        }
        /// <summary>
        /// Scale shared by Valor and by the value SetScroll receives. With the default of 100 it
        /// matches the 0 to 100 percentage the list works in.
        /// </summary>
        public int ValorMaximo
        {
            get { return _ValorMaximo; }
            set { _ValorMaximo = value; }
        }
        /// <summary>
        /// Setting this does not move the thumb. Only ScrollMueve recomputes it from the thumb
        /// position.
        /// </summary>
        public int Valor
        {
            get { return _Valor; }
            set { _Valor = value; }
        }
        /// <summary>
        /// Values that do not implement IScrollable are ignored, so the later casts to IScrollable
        /// need no check.
        /// </summary>
        public object Destino
        {
            get { return this._Destino; }
            set
            {
                if (value is IScrollable) { this._Destino = value; }
            }
        }
        #endregion

        #region CONSTRUCTOR
        public CScrollBar()
            : base()
        {            
            this.Size = new Size(100, 14);
            Invalidate();
        }
        #endregion

        #region EVENTOS
        /// <summary>
        /// Empty so the background is not erased before OnPaint copies the buffer, which avoids
        /// flicker.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
        }

        /// <summary>
        /// Rebuilds the whole picture on every paint. As a side effect it stores _bkgRect and
        /// _ScrollRect for the mouse handlers.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            #region DEFINICIÓN DE VARIABLES 
            if (this._bmp == null)
            {
                this._bmp = new Bitmap(this.Width, this.Height);
            }
            #endregion

            using (this._g = Graphics.FromImage(this._bmp))
            {
                #region INICIALIZAR RECT
                // Placeholder, replaced below by the 14 px strip along the control's length.
                Rectangle r = new System.Drawing.Rectangle(0, 0, 1, 1);
                #endregion

                #region PINTAR BACKGROUND
                if (this.Modo == EModo.Vertical)
                {
                    r = new Rectangle(0, 0, 14, this.Height);
                }
                else
                {
                    r = new Rectangle(0, 0, this.Width, 14);
                }
                using (SolidBrush fondo = new SolidBrush(Color.FromArgb(51, 51, 51))) this._g.FillRectangle(fondo, r);
                #endregion

                #region SI ES VERTICAL -> PINTAR SCROLL FLECHAS
                if (this.Modo == EModo.Vertical)
                {
                    // Missing image files are replaced by 1x1 bitmaps, so the size sums and hit
                    // tests below never find a null.
                    if (this._UpArrowFixed == null)
                    {
                        if (File.Exists(Path.Combine(_Path, "ScrollUpFixed.png")))
                            _UpArrowFixed = (Bitmap)Bitmap.FromFile(Path.Combine(_Path, "ScrollUpFixed.png"));
                        else
                            _UpArrowFixed = new Bitmap(1, 1);
                    }

                    if (this._UpArrowPressed == null)
                    {
                        if (File.Exists(Path.Combine(_Path, "ScrollUpMove.png")))
                            _UpArrowPressed = (Bitmap)Bitmap.FromFile(Path.Combine(_Path, "ScrollUpMove.png"));
                        else
                            _UpArrowPressed = new Bitmap(1, 1);
                    }

                    if (this._DownArrowFixed == null)
                    {
                        if (File.Exists(Path.Combine(_Path, "ScrollDownFixed.png")))
                            _DownArrowFixed = (Bitmap)Bitmap.FromFile(Path.Combine(_Path, "ScrollDownFixed.png"));
                        else
                            _DownArrowFixed = new Bitmap(1, 1);
                    }

                    if (this._DownArrowPressed == null)
                    {
                        if (File.Exists(Path.Combine(_Path, "ScrollDownMove.png")))
                            _DownArrowPressed = (Bitmap)Bitmap.FromFile(Path.Combine(_Path, "ScrollDownMove.png"));
                        else
                            _DownArrowPressed = new Bitmap(1, 1);
                    }

                    // The fixed and pressed images go in the same place, and the flags make sure
                    // only one of each pair is drawn.
                    if (this._UpArrowFixed != null && !this._UpDown)
                    {
                        this._g.DrawImage(this._UpArrowFixed, 0, 1);
                    }
                    if (this._UpArrowPressed != null && this._UpDown)
                    {
                        this._g.DrawImage(this._UpArrowPressed, 0, 1);
                    }
                    if (this._DownArrowFixed != null && !this._DownDown)
                    {
                        this._g.DrawImage(this._DownArrowFixed, 0, this.Height - this._DownArrowFixed.Height - 2);
                    }
                    if (this._DownArrowPressed != null && this._DownDown)
                    {
                        this._g.DrawImage(this._DownArrowPressed, 0, this.Height - this._DownArrowFixed.Height - 2);
                    }
                }
                #endregion

                #region SI ES VERTICAL -> PINTAR FONDO SCROLL
                if (this.Modo == EModo.Vertical)
                {
                    // The track is the space between the two arrows. It is stored for wheel hit
                    // tests and for the thumb's travel limits.
                    this._bkgRect = new Rectangle(1, _UpArrowFixed.Height + 2, r.Width - 2, r.Height - 1 - _UpArrowFixed.Height - 2 - this._DownArrowFixed.Height - 2);
                    // Two fills: an outer band, then the track inset by one pixel on each side.
                    using (SolidBrush borde = new SolidBrush(Color.FromArgb(125, 125, 125))) this._g.FillRectangle(borde, new Rectangle(1, _UpArrowFixed.Height + 2, r.Width - 2, r.Height - 1 - _UpArrowFixed.Height - 2 - this._DownArrowFixed.Height - 2));
                    using (SolidBrush pista = new SolidBrush(Color.FromArgb(160, 158, 158))) this._g.FillRectangle(pista, new Rectangle(2, _UpArrowFixed.Height + 3, r.Width - 4, r.Height - 2 - _UpArrowFixed.Height - 2 - this._DownArrowFixed.Height - 2));
                }
                #endregion

                #region SI ES VERTICAL -> PINTAR EL SCROLL
                if (this.Modo == EModo.Vertical)
                {
                    // Thumb top is just below the up arrow plus the drag offset.
                    int Ypos = _UpArrowFixed.Height + 2 + this._ScrollPos;
                    // Example: a 200 px track at 25% gives a 50 px thumb.
                    int Hscroll = this._bkgRect.Height * this.PorcentajeAlto / 100;

                    // Stored before the insets below, so hit tests and travel limits use the
                    // thumb's full size.
                    r = new Rectangle(1, Ypos, r.Width - 2, Hscroll);
                    this._ScrollRect = r;

                    using (SolidBrush exterior = new SolidBrush(Color.FromArgb(60, 60, 60))) this._g.FillRectangle(exterior, r);
                    // Each Inflate(-1, -1) shrinks the rectangle by one pixel on every side. This
                    // gives three nested bands.
                    r.Inflate(-1, -1);
                    using (SolidBrush medio = new SolidBrush(Color.FromArgb(125, 125, 125))) this._g.FillRectangle(medio, r);
                    r.Inflate(-1, -1);
                    using (SolidBrush interior = new SolidBrush(Color.FromArgb(89, 89, 89))) this._g.FillRectangle(interior, r);

                    if (this._Scroll == null)
                    {
                        if (File.Exists(Path.Combine(_Path, "_scrollImg.png")))
                            _Scroll = (Bitmap)Bitmap.FromFile(Path.Combine(_Path, "_scrollImg.png"));
                        else
                            _Scroll = new Bitmap(1, 1);
                    }
                    // Centres the grip on the inner rectangle. Example: inner height 46 and image
                    // height 8 add 23 - 4 = 19 to Ypos.
                    Ypos += r.Height / 2 - this._Scroll.Height / 2;
                    if (this._Scroll != null)
                    {
                        this._g.DrawImage(this._Scroll, r.X + 1, Ypos);
                    }

                }
                #endregion
            }

            #region PINTAR FINALMENTE
            // Copies the finished buffer to the screen in one step.
            e.Graphics.DrawImage(this._bmp, 0, 0);
            #endregion
        }

        /// <summary>
        /// Frees the buffer so OnPaint rebuilds it at the new size.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            // One side is fixed at 14 px, the width painted for the bar.
            if (this.Modo == EModo.Vertical)
            {
                this.Width = 14;
            }
            else
            {
                this.Height = 14;
            }
            if (this._bmp != null) { this._bmp.Dispose(); }
            this._bmp = null;
            Invalidate();
        }

        /// <summary>
        /// Only reacts while the pointer is over the track. Example: Delta 120 calls
        /// DoScroll(-120), and DoScroll clamps the result at the top.
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            Rectangle ev = new Rectangle(e.X, e.Y, 1, 1);
            if (ev.IntersectsWith(this._bkgRect))
            {
                // A wheel turn up gives a positive Delta, which moves the thumb up. The movement
                // is in pixels.
                this.DoScroll((e.Delta * -1));
            }
        }

        /// <summary>
        /// Tests the up arrow, then the down arrow, then the thumb. The first hit returns, so a
        /// press on an arrow never starts a drag.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Rectangle ev = new Rectangle(e.X, e.Y, 1, 1);
                if (this._UpArrowFixed != null && ev.IntersectsWith(new Rectangle(0, 0, this._UpArrowFixed.Width, this._UpArrowFixed.Height)))
                {
                    this._UpDown = true;
                    // Holding an arrow scrolls every 50 ms until the mouse is released. A worker
                    // thread keeps the time and hands each step to the control's own thread.
                    this._HiloRepeticion = new Thread(new ThreadStart(this.DoUpScroll));
                    this._HiloRepeticion.Start();
                    Invalidate();
                    return;
                }
                // Down arrow hit area is the image-sized box in the bottom-right corner.
                if (this._DownArrowFixed != null && ev.IntersectsWith(new Rectangle(this.Width - this._DownArrowFixed.Width, this.Height - this._DownArrowFixed.Height, this._DownArrowFixed.Width, this._DownArrowFixed.Height)))
                {
                    this._DownDown = true;
                    Invalidate();
                    this._HiloRepeticion = new Thread(new ThreadStart(this.DoDownScroll));
                    this._HiloRepeticion.Start();
                    return;
                }

                // Starting a thumb drag clears both arrow flags and records the start point for
                // the move deltas.
                if (ev.IntersectsWith(this._ScrollRect))
                {
                    this._ScrollMode = true;
                    this._UpDown = false;
                    this._DownDown = false;
                    this._PreviousScrollPos = new Point(e.X, e.Y);
                }
            }
            else
            {
                // Any other button ends a drag and releases both arrows.
                this._ScrollMode = false;
                this._UpDown = false;
                this._DownDown = false;
            }

            Invalidate();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (this._ScrollMode)
            {
                if (this.Modo == EModo.Vertical)
                {
                    // Adds the vertical change since the previous event.
                    this._ScrollPos += e.Y - this._PreviousScrollPos.Y;

                    if (this._ScrollPos < 0)
                    {
                        this._ScrollPos = 0;
                    }

                    // The thumb's lower limit keeps its bottom inside the track.
                    if (this._ScrollPos > this._bkgRect.Height - this._ScrollRect.Height)
                    {
                        this._ScrollPos = this._bkgRect.Height - this._ScrollRect.Height;
                    }

                    // Pushes each drag step to the partner as it happens.
                    ScrollMueve();
                }
                else
                {
                    // In horizontal mode only _ScrollPos moves. ScrollMueve is not called here.
                    this._ScrollPos += e.X - this._PreviousScrollPos.X;
                }
                this._PreviousScrollPos = new Point(e.X, e.Y);
                // Refresh paints at once instead of waiting for the next idle paint, so the thumb
                // follows the mouse.
                Refresh();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Only set after an arrow press. A thumb drag has no worker to stop.
            if (this._HiloRepeticion != null)
            {
                this._HiloRepeticion.Abort();
            }
            this._ScrollMode = false;
            this._UpDown = false;
            this._DownDown = false;
            // Sends the final position to the partner when the drag ends.
            ScrollMueve();
            Invalidate();
        }
        #endregion

        #region MÉTODOS
        /// <summary>
        /// Positive values move down. The result is clamped to 0 through travel, then passed on.
        /// Example: travel 150, position 148 and DoScroll(5) give 153, which clamps to 150.
        /// </summary>
        public void DoScroll(int nDesp)
        {
            this._ScrollPos += nDesp;
            if (this._ScrollPos < 0)
            {
                this._ScrollPos = 0;
            }

            if (this._ScrollPos > this._bkgRect.Height - this._ScrollRect.Height)
            {
                this._ScrollPos = this._bkgRect.Height - this._ScrollRect.Height;
            }

            ScrollMueve();

            Invalidate();
        }

        /// <summary>
        /// Moves only the thumb. Valor is left unchanged and Destino is not called, so a call
        /// coming from the partner is not echoed back to it.
        /// </summary>
        public void SetScroll(decimal nScroll)
        {
             // Zero goes to the top even before any paint has sized the track.
             if (nScroll == 0)
            {
                this._ScrollPos = 0;
            }
            else
             {
                 // Maps a 0 to ValorMaximo value onto the thumb's travel. Example: 100 px of
                 // travel, ValorMaximo 100 and nScroll 50 give 50 px.
                 this._ScrollPos = Convert.ToInt32((this._bkgRect.Height - this._ScrollRect.Height) * nScroll / ValorMaximo);
             }
            Invalidate();
        }

        /// <summary>
        /// Runs on the worker thread. BeginInvoke queues each 5 px step on the control's thread,
        /// since the control must be changed there. One step every 50 ms gives about 100 px per
        /// second.
        /// </summary>
        private void DoUpScroll()
        {
            while (true)
            {
                BeginInvoke((MethodInvoker)delegate { DoScroll(-5); });
                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// Same loop as DoUpScroll, moving 5 px down per step.
        /// </summary>
        private void DoDownScroll()
        {
            while (true)
            {
                BeginInvoke((MethodInvoker)delegate { DoScroll(5); });
                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// Converts the thumb offset into Valor and hands it to Destino.
        /// </summary>
        private void ScrollMueve()
        {
            // Zero travel happens when the thumb fills the track or before the first paint. Valor
            // is then 0, which also keeps the division from running with a zero divisor.
            if (this._bkgRect.Height - this._ScrollRect.Height == 0)
            {
                this._Valor = 0;
            }
            else
            {
                // The reverse of SetScroll. Example: 50 px out of 100 px of travel with
                // ValorMaximo 100 gives 50, and the list reads it as a percentage.
                this._Valor = (this._ScrollPos * this.ValorMaximo) / (this._bkgRect.Height - this._ScrollRect.Height);
            }
            // The partner does not call back here, so there is no loop between the two controls.
            if (this.Destino != null)
            {
                ((IScrollable)this.Destino).SetScroll(this._Valor);
            }
            // Repaints so the thumb shows the position that was just sent.
            Invalidate();
        }
        #endregion

        #region ENUMS
        /// <summary>
        /// Vertical is zero, so it is the mode of a newly created control.
        /// </summary>
        public enum EModo
        {
            Vertical = 0,
            Horizontal = 1
        }
        #endregion
    }


}
