namespace pelsaTra {
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Panel de color de aplicacion
    /// </summary>
    public class CPanelPestañas : Panel {
        /// <summary>
        /// Panel de color de aplicacion
        /// </summary>
        public CPanelPestañas() {
        }

        /// <summary>
        /// Pinta el panel
        /// </summary>
        /// <param name="e">Parametros de pintado</param>
        protected override void OnPaint(PaintEventArgs e) {
            // The fill and both strokes use the same grey, so the frame and top line cannot be
            // told apart from the fill.
            e.Graphics.Clear(Color.FromArgb(212, 212, 212));
            e.Graphics.DrawRectangle(new Pen(Color.FromArgb(212, 212, 212)), new System.Drawing.Rectangle(0, 0, Width - 1, Height - 1));
            e.Graphics.DrawLine(new Pen(Color.FromArgb(212, 212, 212)), 2, 0, Width - 3, 0);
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
            // Refresh repaints at once after a resize so no old edges remain.
            Refresh();
        }
    }
}
