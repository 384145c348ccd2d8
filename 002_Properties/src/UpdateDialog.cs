/*
 * Offers an update in a dialog built on frmBase, with every control placed inside the inherited
 * pnApp panel. The constructor builds the controls before it fills in the translated texts, so
 * InitializeComponent has to run before any label is touched. Aceptar and Cancelar each set only
 * DialogResult, and the caller reads it to learn the choice, while the band keeps just its close
 * button.
 */
using System;
using System.Windows.Forms;
using pelsaTra;

/// <summary>
/// Diálogo que ofrece una versión nueva: las dos versiones, las notas, Aceptar y Cancelar.
/// </summary>
public sealed class UpdateDialog : frmBase
{
    #region Controles
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Label lblVersionActual;
    private System.Windows.Forms.Label lblVersionServidor;
    private System.Windows.Forms.Label lblNotas;
    private System.Windows.Forms.TextBox txtNotas;
    private CBoton btnAceptar;
    private CBoton btnCancelar;
    #endregion

    #region Constructores
    /// <summary>
    /// Each version text goes through string.Format, so its resource string needs a {0} slot for
    /// the version to appear.
    /// </summary>
    public UpdateDialog(string versionActual, string versionServidor, string notas)
    {
        InitializeComponent();
        this.Titulo = Localizer.Resources.GetString("UPDATE_TITULO");
        this.lblVersionActual.Text = string.Format(Localizer.Resources.GetString("UPDATE_VERSION_ACTUAL"), versionActual);
        this.lblVersionServidor.Text = string.Format(Localizer.Resources.GetString("UPDATE_VERSION_SERVIDOR"), versionServidor);
        this.lblNotas.Text = Localizer.Resources.GetString("UPDATE_NOTAS");
        this.txtNotas.Text = notas;
        this.btnAceptar.Texto = Localizer.Resources.GetString("MAIN_ACEPTAR");
        this.btnCancelar.Texto = Localizer.Resources.GetString("MAIN_CANCELAR");
    }
    #endregion

    #region Miembros de IDisposable
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
    #endregion

    #region Código generado por el Diseñador de Windows Forms
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.lblVersionActual = new System.Windows.Forms.Label();
        this.lblVersionServidor = new System.Windows.Forms.Label();
        this.lblNotas = new System.Windows.Forms.Label();
        this.txtNotas = new System.Windows.Forms.TextBox();
        this.btnAceptar = new CBoton();
        this.btnCancelar = new CBoton();
        this.pnApp.SuspendLayout();
        this.SuspendLayout();
        // 
        // pnApp
        // 
        this.pnApp.Controls.Add(this.lblVersionActual);
        this.pnApp.Controls.Add(this.lblVersionServidor);
        this.pnApp.Controls.Add(this.lblNotas);
        this.pnApp.Controls.Add(this.txtNotas);
        this.pnApp.Controls.Add(this.btnAceptar);
        this.pnApp.Controls.Add(this.btnCancelar);
        this.pnApp.Size = new System.Drawing.Size(420, 283);
        // 
        // lblVersionActual
        // 
        this.lblVersionActual.AutoSize = true;
        this.lblVersionActual.BackColor = System.Drawing.Color.Transparent;
        this.lblVersionActual.ForeColor = System.Drawing.Color.White;
        this.lblVersionActual.Location = new System.Drawing.Point(16, 14);
        this.lblVersionActual.Name = "lblVersionActual";
        // 
        // lblVersionServidor
        // 
        this.lblVersionServidor.AutoSize = true;
        this.lblVersionServidor.BackColor = System.Drawing.Color.Transparent;
        this.lblVersionServidor.ForeColor = System.Drawing.Color.White;
        this.lblVersionServidor.Location = new System.Drawing.Point(16, 36);
        this.lblVersionServidor.Name = "lblVersionServidor";
        // 
        // lblNotas
        // 
        this.lblNotas.AutoSize = true;
        this.lblNotas.BackColor = System.Drawing.Color.Transparent;
        this.lblNotas.ForeColor = System.Drawing.Color.White;
        this.lblNotas.Location = new System.Drawing.Point(16, 62);
        this.lblNotas.Name = "lblNotas";
        // 
        // txtNotas
        // 
        this.txtNotas.Location = new System.Drawing.Point(16, 82);
        this.txtNotas.Multiline = true;
        this.txtNotas.Name = "txtNotas";
        this.txtNotas.ReadOnly = true;
        this.txtNotas.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
        this.txtNotas.Size = new System.Drawing.Size(388, 140);
        // 
        // btnAceptar
        // 
        this.btnAceptar.Location = new System.Drawing.Point(136, 238);
        this.btnAceptar.Name = "btnAceptar";
        this.btnAceptar.Size = new System.Drawing.Size(130, 28);
        this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
        // 
        // btnCancelar
        // 
        this.btnCancelar.Location = new System.Drawing.Point(274, 238);
        this.btnCancelar.Name = "btnCancelar";
        this.btnCancelar.Size = new System.Drawing.Size(130, 28);
        this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
        // 
        // UpdateDialog
        // 
        this.BotonMinimizar = false;
        this.BotonRestaurar = false;
        this.ClientSize = new System.Drawing.Size(420, 340);
        this.Name = "UpdateDialog";
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.SubTitulo = string.Empty;
        this.Controls.SetChildIndex(this.pnApp, 0);
        this.pnApp.ResumeLayout(false);
        this.pnApp.PerformLayout();
        this.ResumeLayout(false);
    }
    #endregion

    #region Eventos
    /// <summary>
    /// Setting DialogResult on a form shown with ShowDialog closes it and makes ShowDialog return
    /// that value.
    /// </summary>
    private void btnAceptar_Click(object sender, EventArgs e)
    {
        this.DialogResult = DialogResult.OK;
    }

    private void btnCancelar_Click(object sender, EventArgs e)
    {
        this.DialogResult = DialogResult.Cancel;
    }
    #endregion
}
