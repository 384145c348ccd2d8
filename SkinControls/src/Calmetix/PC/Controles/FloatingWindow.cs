using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace Calmetix.PC.Controles
{
    /// <summary>
    /// Ventana flotante sin bordes y siempre encima que se pinta con PerformPaint. Aparece y se va
    /// fundiéndose con la opacidad de Windows Forms, sin llamadas a user32 ni gdi32.
    /// </summary>
    public class FloatingWindow : Form
    {
        #region Enumeradores
        public enum AnimateMode
        {
            Blend
        }
        #endregion

        #region Constructor
        public FloatingWindow()
        {
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.StartPosition = FormStartPosition.Manual;
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }
        #endregion

        #region Propiedades
        public int X
        {
            get { return this.Left; }
            set { this.Left = value; }
        }

        public int Y
        {
            get { return this.Top; }
            set { this.Top = value; }
        }

        public Rectangle Bound
        {
            get { return this.Bounds; }
        }
        #endregion

        #region Métodos
        /// <summary>
        /// Muestra la ventana pasando de transparente a opaca en el tiempo dado, en milisegundos.
        /// </summary>
        public void ShowAnimate(AnimateMode mode, uint time)
        {
            this.Opacity = 0;
            this.Show();
            Fundir(0, 1, time);
        }

        /// <summary>
        /// Oculta la ventana pasando de su opacidad actual a transparente en el tiempo dado.
        /// </summary>
        public void HideAnimate(AnimateMode mode, uint time)
        {
            Fundir(this.Opacity, 0, time);
            this.Hide();
        }

        private void Fundir(double desde, double hasta, uint tiempo)
        {
            const int pasos = 10;
            for (int i = 1; i <= pasos; i++)
            {
                this.Opacity = desde + (hasta - desde) * i / pasos;
                this.Refresh();
                Application.DoEvents();
                Thread.Sleep((int)(tiempo / pasos));
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            PerformPaint(e);
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        /// <summary>
        /// Pinta el contenido de la ventana; las clases hijas lo sobrescriben.
        /// </summary>
        protected virtual void PerformPaint(PaintEventArgs e)
        {
        }
        #endregion
    }
}
