/*
 * A fixed-size progress dialog on frmBase with a status line and a progress bar, and with its
 * close, minimize and restore buttons turned off. The caller sets the status and title through the
 * constructor and can change the status later through Estado. The form centres itself on the
 * primary screen when it loads.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using pelsaTra;
using NorraRix;

namespace DMEraser.Controls.Forms
{
    public class FormProgreso : frmBase
    {
        private IContainer components = null;
        private Label lbEstado;
        private CProgressBar progressBar1;

        public FormProgreso(string estado, string labelProgreso)
        {
            InitializeComponent();
            // An empty or null title falls back to "Procesando", and a null status becomes an
            // empty label.
            this.Titulo = string.IsNullOrEmpty(labelProgreso) ? "Procesando" : labelProgreso;
            estado = estado == null ? string.Empty : estado;
            this.Estado = estado;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        private void InitializeComponent()
        {
            this.lbEstado = new System.Windows.Forms.Label();
            this.progressBar1 = new NorraRix.CProgressBar();
            this.pnApp.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnApp
            // 
            this.pnApp.Controls.Add(this.lbEstado);
            this.pnApp.Size = new System.Drawing.Size(459, 34);
            //
            // lbEstado
            //
            this.lbEstado.BackColor = System.Drawing.Color.Transparent;
            this.lbEstado.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbEstado.ForeColor = System.Drawing.Color.White;
            this.lbEstado.Location = new System.Drawing.Point(12, 5);
            this.lbEstado.Name = "lbEstado";
            this.lbEstado.Size = new System.Drawing.Size(435, 20);
            this.lbEstado.TabIndex = 0;
            this.lbEstado.Text = "lbEstado";
            this.lbEstado.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(215, 17);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(232, 21);
            this.progressBar1.TabIndex = 3;
            this.progressBar1.ValorActual = 100;
            this.progressBar1.ValorMaximo = 100;
            this.progressBar1.ValorMinimo = 0;
            // 
            // frmProgreso
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BotonCerrar = false;
            this.BotonMinimizar = false;
            this.BotonRestaurar = false;
            this.ClientSize = new System.Drawing.Size(459, 91);
            this.Controls.Add(this.progressBar1);
            this.Name = "frmProgreso";
            this.SubTitulo = string.Empty;
            this.Text = "frmProgreso";
            this.Titulo = "Procesando";
            this.Load += new System.EventHandler(this.frmProgreso_Load);
            this.Controls.SetChildIndex(this.progressBar1, 0);
            this.Controls.SetChildIndex(this.pnApp, 0);
            this.pnApp.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        public string Estado
        {
            set
            {
                this.lbEstado.Text = value;
            }
        }

        private void frmProgreso_Load(object sender, EventArgs e)
        {
            Rectangle cbPantalla = System.Windows.Forms.Screen.PrimaryScreen.Bounds;
            // Centres on the full primary screen bounds, not the working area. A 1920-wide screen
            // and a 459-wide form give x = 730.
            Location = new Point((cbPantalla.Width - this.Width) / 2, (cbPantalla.Height - this.Height) / 2);
        }
    }
}
