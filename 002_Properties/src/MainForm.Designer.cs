using System.Drawing;
using System.Windows.Forms;
using pelsaTra;
using DMEraser;

public sealed partial class MainForm
{
    #region Controles de la cabecera y de la pregunta
    private System.Windows.Forms.Label lblUsuario;
    private System.Windows.Forms.Label lblAviso;
    private System.Windows.Forms.Label lblPregunta;
    #endregion

    #region Código generado por el Diseñador de Windows Forms
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.pnlSuperior = new CPanelTextura();
        this.pnlUsuario = new CPanelColoraplicacion();
        this.pboxUsuario = new System.Windows.Forms.PictureBox();
        this.lblUsuario = new System.Windows.Forms.Label();
        this.lblAviso = new System.Windows.Forms.Label();
        this.pboxLogo = new System.Windows.Forms.PictureBox();
        this.btnOpciones = new CBotonPequeño();
        this.btnCerrarSesion = new CBotonPequeño();
        this.cmsOpciones = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.tsmiAcercaDe = new System.Windows.Forms.ToolStripMenuItem();
        this.tsSeparador = new System.Windows.Forms.ToolStripSeparator();
        this.tsmiSalir = new System.Windows.Forms.ToolStripMenuItem();
        this.pnlPestañas = new CPanelPestañas();
        this.tabMensajes = new CBotonPestaña();
        this.tabContactos = new CBotonPestaña();
        this.pnlInferior = new CPanelTextura();
        this.btnBorrarSeleccionados = new CBotonMediano();
        this.btnBorrarTodos = new CBotonMediano();
        this.btnFiltrar = new CBotonMediano();
        this.btnActualizar = new CBotonMediano();
        this.btnContactos = new CBotonMediano();
        this.pnlCentral = new CPanelTextura();
        this.lb_Emisores = new CListView();
        this.sb_Emisores = new CScrollBar();
        this.pnlMensajesRecibidos = new CPanelTextura();
        this.lblMensajesRecibidos = new System.Windows.Forms.Label();
        this.lb_MensajesRecibidos = new CListView();
        this.sb_MensajesRecibidos = new CScrollBar();
        this.pnlMensajesEnviados = new CPanelTextura();
        this.lblMensajesEnviados = new System.Windows.Forms.Label();
        this.lb_MensajesEnviados = new CListView();
        this.sb_MensajesEnviados = new CScrollBar();
        this.lblContactos = new System.Windows.Forms.Label();
        this.lb_Contactos = new CListView();
        this.sb_Contactos = new CScrollBar();
        this.pnlFiltroFechas = new CPanelColoraplicacion();
        this.lblFiltroTitulo = new System.Windows.Forms.Label();
        this.lblDesde = new System.Windows.Forms.Label();
        this.dtpDesde = new System.Windows.Forms.DateTimePicker();
        this.lblHasta = new System.Windows.Forms.Label();
        this.dtpHasta = new System.Windows.Forms.DateTimePicker();
        this.pnlFiltroEmisor = new CPanelColoraplicacion();
        this.lblFiltroEmisor = new System.Windows.Forms.Label();
        this.lblEmisor = new System.Windows.Forms.Label();
        this.txtEmisor = new System.Windows.Forms.TextBox();
        this.lblReceptor = new System.Windows.Forms.Label();
        this.txtReceptor = new System.Windows.Forms.TextBox();
        this.pnlFiltroTexto = new CPanelColoraplicacion();
        this.lblFiltroTexto = new System.Windows.Forms.Label();
        this.lblBuscar = new System.Windows.Forms.Label();
        this.txtBuscar = new System.Windows.Forms.TextBox();
        this.lblContiene = new System.Windows.Forms.Label();
        this.txtContiene = new System.Windows.Forms.TextBox();
        this.pnlBusqueda = new CPanelColoraplicacion();
        this.btnBuscar = new CBoton();
        this.pnlPregunta = new CPanelTextura();
        this.pboxQuestionImage = new System.Windows.Forms.PictureBox();
        this.lblPregunta = new System.Windows.Forms.Label();
        this.pnlAcciones = new CPanelTextura();
        this.btnAceptar = new CBoton();
        this.btnCancelar = new CBoton();
        this.pboxCargando = new System.Windows.Forms.PictureBox();
        this.pnApp.SuspendLayout();
        this.pnlSuperior.SuspendLayout();
        this.pnlUsuario.SuspendLayout();
        this.pnlPestañas.SuspendLayout();
        this.pnlInferior.SuspendLayout();
        this.pnlCentral.SuspendLayout();
        this.pnlMensajesRecibidos.SuspendLayout();
        this.pnlMensajesEnviados.SuspendLayout();
        this.pnlFiltroFechas.SuspendLayout();
        this.pnlFiltroEmisor.SuspendLayout();
        this.pnlFiltroTexto.SuspendLayout();
        this.pnlBusqueda.SuspendLayout();
        this.pnlPregunta.SuspendLayout();
        this.pnlAcciones.SuspendLayout();
        this.cmsOpciones.SuspendLayout();
        this.SuspendLayout();
        // 
        // pnApp
        // 
        this.pnApp.Controls.Add(this.pnlCentral);
        this.pnApp.Controls.Add(this.pnlPestañas);
        this.pnApp.Controls.Add(this.pnlSuperior);
        this.pnApp.Controls.Add(this.pnlInferior);
        this.pnApp.Padding = new System.Windows.Forms.Padding(3);
        this.pnApp.Size = new System.Drawing.Size(1024, 643);
        // 
        // pnlSuperior
        // 
        this.pnlSuperior.Controls.Add(this.pnlUsuario);
        this.pnlSuperior.Controls.Add(this.lblAviso);
        this.pnlSuperior.Controls.Add(this.pboxLogo);
        this.pnlSuperior.Controls.Add(this.btnOpciones);
        this.pnlSuperior.Controls.Add(this.btnCerrarSesion);
        this.pnlSuperior.Dock = System.Windows.Forms.DockStyle.Top;
        this.pnlSuperior.Name = "pnlSuperior";
        this.pnlSuperior.Size = new System.Drawing.Size(1018, 64);
        // 
        // pnlUsuario
        // 
        this.pnlUsuario.Controls.Add(this.pboxUsuario);
        this.pnlUsuario.Controls.Add(this.lblUsuario);
        this.pnlUsuario.Location = new System.Drawing.Point(6, 6);
        this.pnlUsuario.Name = "pnlUsuario";
        this.pnlUsuario.Size = new System.Drawing.Size(420, 52);
        // 
        // pboxUsuario
        // 
        this.pboxUsuario.BackColor = System.Drawing.Color.Transparent;
        this.pboxUsuario.Location = new System.Drawing.Point(2, 2);
        this.pboxUsuario.Name = "pboxUsuario";
        this.pboxUsuario.Size = new System.Drawing.Size(48, 48);
        this.pboxUsuario.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
        // 
        // lblUsuario
        // 
        this.lblUsuario.AutoSize = true;
        this.lblUsuario.BackColor = System.Drawing.Color.Transparent;
        this.lblUsuario.Font = new System.Drawing.Font(AppState.Fuente, 11F, System.Drawing.FontStyle.Bold);
        this.lblUsuario.ForeColor = System.Drawing.Color.White;
        this.lblUsuario.Location = new System.Drawing.Point(58, 16);
        this.lblUsuario.Name = "lblUsuario";
        // 
        // lblAviso
        // 
        this.lblAviso.AutoSize = true;
        this.lblAviso.BackColor = System.Drawing.Color.Transparent;
        this.lblAviso.Font = new System.Drawing.Font(AppState.Fuente, 9F, System.Drawing.FontStyle.Bold);
        this.lblAviso.ForeColor = System.Drawing.Color.FromArgb(255, 132, 0);
        this.lblAviso.Location = new System.Drawing.Point(436, 24);
        this.lblAviso.Name = "lblAviso";
        // 
        // pboxLogo
        // 
        this.pboxLogo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        this.pboxLogo.BackColor = System.Drawing.Color.Transparent;
        this.pboxLogo.Location = new System.Drawing.Point(760, 8);
        this.pboxLogo.Name = "pboxLogo";
        this.pboxLogo.Size = new System.Drawing.Size(80, 48);
        // 
        // btnOpciones
        // 
        this.btnOpciones.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        this.btnOpciones.Location = new System.Drawing.Point(850, 21);
        this.btnOpciones.Name = "btnOpciones";
        this.btnOpciones.Click += new System.EventHandler(this.btnOpciones_Click);
        // 
        // btnCerrarSesion
        // 
        this.btnCerrarSesion.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        this.btnCerrarSesion.Location = new System.Drawing.Point(932, 21);
        this.btnCerrarSesion.Name = "btnCerrarSesion";
        this.btnCerrarSesion.Click += new System.EventHandler(this.btnCerrarSesion_Click);
        // 
        // cmsOpciones
        // 
        this.cmsOpciones.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.tsmiAcercaDe, this.tsSeparador, this.tsmiSalir });
        this.cmsOpciones.Name = "cmsOpciones";
        this.tsmiAcercaDe.Name = "tsmiAcercaDe";
        this.tsmiAcercaDe.Click += new System.EventHandler(this.tsmiAcercaDe_Click);
        this.tsSeparador.Name = "tsSeparador";
        this.tsmiSalir.Name = "tsmiSalir";
        this.tsmiSalir.Click += new System.EventHandler(this.tsmiSalir_Click);
        // 
        // pnlPestañas
        // 
        this.pnlPestañas.Controls.Add(this.tabMensajes);
        this.pnlPestañas.Controls.Add(this.tabContactos);
        this.pnlPestañas.Dock = System.Windows.Forms.DockStyle.Top;
        this.pnlPestañas.Name = "pnlPestañas";
        this.pnlPestañas.Size = new System.Drawing.Size(1018, 33);
        // 
        // tabMensajes
        // 
        this.tabMensajes.Location = new System.Drawing.Point(6, 2);
        this.tabMensajes.Name = "tabMensajes";
        this.tabMensajes.Click += new System.EventHandler(this.tabMensajes_Click);
        // 
        // tabContactos
        // 
        this.tabContactos.Location = new System.Drawing.Point(170, 2);
        this.tabContactos.Name = "tabContactos";
        this.tabContactos.Click += new System.EventHandler(this.tabContactos_Click);
        // 
        // pnlInferior
        // 
        this.pnlInferior.Controls.Add(this.btnBorrarSeleccionados);
        this.pnlInferior.Controls.Add(this.btnBorrarTodos);
        this.pnlInferior.Controls.Add(this.btnFiltrar);
        this.pnlInferior.Controls.Add(this.btnActualizar);
        this.pnlInferior.Controls.Add(this.btnContactos);
        this.pnlInferior.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.pnlInferior.Name = "pnlInferior";
        this.pnlInferior.Size = new System.Drawing.Size(1018, 40);
        // 
        // botones inferiores
        // 
        this.btnBorrarSeleccionados.Location = new System.Drawing.Point(10, 9);
        this.btnBorrarSeleccionados.Name = "btnBorrarSeleccionados";
        this.btnBorrarSeleccionados.Click += new System.EventHandler(this.btnBorrarSeleccionados_Click);
        this.btnBorrarTodos.Location = new System.Drawing.Point(150, 9);
        this.btnBorrarTodos.Name = "btnBorrarTodos";
        this.btnBorrarTodos.Click += new System.EventHandler(this.btnBorrarTodos_Click);
        this.btnFiltrar.Location = new System.Drawing.Point(290, 9);
        this.btnFiltrar.Name = "btnFiltrar";
        this.btnFiltrar.Click += new System.EventHandler(this.btnFiltrar_Click);
        this.btnActualizar.Location = new System.Drawing.Point(430, 9);
        this.btnActualizar.Name = "btnActualizar";
        this.btnActualizar.Click += new System.EventHandler(this.btnActualizar_Click);
        this.btnContactos.Location = new System.Drawing.Point(10, 9);
        this.btnContactos.Name = "btnContactos";
        this.btnContactos.Click += new System.EventHandler(this.btnContactos_Click);
        // 
        // pnlCentral
        // 
        this.pnlCentral.Controls.Add(this.pnlPregunta);
        this.pnlCentral.Controls.Add(this.pboxCargando);
        this.pnlCentral.Controls.Add(this.pnlFiltroFechas);
        this.pnlCentral.Controls.Add(this.pnlFiltroEmisor);
        this.pnlCentral.Controls.Add(this.pnlFiltroTexto);
        this.pnlCentral.Controls.Add(this.pnlBusqueda);
        this.pnlCentral.Controls.Add(this.lb_Contactos);
        this.pnlCentral.Controls.Add(this.sb_Contactos);
        this.pnlCentral.Controls.Add(this.lblContactos);
        this.pnlCentral.Controls.Add(this.pnlMensajesEnviados);
        this.pnlCentral.Controls.Add(this.pnlMensajesRecibidos);
        this.pnlCentral.Controls.Add(this.sb_Emisores);
        this.pnlCentral.Controls.Add(this.lb_Emisores);
        this.pnlCentral.Dock = System.Windows.Forms.DockStyle.Fill;
        this.pnlCentral.Name = "pnlCentral";
        this.pnlCentral.Padding = new System.Windows.Forms.Padding(4);
        this.pnlCentral.Resize += new System.EventHandler(this.pnlCentral_Resize);
        // 
        // lb_Emisores
        // 
        this.lb_Emisores.Dock = System.Windows.Forms.DockStyle.Left;
        this.lb_Emisores.Name = "lb_Emisores";
        this.lb_Emisores.TituloFont = new System.Drawing.Font(AppState.Fuente, 12F, System.Drawing.FontStyle.Bold);
        this.lb_Emisores.Width = 300;
        // 
        // sb_Emisores
        // 
        this.sb_Emisores.Dock = System.Windows.Forms.DockStyle.Left;
        this.sb_Emisores.Name = "sb_Emisores";
        // 
        // pnlMensajesRecibidos
        // 
        this.pnlMensajesRecibidos.Controls.Add(this.lb_MensajesRecibidos);
        this.pnlMensajesRecibidos.Controls.Add(this.sb_MensajesRecibidos);
        this.pnlMensajesRecibidos.Controls.Add(this.lblMensajesRecibidos);
        this.pnlMensajesRecibidos.Dock = System.Windows.Forms.DockStyle.Top;
        this.pnlMensajesRecibidos.Name = "pnlMensajesRecibidos";
        this.pnlMensajesRecibidos.Padding = new System.Windows.Forms.Padding(3);
        this.pnlMensajesRecibidos.Size = new System.Drawing.Size(700, 280);
        this.lblMensajesRecibidos.BackColor = System.Drawing.Color.Transparent;
        this.lblMensajesRecibidos.Dock = System.Windows.Forms.DockStyle.Top;
        this.lblMensajesRecibidos.Font = new System.Drawing.Font(AppState.Fuente, 10F, System.Drawing.FontStyle.Bold);
        this.lblMensajesRecibidos.ForeColor = System.Drawing.Color.White;
        this.lblMensajesRecibidos.Name = "lblMensajesRecibidos";
        this.lblMensajesRecibidos.Size = new System.Drawing.Size(700, 22);
        this.lb_MensajesRecibidos.Dock = System.Windows.Forms.DockStyle.Fill;
        this.lb_MensajesRecibidos.Name = "lb_MensajesRecibidos";
        this.lb_MensajesRecibidos.OnItemChecked += new CListView.DelegateItemSeleccionado(this.Mensaje_Checked);
        this.sb_MensajesRecibidos.Dock = System.Windows.Forms.DockStyle.Right;
        this.sb_MensajesRecibidos.Name = "sb_MensajesRecibidos";
        // 
        // pnlMensajesEnviados
        // 
        this.pnlMensajesEnviados.Controls.Add(this.lb_MensajesEnviados);
        this.pnlMensajesEnviados.Controls.Add(this.sb_MensajesEnviados);
        this.pnlMensajesEnviados.Controls.Add(this.lblMensajesEnviados);
        this.pnlMensajesEnviados.Dock = System.Windows.Forms.DockStyle.Fill;
        this.pnlMensajesEnviados.Name = "pnlMensajesEnviados";
        this.pnlMensajesEnviados.Padding = new System.Windows.Forms.Padding(3);
        this.lblMensajesEnviados.BackColor = System.Drawing.Color.Transparent;
        this.lblMensajesEnviados.Dock = System.Windows.Forms.DockStyle.Top;
        this.lblMensajesEnviados.Font = new System.Drawing.Font(AppState.Fuente, 10F, System.Drawing.FontStyle.Bold);
        this.lblMensajesEnviados.ForeColor = System.Drawing.Color.White;
        this.lblMensajesEnviados.Name = "lblMensajesEnviados";
        this.lblMensajesEnviados.Size = new System.Drawing.Size(700, 22);
        this.lb_MensajesEnviados.Dock = System.Windows.Forms.DockStyle.Fill;
        this.lb_MensajesEnviados.Name = "lb_MensajesEnviados";
        this.lb_MensajesEnviados.OnItemChecked += new CListView.DelegateItemSeleccionado(this.Mensaje_Checked);
        this.sb_MensajesEnviados.Dock = System.Windows.Forms.DockStyle.Right;
        this.sb_MensajesEnviados.Name = "sb_MensajesEnviados";
        // 
        // contactos
        // 
        this.lblContactos.BackColor = System.Drawing.Color.Transparent;
        this.lblContactos.Dock = System.Windows.Forms.DockStyle.Top;
        this.lblContactos.Font = new System.Drawing.Font(AppState.Fuente, 10F, System.Drawing.FontStyle.Bold);
        this.lblContactos.ForeColor = System.Drawing.Color.White;
        this.lblContactos.Name = "lblContactos";
        this.lblContactos.Size = new System.Drawing.Size(700, 22);
        this.lb_Contactos.Dock = System.Windows.Forms.DockStyle.Fill;
        this.lb_Contactos.Name = "lb_Contactos";
        this.lb_Contactos.OnItemSeleccionado += new CListView.DelegateItemSeleccionado(this.Contacto_Seleccionado);
        this.sb_Contactos.Dock = System.Windows.Forms.DockStyle.Right;
        this.sb_Contactos.Name = "sb_Contactos";
        // 
        // pnlFiltroFechas
        // 
        this.pnlFiltroFechas.Controls.Add(this.lblFiltroTitulo);
        this.pnlFiltroFechas.Controls.Add(this.lblDesde);
        this.pnlFiltroFechas.Controls.Add(this.dtpDesde);
        this.pnlFiltroFechas.Controls.Add(this.lblHasta);
        this.pnlFiltroFechas.Controls.Add(this.dtpHasta);
        this.pnlFiltroFechas.Location = new System.Drawing.Point(6, 6);
        this.pnlFiltroFechas.Name = "pnlFiltroFechas";
        this.pnlFiltroFechas.Size = new System.Drawing.Size(250, 88);
        this.lblFiltroTitulo.AutoSize = true;
        this.lblFiltroTitulo.BackColor = System.Drawing.Color.Transparent;
        this.lblFiltroTitulo.Font = new System.Drawing.Font(AppState.Fuente, 9F, System.Drawing.FontStyle.Bold);
        this.lblFiltroTitulo.ForeColor = System.Drawing.Color.White;
        this.lblFiltroTitulo.Location = new System.Drawing.Point(6, 5);
        this.lblFiltroTitulo.Name = "lblFiltroTitulo";
        this.lblDesde.AutoSize = true;
        this.lblDesde.BackColor = System.Drawing.Color.Transparent;
        this.lblDesde.ForeColor = System.Drawing.Color.White;
        this.lblDesde.Location = new System.Drawing.Point(6, 32);
        this.lblDesde.Name = "lblDesde";
        this.dtpDesde.Format = System.Windows.Forms.DateTimePickerFormat.Short;
        this.dtpDesde.Location = new System.Drawing.Point(70, 28);
        this.dtpDesde.Name = "dtpDesde";
        this.dtpDesde.ShowCheckBox = true;
        this.dtpDesde.Checked = false;
        this.dtpDesde.Size = new System.Drawing.Size(170, 20);
        this.lblHasta.AutoSize = true;
        this.lblHasta.BackColor = System.Drawing.Color.Transparent;
        this.lblHasta.ForeColor = System.Drawing.Color.White;
        this.lblHasta.Location = new System.Drawing.Point(6, 60);
        this.lblHasta.Name = "lblHasta";
        this.dtpHasta.Format = System.Windows.Forms.DateTimePickerFormat.Short;
        this.dtpHasta.Location = new System.Drawing.Point(70, 56);
        this.dtpHasta.Name = "dtpHasta";
        this.dtpHasta.ShowCheckBox = true;
        this.dtpHasta.Checked = false;
        this.dtpHasta.Size = new System.Drawing.Size(170, 20);
        // 
        // pnlFiltroEmisor
        // 
        this.pnlFiltroEmisor.Controls.Add(this.lblFiltroEmisor);
        this.pnlFiltroEmisor.Controls.Add(this.lblEmisor);
        this.pnlFiltroEmisor.Controls.Add(this.txtEmisor);
        this.pnlFiltroEmisor.Controls.Add(this.lblReceptor);
        this.pnlFiltroEmisor.Controls.Add(this.txtReceptor);
        this.pnlFiltroEmisor.Location = new System.Drawing.Point(262, 6);
        this.pnlFiltroEmisor.Name = "pnlFiltroEmisor";
        this.pnlFiltroEmisor.Size = new System.Drawing.Size(250, 88);
        this.lblFiltroEmisor.AutoSize = true;
        this.lblFiltroEmisor.BackColor = System.Drawing.Color.Transparent;
        this.lblFiltroEmisor.Font = new System.Drawing.Font(AppState.Fuente, 9F, System.Drawing.FontStyle.Bold);
        this.lblFiltroEmisor.ForeColor = System.Drawing.Color.White;
        this.lblFiltroEmisor.Location = new System.Drawing.Point(6, 5);
        this.lblFiltroEmisor.Name = "lblFiltroEmisor";
        this.lblEmisor.AutoSize = true;
        this.lblEmisor.BackColor = System.Drawing.Color.Transparent;
        this.lblEmisor.ForeColor = System.Drawing.Color.White;
        this.lblEmisor.Location = new System.Drawing.Point(6, 32);
        this.lblEmisor.Name = "lblEmisor";
        this.txtEmisor.Location = new System.Drawing.Point(80, 28);
        this.txtEmisor.Name = "txtEmisor";
        this.txtEmisor.Size = new System.Drawing.Size(160, 20);
        this.lblReceptor.AutoSize = true;
        this.lblReceptor.BackColor = System.Drawing.Color.Transparent;
        this.lblReceptor.ForeColor = System.Drawing.Color.White;
        this.lblReceptor.Location = new System.Drawing.Point(6, 60);
        this.lblReceptor.Name = "lblReceptor";
        this.txtReceptor.Location = new System.Drawing.Point(80, 56);
        this.txtReceptor.Name = "txtReceptor";
        this.txtReceptor.Size = new System.Drawing.Size(160, 20);
        // 
        // pnlFiltroTexto
        // 
        this.pnlFiltroTexto.Controls.Add(this.lblFiltroTexto);
        this.pnlFiltroTexto.Controls.Add(this.lblBuscar);
        this.pnlFiltroTexto.Controls.Add(this.txtBuscar);
        this.pnlFiltroTexto.Controls.Add(this.lblContiene);
        this.pnlFiltroTexto.Controls.Add(this.txtContiene);
        this.pnlFiltroTexto.Location = new System.Drawing.Point(518, 6);
        this.pnlFiltroTexto.Name = "pnlFiltroTexto";
        this.pnlFiltroTexto.Size = new System.Drawing.Size(250, 88);
        this.lblFiltroTexto.AutoSize = true;
        this.lblFiltroTexto.BackColor = System.Drawing.Color.Transparent;
        this.lblFiltroTexto.Font = new System.Drawing.Font(AppState.Fuente, 9F, System.Drawing.FontStyle.Bold);
        this.lblFiltroTexto.ForeColor = System.Drawing.Color.White;
        this.lblFiltroTexto.Location = new System.Drawing.Point(6, 5);
        this.lblFiltroTexto.Name = "lblFiltroTexto";
        this.lblBuscar.AutoSize = true;
        this.lblBuscar.BackColor = System.Drawing.Color.Transparent;
        this.lblBuscar.ForeColor = System.Drawing.Color.White;
        this.lblBuscar.Location = new System.Drawing.Point(6, 32);
        this.lblBuscar.Name = "lblBuscar";
        this.txtBuscar.Location = new System.Drawing.Point(80, 28);
        this.txtBuscar.Name = "txtBuscar";
        this.txtBuscar.Size = new System.Drawing.Size(160, 20);
        this.lblContiene.AutoSize = true;
        this.lblContiene.BackColor = System.Drawing.Color.Transparent;
        this.lblContiene.ForeColor = System.Drawing.Color.White;
        this.lblContiene.Location = new System.Drawing.Point(6, 60);
        this.lblContiene.Name = "lblContiene";
        this.txtContiene.Location = new System.Drawing.Point(80, 56);
        this.txtContiene.Name = "txtContiene";
        this.txtContiene.Size = new System.Drawing.Size(160, 20);
        // 
        // pnlBusqueda
        // 
        this.pnlBusqueda.Controls.Add(this.btnBuscar);
        this.pnlBusqueda.Location = new System.Drawing.Point(774, 6);
        this.pnlBusqueda.Name = "pnlBusqueda";
        this.pnlBusqueda.Size = new System.Drawing.Size(140, 88);
        this.btnBuscar.Location = new System.Drawing.Point(10, 30);
        this.btnBuscar.Name = "btnBuscar";
        this.btnBuscar.Size = new System.Drawing.Size(120, 28);
        this.btnBuscar.Click += new System.EventHandler(this.btnBuscar_Click);
        // 
        // pnlPregunta
        // 
        this.pnlPregunta.Controls.Add(this.pboxQuestionImage);
        this.pnlPregunta.Controls.Add(this.lblPregunta);
        this.pnlPregunta.Controls.Add(this.pnlAcciones);
        this.pnlPregunta.Name = "pnlPregunta";
        this.pnlPregunta.Size = new System.Drawing.Size(420, 140);
        this.pnlPregunta.Visible = false;
        this.pboxQuestionImage.BackColor = System.Drawing.Color.Transparent;
        this.pboxQuestionImage.Location = new System.Drawing.Point(12, 14);
        this.pboxQuestionImage.Name = "pboxQuestionImage";
        this.pboxQuestionImage.Size = new System.Drawing.Size(32, 32);
        this.lblPregunta.BackColor = System.Drawing.Color.Transparent;
        this.lblPregunta.Font = new System.Drawing.Font(AppState.Fuente, 10F, System.Drawing.FontStyle.Bold);
        this.lblPregunta.ForeColor = System.Drawing.Color.White;
        this.lblPregunta.Location = new System.Drawing.Point(52, 14);
        this.lblPregunta.Name = "lblPregunta";
        this.lblPregunta.Size = new System.Drawing.Size(356, 70);
        this.pnlAcciones.Controls.Add(this.btnAceptar);
        this.pnlAcciones.Controls.Add(this.btnCancelar);
        this.pnlAcciones.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.pnlAcciones.Name = "pnlAcciones";
        this.pnlAcciones.Size = new System.Drawing.Size(420, 44);
        this.btnAceptar.Location = new System.Drawing.Point(150, 8);
        this.btnAceptar.Name = "btnAceptar";
        this.btnAceptar.Size = new System.Drawing.Size(125, 28);
        this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
        this.btnCancelar.Location = new System.Drawing.Point(283, 8);
        this.btnCancelar.Name = "btnCancelar";
        this.btnCancelar.Size = new System.Drawing.Size(125, 28);
        this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
        // 
        // pboxCargando
        // 
        this.pboxCargando.BackColor = System.Drawing.Color.Transparent;
        this.pboxCargando.Name = "pboxCargando";
        this.pboxCargando.Size = new System.Drawing.Size(32, 32);
        this.pboxCargando.Visible = false;
        // 
        // MainForm
        // 
        this.ClientSize = new System.Drawing.Size(1024, 700);
        this.MinimumSize = new System.Drawing.Size(960, 600);
        this.Name = "MainForm";
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Controls.SetChildIndex(this.pnApp, 0);
        this.cmsOpciones.ResumeLayout(false);
        this.pnlAcciones.ResumeLayout(false);
        this.pnlPregunta.ResumeLayout(false);
        this.pnlBusqueda.ResumeLayout(false);
        this.pnlFiltroTexto.ResumeLayout(false);
        this.pnlFiltroTexto.PerformLayout();
        this.pnlFiltroEmisor.ResumeLayout(false);
        this.pnlFiltroEmisor.PerformLayout();
        this.pnlFiltroFechas.ResumeLayout(false);
        this.pnlFiltroFechas.PerformLayout();
        this.pnlMensajesEnviados.ResumeLayout(false);
        this.pnlMensajesRecibidos.ResumeLayout(false);
        this.pnlCentral.ResumeLayout(false);
        this.pnlInferior.ResumeLayout(false);
        this.pnlPestañas.ResumeLayout(false);
        this.pnlUsuario.ResumeLayout(false);
        this.pnlUsuario.PerformLayout();
        this.pnlSuperior.ResumeLayout(false);
        this.pnlSuperior.PerformLayout();
        this.pnApp.ResumeLayout(false);
        this.ResumeLayout(false);
    }
    #endregion
}
