/*
 * Builds every application window in code from a colored band docked at the top and a dark panel
 * that fills the rest. Subclasses put their controls in pnApp and set Titulo, SubTitulo and the
 * three Boton flags. Each flag setter runs ColocarBotones again, as does every layout of the band,
 * so the visible buttons stay right-aligned. The restore button switches the window between its
 * screen's work area and the saved bounds. Mouse handlers on the band and both labels move the
 * window by the cursor's screen movement between events.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace pelsaTra
{
    /// <summary>
    /// Ventana base de la aplicación: una banda de título de 57 px con el título, el subtítulo y
    /// los botones de minimizar, restaurar y cerrar, y debajo el panel pnApp que llena cada
    /// ventana. Arrastrar la banda mueve la ventana.
    /// </summary>
    public class frmBase : Form
    {
        #region Controles
        /// <summary>
        /// Protected so that subclasses can add their controls to it and set its size in their own
        /// InitializeComponent.
        /// </summary>
        protected CPanelOscuro pnApp;
        private CPanelColoraplicacion pnBanda;
        private Label lbTitulo;
        private Label lbSubTitulo;
        private CBotonPequeño btMinimizar;
        private CBotonPequeño btRestaurar;
        private CBotonPequeño btCerrar;
        #endregion

        #region Miembros
        /// <summary>
        /// All three buttons are shown unless a subclass turns them off.
        /// </summary>
        private bool _BotonMinimizar = true;
        private bool _BotonRestaurar = true;
        private bool _BotonCerrar = true;
        /// <summary>
        /// Punto de la banda donde se pulsó, mientras se arrastra la ventana; null si no se arrastra.
        /// </summary>
        private Point? _PuntoArrastre;
        /// <summary>
        /// Posición y tamaño de la ventana antes de maximizarla con el botón de restaurar.
        /// </summary>
        private Rectangle? _LimitesNormales;
        #endregion

        #region Constructor
        public frmBase()
        {
            this.pnApp = new CPanelOscuro();
            this.pnBanda = new CPanelColoraplicacion();
            this.lbTitulo = new Label();
            this.lbSubTitulo = new Label();
            this.btMinimizar = new CBotonPequeño();
            this.btRestaurar = new CBotonPequeño();
            this.btCerrar = new CBotonPequeño();
            this.pnBanda.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnApp
            // 
            this.pnApp.Dock = DockStyle.Fill;
            this.pnApp.Name = "pnApp";
            // 
            // pnBanda
            // 
            this.pnBanda.Controls.Add(this.btCerrar);
            // Controls added later sit lower in z-order, so the buttons are drawn above the labels
            // where they overlap.
            this.pnBanda.Controls.Add(this.btRestaurar);
            this.pnBanda.Controls.Add(this.btMinimizar);
            this.pnBanda.Controls.Add(this.lbSubTitulo);
            this.pnBanda.Controls.Add(this.lbTitulo);
            this.pnBanda.Dock = DockStyle.Top;
            this.pnBanda.Height = 57;
            this.pnBanda.Name = "pnBanda";
            // The band changes width with the window, so each layout places the buttons again from
            // its right edge.
            this.pnBanda.Layout += new LayoutEventHandler(this.pnBanda_Layout);
            // 
            // lbTitulo
            // 
            this.lbTitulo.AutoSize = true;
            this.lbTitulo.BackColor = Color.Transparent;
            this.lbTitulo.Font = new Font("Arial", 14F, FontStyle.Bold);
            this.lbTitulo.ForeColor = Color.White;
            this.lbTitulo.Location = new Point(12, 6);
            this.lbTitulo.Name = "lbTitulo";
            // 
            // lbSubTitulo
            // 
            this.lbSubTitulo.AutoSize = true;
            this.lbSubTitulo.BackColor = Color.Transparent;
            this.lbSubTitulo.Font = new Font("Arial", 8F, FontStyle.Regular);
            this.lbSubTitulo.ForeColor = Color.White;
            this.lbSubTitulo.Location = new Point(14, 34);
            this.lbSubTitulo.Name = "lbSubTitulo";
            // 
            // botones de la banda
            // 
            this.btMinimizar.Name = "btMinimizar";
            this.btMinimizar.Texto = "_";
            this.btMinimizar.Click += new EventHandler(this.btMinimizar_Click);
            this.btRestaurar.Name = "btRestaurar";
            this.btRestaurar.Texto = "[ ]";
            this.btRestaurar.Click += new EventHandler(this.btRestaurar_Click);
            this.btCerrar.Name = "btCerrar";
            this.btCerrar.Texto = "X";
            this.btCerrar.Click += new EventHandler(this.btCerrar_Click);
            // The labels cover part of the band, so they share its drag handlers, and pressing on
            // the title text also drags the window.
            foreach (Control c in new Control[] { this.pnBanda, this.lbTitulo, this.lbSubTitulo })
            {
                c.MouseDown += new MouseEventHandler(this.Banda_MouseDown);
                c.MouseMove += new MouseEventHandler(this.Banda_MouseMove);
                c.MouseUp += new MouseEventHandler(this.Banda_MouseUp);
            }
            // 
            // frmBase
            // 
            this.BackColor = Color.FromArgb(89, 89, 89);
            this.ClientSize = new Size(300, 300);
            this.FormBorderStyle = FormBorderStyle.None;
            // pnApp is added before pnBanda, so the band docks first at the top and the Fill panel
            // takes only the space below it.
            this.Controls.Add(this.pnApp);
            this.Controls.Add(this.pnBanda);
            this.Name = "frmBase";
            this.pnBanda.ResumeLayout(false);
            this.pnBanda.PerformLayout();
            this.ResumeLayout(false);
            // Called after ResumeLayout so that the buttons are placed using the band's width once
            // docking has been applied.
            ColocarBotones();
        }
        #endregion

        #region Propiedades
        public string Titulo
        {
            get { return this.lbTitulo.Text; }
            set { this.lbTitulo.Text = value; }
        }

        public string SubTitulo
        {
            get { return this.lbSubTitulo.Text; }
            set { this.lbSubTitulo.Text = value; }
        }

        public bool BotonMinimizar
        {
            get { return this._BotonMinimizar; }
            // Changing a flag moves the others at once; with BotonRestaurar false, minimizar takes
            // the place restaurar would have had.
            set { this._BotonMinimizar = value; ColocarBotones(); }
        }

        public bool BotonRestaurar
        {
            get { return this._BotonRestaurar; }
            set { this._BotonRestaurar = value; ColocarBotones(); }
        }

        public bool BotonCerrar
        {
            get { return this._BotonCerrar; }
            set { this._BotonCerrar = value; ColocarBotones(); }
        }
        #endregion

        #region Métodos
        /// <summary>
        /// Alinea a la derecha de la banda, de derecha a izquierda, cerrar, restaurar y minimizar,
        /// mostrando solo los que estén activos.
        /// </summary>
        private void ColocarBotones()
        {
            // Starts 8 px in from the right edge and steps left by each visible button's width
            // plus 4. With a 300 px band and 20 px buttons, cerrar is placed at 268, restaurar at
            // 244 and minimizar at 220.
            int x = this.pnBanda.Width - 8;
            CBotonPequeño[] botones = new CBotonPequeño[] { this.btCerrar, this.btRestaurar, this.btMinimizar };
            bool[] visibles = new bool[] { this._BotonCerrar, this._BotonRestaurar, this._BotonMinimizar };
            for (int i = 0; i < botones.Length; i++)
            {
                botones[i].Visible = visibles[i];
                if (visibles[i])
                {
                    x -= botones[i].Width + 4;
                    // The y of 17 is fixed and does not depend on the band's height.
                    botones[i].Location = new Point(x, 17);
                }
            }
        }

        private void pnBanda_Layout(object sender, LayoutEventArgs e)
        {
            ColocarBotones();
        }

        private void btMinimizar_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }

        /// <summary>
        /// Maximiza la ventana ocupando el área de trabajo de su pantalla, o la devuelve al tamaño
        /// que tenía; una ventana que abrió maximizada vuelve a tres cuartos de la pantalla.
        /// </summary>
        private void btRestaurar_Click(object sender, EventArgs e)
        {
            Rectangle pantalla = Screen.FromControl(this).WorkingArea;
            // Filling the screen sets Bounds and not WindowState, so the equality test is what
            // recognises the window as filled on the second click.
            if (this.WindowState == FormWindowState.Maximized || this.Bounds == pantalla)
            {
                this.WindowState = FormWindowState.Normal;
                // With no saved bounds, the window gets three quarters of the work area, centred.
                // For a 1920x1040 area at 0,0 that gives 240,130 with a size of 1440x780.
                this.Bounds = this._LimitesNormales ?? new Rectangle(pantalla.X + pantalla.Width / 8, pantalla.Y + pantalla.Height / 8, pantalla.Width * 3 / 4, pantalla.Height * 3 / 4);
            }
            else
            {
                // The previous bounds are saved before the window fills the screen, and they stay
                // stored, so every later restore returns to the most recent ones.
                this._LimitesNormales = this.Bounds;
                this.Bounds = pantalla;
            }
        }

        private void btCerrar_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void Banda_MouseDown(object sender, MouseEventArgs e)
        {
            // Only the left button starts a drag. A window filled by the restore button is still
            // in the Normal state, so it can be dragged too.
            if (e.Button == MouseButtons.Left && this.WindowState == FormWindowState.Normal)
            {
                // Cursor.Position is in screen coordinates, so the same point works whichever of
                // the three controls raised the event.
                this._PuntoArrastre = Cursor.Position;
            }
        }

        private void Banda_MouseMove(object sender, MouseEventArgs e)
        {
            if (this._PuntoArrastre.HasValue)
            {
                Point actual = Cursor.Position;
                // Moves the window by the cursor's change: a start at 100,100 and a move to 110,95
                // add 10 to Left and take 5 from Top.
                this.Location = new Point(this.Left + actual.X - this._PuntoArrastre.Value.X, this.Top + actual.Y - this._PuntoArrastre.Value.Y);
                // The stored point moves on each step, so the next move applies only the new
                // change and does not add up the earlier ones.
                this._PuntoArrastre = actual;
            }
        }

        private void Banda_MouseUp(object sender, MouseEventArgs e)
        {
            // Any released button ends the drag.
            this._PuntoArrastre = null;
        }
        #endregion
    }
}
