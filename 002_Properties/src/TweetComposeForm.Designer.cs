using System;
using System.Windows.Forms;
using pelsaTra;
using Twitterizer;

public sealed partial class TweetComposeForm
{
    #region Código generado por el Diseñador de Windows Forms
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.txtMensaje = new System.Windows.Forms.TextBox();
        this.lblMensaje = new System.Windows.Forms.Label();
        this.lblError = new System.Windows.Forms.Label();
        this.txtMensajeError = new System.Windows.Forms.TextBox();
        this.btnEnviar = new CBoton();
        this.pnApp.SuspendLayout();
        this.SuspendLayout();
        // 
        // pnApp
        // 
        this.pnApp.Controls.Add(this.lblMensaje);
        this.pnApp.Controls.Add(this.txtMensaje);
        this.pnApp.Controls.Add(this.lblError);
        this.pnApp.Controls.Add(this.txtMensajeError);
        this.pnApp.Controls.Add(this.btnEnviar);
        this.pnApp.Size = new System.Drawing.Size(440, 243);
        // 
        // lblMensaje
        // 
        this.lblMensaje.AutoSize = true;
        this.lblMensaje.BackColor = System.Drawing.Color.Transparent;
        this.lblMensaje.ForeColor = System.Drawing.Color.White;
        this.lblMensaje.Location = new System.Drawing.Point(16, 12);
        this.lblMensaje.Name = "lblMensaje";
        // 
        // txtMensaje
        // 
        this.txtMensaje.Location = new System.Drawing.Point(16, 32);
        this.txtMensaje.MaxLength = 140;
        this.txtMensaje.Multiline = true;
        this.txtMensaje.Name = "txtMensaje";
        this.txtMensaje.Size = new System.Drawing.Size(408, 90);
        this.txtMensaje.TabIndex = 0;
        this.txtMensaje.TextChanged += new System.EventHandler(this.txtMensaje_TextChanged);
        // 
        // lblError
        // 
        this.lblError.AutoSize = true;
        this.lblError.BackColor = System.Drawing.Color.Transparent;
        this.lblError.ForeColor = System.Drawing.Color.White;
        this.lblError.Location = new System.Drawing.Point(16, 132);
        this.lblError.Name = "lblError";
        // 
        // txtMensajeError
        // 
        this.txtMensajeError.ForeColor = System.Drawing.Color.Red;
        this.txtMensajeError.Location = new System.Drawing.Point(16, 152);
        this.txtMensajeError.Multiline = true;
        this.txtMensajeError.Name = "txtMensajeError";
        this.txtMensajeError.ReadOnly = true;
        this.txtMensajeError.Size = new System.Drawing.Size(408, 40);
        this.txtMensajeError.TabStop = false;
        // 
        // btnEnviar
        // 
        this.btnEnviar.Location = new System.Drawing.Point(294, 202);
        this.btnEnviar.Name = "btnEnviar";
        this.btnEnviar.Size = new System.Drawing.Size(130, 28);
        this.btnEnviar.TabIndex = 1;
        this.btnEnviar.Click += new System.EventHandler(this.btnEnviar_Click);
        // 
        // TweetComposeForm
        // 
        this.BotonMinimizar = false;
        this.BotonRestaurar = false;
        this.ClientSize = new System.Drawing.Size(440, 300);
        this.Name = "TweetComposeForm";
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.SubTitulo = string.Empty;
        this.Controls.SetChildIndex(this.pnApp, 0);
        this.pnApp.ResumeLayout(false);
        this.pnApp.PerformLayout();
        this.ResumeLayout(false);
    }
    #endregion

    #region Métodos
    /// <summary>
    /// Textos de la ventana.
    /// </summary>
    private void Translate()
    {
        this.Titulo = Localizer.Resources.GetString("COMPOSE_TITULO");
        this.lblMensaje.Text = Localizer.Resources.GetString("COMPOSE_MENSAJE");
        this.lblError.Text = Localizer.Resources.GetString("COMPOSE_ERROR");
        this.btnEnviar.Texto = Localizer.Resources.GetString("COMPOSE_ENVIAR");
    }

    /// <summary>
    /// Deja la ventana lista: el foco en el mensaje y enviar activo solo con texto.
    /// </summary>
    private void Ready()
    {
        this.ActiveControl = this.txtMensaje;
        this.btnEnviar.Enabled = this.txtMensaje.Text.Trim().Length > 0;
    }

    private void txtMensaje_TextChanged(object sender, EventArgs e)
    {
        this.btnEnviar.Enabled = this.txtMensaje.Text.Trim().Length > 0;
    }

    /// <summary>
    /// Publica el texto con los tokens de la cuenta; si el servicio lo rechaza, su texto de error
    /// se muestra y la ventana sigue abierta.
    /// </summary>
    private void btnEnviar_Click(object sender, EventArgs e)
    {
        TwitterResponse<TwitterUser> respuesta = TwitterStatus.Post(this._TokenUsuario, this.txtMensaje.Text.Trim());
        if (respuesta.Result == RequestResult.Success)
        {
            this.DialogResult = DialogResult.OK;
        }
        else
        {
            this.txtMensajeError.Text = FormatHelper.GetErrorMessage(respuesta.Result);
        }
    }
    #endregion
}
