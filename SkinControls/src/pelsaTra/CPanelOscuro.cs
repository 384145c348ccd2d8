namespace pelsaTra {
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Drawing.Drawing2D;
    using System.Drawing.Text;

    /// <summary>
    /// Panel de color de aplicacion
    /// </summary>
    public class CPanelOscuro : Panel {
        /// <summary>
        /// Buffer interno del control
        /// </summary>
        public Bitmap oBuffer;
        /// <summary>
        /// Indica el graficod el control
        /// </summary>
        private Graphics oGraph;
        /// <summary>
        /// Indica el titulo del panel
        /// </summary>
        private string cTitulo = string.Empty;
        /// <summary>
        /// Indica el formato de la cadena del titulo
        /// </summary>
        private StringFormat oStringFormat = new StringFormat();
        /// <summary>
        /// Indica la fuente del control
        /// </summary>
        private Font oFuenteTitulo = new Font(@"Microsoft Sans Serif", 12F, FontStyle.Bold);
        /// <summary>
        /// Indica el color de fondo del panel
        /// </summary>
        private Color oColorFondo = Color.FromArgb(89, 89, 89);



        /// <summary>
        /// Panel de color de aplicacion
        /// </summary>
        public CPanelOscuro() {
        }

        /// <summary>
        /// Indica el titulo
        /// </summary>
        public string Titulo {
            get { return cTitulo; }
            set {
                cTitulo = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Indica la fuente del titulo
        /// </summary>
        public Font FuenteTitulo{
            get { return oFuenteTitulo; }
            set {
                oFuenteTitulo = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Indica el color de fondo del panel
        /// </summary>
        public Color ColorFondo {
            get { return oColorFondo; }
            set {
                oColorFondo = value;
                Invalidate();
            }
        }



        /// <summary>
        /// Pinta el panel
        /// </summary>
        /// <param name="e">Parametros de pintado</param>
        protected override void OnPaint(PaintEventArgs e) {
            // The buffer is created at the current size and kept; OnResize sets it to null so it
            // is built again at the new size.
            if (oBuffer == null) {
                oBuffer = new Bitmap(Width, Height);
                oGraph = Graphics.FromImage(oBuffer);
                oGraph.CompositingQuality = CompositingQuality.HighQuality;
                oGraph.InterpolationMode = InterpolationMode.Bicubic;
                oGraph.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
            }

            oGraph.Clear(oColorFondo);

            int nPosY = 0;
            if(!string.IsNullOrEmpty(Titulo)) {
                // The title band is 36 pixels high and is drawn only when a title exists; below it
                // the frame starts at nPosY.
                using(SolidBrush oBanda = new SolidBrush(Color.FromArgb(89, 89, 89))) oGraph.FillRectangle(oBanda, new Rectangle(0, 0, Width - 1, 36));
                using(Pen oClaro = new Pen(Color.FromArgb(136, 136, 136))) oGraph.DrawRectangle(oClaro, new Rectangle(1, 1, Width - 3, 33));
                using(Pen oOscuro = new Pen(Color.FromArgb(50, 50, 50))) oGraph.DrawRectangle(oOscuro, new System.Drawing.Rectangle(0, 0, Width - 1, 36));

                if(!string.IsNullOrEmpty(Titulo)) {
                    oStringFormat.Alignment = StringAlignment.Near;
                    oStringFormat.LineAlignment = StringAlignment.Center;
                    // The title is drawn first in black one pixel lower and then in orange on top,
                    // which gives a drop shadow.
                    using(SolidBrush oSombra = new SolidBrush(Color.Black)) oGraph.DrawString(Titulo, FuenteTitulo, oSombra, new RectangleF(12, 1, Width, 36), oStringFormat);
                    using(SolidBrush oTexto = new SolidBrush(Color.DarkOrange)) oGraph.DrawString(Titulo, FuenteTitulo, oTexto, new RectangleF(12, 0, Width, 36), oStringFormat);
                }

                nPosY = 36;
            }

            // The three frames step one pixel inward in dark, mid and light grey, from nPosY down
            // to the bottom edge.
            using(Pen oOscuro = new Pen(Color.FromArgb(50, 50, 50))) oGraph.DrawRectangle(oOscuro, new System.Drawing.Rectangle(0, nPosY, Width - 1, Height - 1 - nPosY));
            using(Pen oMedio = new Pen(Color.FromArgb(136, 136, 136))) oGraph.DrawRectangle(oMedio, new System.Drawing.Rectangle(1, nPosY + 1, Width - 3, Height - 3 - nPosY));
            using(Pen oClaro = new Pen(Color.FromArgb(249, 249, 249))) oGraph.DrawRectangle(oClaro, new System.Drawing.Rectangle(2, nPosY + 2, Width - 5, Height - 5 - nPosY));

            // Everything is drawn into the buffer first and copied in one step, so the panel does
            // not flicker while it draws.
            e.Graphics.DrawImage(oBuffer, 0, 0);
        }

        /// <summary>
        /// Controla que no se pinte el fondo del padre
        /// </summary>
        /// <param name="e">Parametros de pintado</param>
        protected override void OnPaintBackground(PaintEventArgs e) {
        }

        /// <summary>
        /// Vuelve a pintar el control en caso de que el control se redimensione
        /// </summary>
        /// <param name="eventargs">Parametros del redimensionado</param>
        protected override void OnResize(System.EventArgs eventargs) {
            base.OnResize(eventargs);
            // Freeing the buffer makes the next paint build one at the new size.
            if(oBuffer != null) {
                oGraph.Dispose();
                oBuffer.Dispose();
            }
            oBuffer = null;
            Refresh();
        }
    }
}
