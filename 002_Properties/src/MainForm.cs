/*
 * Sets up the main window of a direct-message manager built on frmBase. It declares the panels,
 * buttons, filters, scroll bars and list views, and it holds the user's accounts, tokens, and
 * received and sent message lists. Construction reports progress to the splash screen, lays the
 * window out hidden and maximized, allocates the message lists, resets state and opens the
 * messages section. It then wires the senders list and the scroll bars and assigns header
 * painters. The StorageBootstrap field is initialized before any constructor body runs, so the
 * data folder exists first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using pelsaTra;
using System.Windows.Forms;
using Twitterizer;
using DMEraser;
using MiMenu;

/// <summary>
/// Clase que define la ventana principal de DMManager.
/// </summary>
public sealed partial class MainForm : frmBase
{

    #region Controles
    /// <summary>
    /// Holds designer components and is released in Dispose only when disposing is true.
    /// </summary>
    private System.ComponentModel.IContainer components;
    private CPanelTextura pnlSuperior;
    private CPanelTextura pnlInferior;
    private CPanelTextura pnlCentral;
    private CPanelColoraplicacion pnlUsuario;
    private CBotonMediano btnBorrarSeleccionados;
    private CBotonMediano btnBorrarTodos;
    private CBotonMediano btnFiltrar;
    private CBotonMediano btnActualizar;
    private CBotonPequeño btnCerrarSesion;
    /// <summary>
    /// Senders list, whose item selection is the one event this constructor subscribes to.
    /// </summary>
    private CListView lb_Emisores;
    private CPanelColoraplicacion pnlFiltroFechas;
    private System.Windows.Forms.Label lblFiltroTitulo;
    private System.Windows.Forms.Label lblDesde;
    private System.Windows.Forms.Label lblHasta;
    private System.Windows.Forms.DateTimePicker dtpDesde;
    private System.Windows.Forms.DateTimePicker dtpHasta;
    private CPanelColoraplicacion pnlFiltroEmisor;
    private System.Windows.Forms.Label lblFiltroEmisor;
    private CPanelColoraplicacion pnlFiltroTexto;
    private System.Windows.Forms.Label lblFiltroTexto;
    private System.Windows.Forms.Label lblEmisor;
    private System.Windows.Forms.Label lblReceptor;
    private System.Windows.Forms.TextBox txtEmisor;
    private System.Windows.Forms.TextBox txtReceptor;
    private CPanelColoraplicacion pnlBusqueda;
    private System.Windows.Forms.Label lblBuscar;
    private System.Windows.Forms.Label lblContiene;
    private System.Windows.Forms.TextBox txtBuscar;
    private System.Windows.Forms.TextBox txtContiene;
    private CBoton btnBuscar;
    private CScrollBar sb_MensajesEnviados;
    private CScrollBar sb_Emisores;
    private CScrollBar sb_Contactos;
    private CBotonMediano btnContactos;
    private CBotonPestaña tabMensajes;
    private CBotonPestaña tabContactos;
    private CPanelPestañas pnlPestañas;
    private CPanelTextura pnlMensajesRecibidos;
    private CPanelTextura pnlMensajesEnviados;
    private CListView lb_MensajesRecibidos;
    private CListView lb_MensajesEnviados;
    private CListView lb_Contactos;
    private System.Windows.Forms.Label lblMensajesRecibidos;
    private System.Windows.Forms.Label lblMensajesEnviados;
    private System.Windows.Forms.Label lblContactos;
    private CPanelTextura pnlPregunta;
    private System.Windows.Forms.PictureBox pboxUsuario;
    private System.Windows.Forms.PictureBox pboxLogo;
    private System.Windows.Forms.PictureBox pboxQuestionImage;
    private CPanelTextura pnlAcciones;
    private CBoton btnAceptar;
    private CBoton btnCancelar;
    /// <summary>
    /// One of four scroll bars, each paired with a list view in the constructor.
    /// </summary>
    private CScrollBar sb_MensajesRecibidos;
    private System.Windows.Forms.PictureBox pboxCargando;
    private CBotonPequeño btnOpciones;
    private System.Windows.Forms.ContextMenuStrip cmsOpciones;
    private System.Windows.Forms.ToolStripMenuItem tsmiAcercaDe;
    private System.Windows.Forms.ToolStripSeparator tsSeparador;
    private System.Windows.Forms.ToolStripMenuItem tsmiSalir;
    #endregion

    #region Miembros
    /// <summary>
    /// C# runs field initializers before the base constructor, so the app data folder is created
    /// before frmBase or InitializeComponent run.
    /// </summary>
    private StorageBootstrap BootStrap = new StorageBootstrap();
    /// <summary>
    /// Propiedad que contiene los datos del usuario actual en el sistema.
    /// </summary>
    private List<TwitterUser> _TwitterUsuario;
    /// <summary>
    /// Propiedad que contiene los datos de los tokens del usuario actual del sistema.
    /// </summary>
    private List<OAuthTokens> _TwitterUsuario_OAuthTokens;
    /// <summary>
    /// Propiedad que contiene la colección de mensajes recibidos por el usuario actual en el sistema.
    /// </summary>
    private List<TwitterDirectMessage> _TwitterUsuario_TotalRecibidos;
    /// <summary>
    /// Propiedad que contiene la colección de mensajes enviados por el usuario actual en el sistema.
    /// </summary>
    private List<TwitterDirectMessage> _TwitterUsuario_TotalEnviados;
    /// <summary>
    /// Cuando se seleccione un item en la colección de la ListaMensaje en esta propiedad se
    /// guarda los mensajes recibidos buscados por el filtro.
    /// </summary>
    private List<TwitterDirectMessage> _TwitterMensajes_MensajesRecibidos;
    private Dictionary<string, int> _RecibidosPorEmisor;
    private Seccion _SeccionActual;
    private string _IdUsuarioNoTieneImagen = string.Empty;
    /// <summary>
    /// These text fields, down to _TextoErrorConexion, have no initializer and start null; the
    /// constructor assigns none of them.
    /// </summary>
    private string _ErrorResponseMensajesAuth;
    private string _ErrorResponseContactosAuth;
    private string _TwitterUsuarioDatosText;
    private string _TwitterUsuarioDatosText_mostrarContactosInfo;
    private string _TwitterUsuario_MensajePreguntandoBorrado;
    private string _TwitterUsuario_TextPreguntaEliminarTodoslosMensajes;
    private string _FiltrarMensajes_AllMessage;
    private string _FiltrarMensajes_Emisores;
    private string _FiltrarMensajes_Receptores;
    private string _FiltrarMensajes_ErrorGenerico;
    private string _Error_Auth_NoPuedeAnadirse;
    private string _FiltrarMensajes_SinResultados;
    private string _TextoCargandoMensajes;
    private string _TextoCargandoContactos;
    private string _TextoBorrandoMensajes;
    private string _TextoMensajesBorrados;
    private string _TextoErrorConexion;
    #endregion

    #region Constructores
    public MainForm()
    {
        InitializeComponent();
        // Both progress calls in this constructor pass 0d, and only their text differs.
        SplashScreen.Instance.SetProgress("Cargando interfaz", 0d);

        AppearanceLayout();
        // The form stays hidden while the rest of the constructor runs, and it is set to maximized
        // so that it fills the screen whenever it is shown.
        this.Visible = false;
        this.WindowState = FormWindowState.Maximized;

        // Allocated before Reset and MostrarSeccion run, so those lists are non-null, though
        // empty, by the time those calls happen.
        _TwitterUsuario_TotalRecibidos = new List<TwitterDirectMessage>();
        _TwitterUsuario_TotalEnviados = new List<TwitterDirectMessage>();
        _TwitterMensajes_MensajesRecibidos = new List<TwitterDirectMessage>();

        dtpHasta.Text = string.Empty;
        dtpDesde.Text = string.Empty;
        SplashScreen.Instance.SetProgress("Cargando datos", 0d);

        Reset();
        MostrarSeccion(Seccion.Mensajes);

        // Row selection in the senders list drives which manager buttons are enabled.
        lb_Emisores.OnItemSeleccionado += new CListView.DelegateItemSeleccionado(logicaBotonesGestor);
        //Scrolls
        sb_Emisores.Destino = lb_Emisores; lb_Emisores.Destino = sb_Emisores;
        // Each scroll bar and its list point at each other through Destino, a two-way link made
        // for all four pairs; any new list needs the same pairing.
        sb_MensajesRecibidos.Destino = lb_MensajesRecibidos; lb_MensajesRecibidos.Destino = sb_MensajesRecibidos;
        sb_MensajesEnviados.Destino = lb_MensajesEnviados; lb_MensajesEnviados.Destino = sb_MensajesEnviados;
        sb_Contactos.Destino = lb_Contactos; lb_Contactos.Destino = sb_Contactos;

        //Obdeciendo al principio de separación de preocupaciones establecemos el controla de la lista que Renderiza.
        ColumnHeaderPainter definicionLayoutLista = new ColumnHeaderPainter();

        // A single ColumnHeaderPainter instance is shared by the sent and received lists, while
        // the contacts list gets its own ListViewHeader.
        lb_MensajesEnviados.CabeceraItems = definicionLayoutLista;
        lb_MensajesRecibidos.CabeceraItems = definicionLayoutLista;

        ListViewHeader definicionLayoutCabecera = new ListViewHeader();
        lb_Contactos.CabeceraItems = definicionLayoutCabecera;

        // Called with true as the last step, after the contacts list has its header.
        AñadirEliminarContacto(true);
    }
    #endregion

    #region Miembros de IDisposable
    protected override void Dispose(bool disposing)
    {
        // components may still be null here, which the check allows, and the base form is disposed
        // in every case.
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
    #endregion
    
}
