/*
 * Declares a frmBase form with a message box, an error box and a send button, which stores the
 * given OAuth tokens and shows the given error text.
 */
using System;
using pelsaTra;
using Twitterizer;

public sealed partial class TweetComposeForm : frmBase
{

    #region Campos
    private OAuthTokens _TokenUsuario;
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.TextBox txtMensaje;
    private System.Windows.Forms.Label lblMensaje;
    private System.Windows.Forms.Label lblError;
    private System.Windows.Forms.TextBox txtMensajeError;
    private CBoton btnEnviar;
    private string nsreply_userscreenname = String.Empty;
    private string nsreply_cmopost = String.Empty;
    #endregion

    #region Constructores
    public TweetComposeForm(TwitterUser usuario, OAuthTokens tokens, string mensajeError)
    {
        InitializeComponent();
        Translate();
        Ready();

        // Assigned after Translate and Ready, so neither of those calls sees the tokens or the
        // error text. The usuario argument is not stored here.
        this._TokenUsuario = tokens;
        
        txtMensajeError.Text = mensajeError;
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

}
