namespace pelsaTra {
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Panel de color de aplicacion
    /// </summary>
    public class CPanelColoraplicacion : Panel {
        /// <summary>
        /// Indica el color del borde exterior gris
        /// </summary>
        private Color oColorBordeGris = Color.FromArgb(52, 52, 52);
        /// <summary>
        /// Indica el color del borde interior de la aplicacion
        /// </summary>
        private Color oColorBordeAplicacion = Color.FromArgb(1, 198, 250);
        /// <summary>
        /// Indica el color de fondo de la aplicacion
        /// </summary>
        private Color oColorAplicacion = Color.FromArgb(9, 152, 226);

        /// <summary>
        /// Panel de color de aplicacion
        /// </summary>
        public CPanelColoraplicacion() {
        }

        /// <summary>
        /// Pinta el panel
        /// </summary>
        /// <param name="e">Parametros de pintado</param>
        protected override void OnPaint(PaintEventArgs e) {
            // The whole surface is filled here, so leaving the background paint empty leaves no
            // unpainted gaps.
            e.Graphics.Clear(oColorAplicacion);
            // Width - 1 and Height - 1 keep the outer one-pixel frame inside the control, since
            // DrawRectangle draws one pixel past the given size.
            using(Pen oPenGris = new Pen(oColorBordeGris)) e.Graphics.DrawRectangle(oPenGris, new System.Drawing.Rectangle(0, 0, Width - 1, Height - 1));
            // The inner frame sits one pixel inside the outer one, e.g. 100 by 50 gives a box from
            // (1, 1) to (98, 48).
            using(Pen oPenAplicacion = new Pen(oColorBordeAplicacion)) e.Graphics.DrawRectangle(oPenAplicacion, new System.Drawing.Rectangle(1, 1, Width - 3, Height - 3));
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
            // Refresh repaints at once so the frames follow the new size and do not leave old
            // edges behind.
            Refresh();
        }
    }
}
