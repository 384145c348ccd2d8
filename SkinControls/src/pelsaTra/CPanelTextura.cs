namespace pelsaTra {
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Drawing.Drawing2D;
    using DMEraser.Controls.Texturas;

    /// <summary>
    /// Panel de color de aplicacion
    /// </summary>
    public class CPanelTextura : Panel {
        /// <summary>
        /// Contenedor de componentes del panel
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Indica el color del borde exterior
        /// </summary>
        private Color oColorBorde1 = Color.FromArgb(52, 52, 52);
        /// <summary>
        /// Indica el color del borde interior
        /// </summary>
        private Color oColorBorde2 = Color.FromArgb(131, 131, 131);


        /// <summary>
        /// Panel de color de aplicacion
        /// </summary>
        public CPanelTextura() {
            InitializeComponent();
            // The frames depend on the size, so a resize repaints the whole panel.
            ResizeRedraw = true;
        }

        /// <summary>
        /// Pinta el panel
        /// </summary>
        /// <param name="e">Parametros de pintado</param>
        protected override void OnPaint(PaintEventArgs e) {
            // Two frames one pixel apart, dark outside and lighter inside, around the texture.
            using(Pen oPen1 = new Pen(oColorBorde1)) e.Graphics.DrawRectangle(oPen1, new System.Drawing.Rectangle(0, 0, Width - 1, Height - 1));
            using(Pen oPen2 = new Pen(oColorBorde2)) e.Graphics.DrawRectangle(oPen2, new System.Drawing.Rectangle(1, 1, Width - 3, Height - 3));
            // The texture starts 2 pixels in, so it sits inside both frames; e.g. 100 by 50 gives
            // a 96 by 46 fill at (2, 2).
            e.Graphics.FillRectangle(Texturas.BrushTextura, new System.Drawing.Rectangle(2, 2, Width - 4, Height - 4));
        }

        /// <summary>
        /// Controla que no se pinte el fondo del padre
        /// </summary>
        /// <param name="e">Parametros de pintado</param>
        protected override void OnPaintBackground(PaintEventArgs e) {
        }

        /// <summary>
        /// Libera los recursos del panel
        /// </summary>
        /// <param name="disposing">Indica si se liberan los recursos administrados</param>
        protected override void Dispose(bool disposing) {
            // The container is disposed only on an explicit Dispose, not from the finalizer.
            if(disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Inicializa los componentes del panel
        /// </summary>
        private void InitializeComponent() {
            components = new Container();
        }
    }
}
