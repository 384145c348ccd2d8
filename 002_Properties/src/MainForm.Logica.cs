using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using DMEraser;
using MiMenu;
using Twitterizer;

public sealed partial class MainForm
{
    #region Estado de la ventana
    /// <summary>
    /// Nombres con que se guardaron las cuentas, en el orden de _TwitterUsuario_OAuthTokens.
    /// </summary>
    private List<string> _NombresCuentas = new List<string>();
    /// <summary>
    /// Resultado de pedir el usuario de cada cuenta; el usuario es null si no fue Success.
    /// </summary>
    private List<RequestResult> _ResultadosCuentas = new List<RequestResult>();
    private int _CuentaActual;
    /// <summary>
    /// Emisor elegido en la lista de emisores; null muestra todos los recibidos.
    /// </summary>
    private string _EmisorElegido;
    private bool _FiltroVisible;
    private bool _ModoAñadirContacto = true;
    /// <summary>
    /// Lo que hará Aceptar en el panel de pregunta.
    /// </summary>
    private Action _AccionPregunta;
    private List<TwitterDirectMessage> _RecibidosFiltrados = new List<TwitterDirectMessage>();
    private List<TwitterDirectMessage> _EnviadosFiltrados = new List<TwitterDirectMessage>();
    #endregion

    #region Textos
    /// <summary>
    /// Textos de los controles y de los mensajes de la ventana.
    /// </summary>
    private void AppearanceLayout()
    {
        this.Titulo = AppState.GetProductName();
        this.Text = this.Titulo;
        this.SubTitulo = Texto("MAIN_SUBTITULO");
        _TextoCargandoMensajes = Texto("MAIN_CARGANDO_MENSAJES");
        _TextoCargandoContactos = Texto("MAIN_CARGANDO_CONTACTOS");
        _TextoBorrandoMensajes = Texto("MAIN_BORRANDO_MENSAJES");
        _TextoMensajesBorrados = Texto("MAIN_MENSAJES_BORRADOS");
        _TextoErrorConexion = Texto("MAIN_ERROR_CONEXION");
        _ErrorResponseMensajesAuth = Texto("MAIN_ERROR_MENSAJES_AUTH");
        _ErrorResponseContactosAuth = Texto("MAIN_ERROR_CONTACTOS_AUTH");
        _TwitterUsuarioDatosText = Texto("MAIN_USUARIO_DATOS");
        _TwitterUsuarioDatosText_mostrarContactosInfo = Texto("MAIN_SIN_CUENTAS");
        _TwitterUsuario_MensajePreguntandoBorrado = Texto("MAIN_PREGUNTA_BORRADO");
        _TwitterUsuario_TextPreguntaEliminarTodoslosMensajes = Texto("MAIN_PREGUNTA_BORRAR_TODOS");
        _FiltrarMensajes_AllMessage = Texto("MAIN_TODOS_MENSAJES");
        _FiltrarMensajes_Emisores = Texto("MAIN_EMISORES");
        _FiltrarMensajes_Receptores = Texto("MAIN_RECEPTORES");
        _FiltrarMensajes_ErrorGenerico = Texto("MAIN_FILTRO_ERROR");
        _Error_Auth_NoPuedeAnadirse = Texto("MAIN_ERROR_NO_ANADIDA");
        _FiltrarMensajes_SinResultados = Texto("MAIN_SIN_RESULTADOS");

        btnBorrarSeleccionados.Texto = Texto("MAIN_BORRAR_SELECCIONADOS");
        btnBorrarTodos.Texto = Texto("MAIN_BORRAR_TODOS");
        btnFiltrar.Texto = Texto("MAIN_FILTRAR");
        btnActualizar.Texto = Texto("MAIN_ACTUALIZAR");
        btnCerrarSesion.Texto = Texto("MAIN_CERRAR_SESION");
        btnOpciones.Texto = Texto("MAIN_OPCIONES");
        tabMensajes.Texto = Texto("MAIN_PESTANA_MENSAJES");
        tabContactos.Texto = Texto("MAIN_PESTANA_CONTACTOS");
        lblMensajesRecibidos.Text = Texto("MAIN_MENSAJES_RECIBIDOS");
        lblMensajesEnviados.Text = Texto("MAIN_MENSAJES_ENVIADOS");
        lblContactos.Text = Texto("MAIN_CONTACTOS");
        lb_Emisores.Titulo = _FiltrarMensajes_AllMessage;
        lblFiltroTitulo.Text = Texto("MAIN_FILTRO_FECHAS");
        lblDesde.Text = Texto("MAIN_DESDE");
        lblHasta.Text = Texto("MAIN_HASTA");
        lblFiltroEmisor.Text = Texto("MAIN_FILTRO_EMISOR");
        lblEmisor.Text = _FiltrarMensajes_Emisores;
        lblReceptor.Text = _FiltrarMensajes_Receptores;
        lblFiltroTexto.Text = Texto("MAIN_FILTRO_TEXTO");
        lblBuscar.Text = Texto("MAIN_BUSCAR");
        lblContiene.Text = Texto("MAIN_CONTIENE");
        btnBuscar.Texto = Texto("MAIN_BUSCAR");
        btnAceptar.Texto = Texto("MAIN_ACEPTAR");
        btnCancelar.Texto = Texto("MAIN_CANCELAR");
        tsmiAcercaDe.Text = Texto("MAIN_ACERCA_DE");
        tsmiSalir.Text = Texto("MAIN_SALIR");
    }

    private static string Texto(string clave)
    {
        return Localizer.Resources.GetString(clave);
    }

    private void MostrarAviso(string aviso)
    {
        lblAviso.Text = aviso ?? string.Empty;
    }
    #endregion

    #region Carga de datos
    /// <summary>
    /// Vuelve a cargar las cuentas guardadas, sus usuarios y los mensajes de la cuenta actual.
    /// </summary>
    private void Reset()
    {
        pboxCargando.Visible = true;
        MostrarAviso(null);
        SplashScreen.Instance.SetProgress(_TextoCargandoContactos, 0.3d);
        CargarCuentas();
        SplashScreen.Instance.SetProgress(_TextoCargandoMensajes, 0.6d);
        CargarMensajes();
        LlenarContactos();
        pboxCargando.Visible = false;
    }

    /// <summary>
    /// Lee el fichero de cuentas y pide al servicio el usuario de cada una.
    /// </summary>
    private void CargarCuentas()
    {
        _NombresCuentas = new List<string>();
        _ResultadosCuentas = new List<RequestResult>();
        _TwitterUsuario = new List<TwitterUser>();
        _TwitterUsuario_OAuthTokens = new List<OAuthTokens>();
        NamedEntryDictionary cuentas = NamedEntryDictionary.Leer(AppState.accountsFile);
        foreach (KeyValuePair<string, ValueMap> cuenta in cuentas)
        {
            string token, secreto;
            cuenta.Value.TryGetValue(StringLookup.DecodeString(-1993582379), out token);
            cuenta.Value.TryGetValue(StringLookup.DecodeString(-1993582399), out secreto);
            OAuthTokens tokens = new OAuthTokens();
            tokens.ConsumerKey = AppState.ConsumerKey;
            tokens.ConsumerSecret = AppState.ConsumerSecret;
            tokens.AccessToken = token;
            tokens.AccessTokenSecret = secreto;
            TwitterResponse<TwitterUser> respuesta = TwitterUser.GetAccount(tokens);
            _NombresCuentas.Add(cuenta.Key);
            _TwitterUsuario_OAuthTokens.Add(tokens);
            _ResultadosCuentas.Add(respuesta.Result);
            _TwitterUsuario.Add(respuesta.Result == RequestResult.Success ? respuesta.ResponseObject : null);
            if (respuesta.ResponseObject != null)
            {
                CargarImagen(respuesta.ResponseObject);
            }
        }
        if (_CuentaActual >= _NombresCuentas.Count)
        {
            _CuentaActual = 0;
        }
    }

    /// <summary>
    /// Pide los mensajes recibidos y enviados de la cuenta actual y los muestra.
    /// </summary>
    private void CargarMensajes()
    {
        _TwitterUsuario_TotalRecibidos.Clear();
        _TwitterUsuario_TotalEnviados.Clear();
        _EmisorElegido = null;
        pboxUsuario.Image = null;
        lblUsuario.Text = string.Empty;
        if (_NombresCuentas.Count == 0)
        {
            MostrarAviso(_TwitterUsuarioDatosText_mostrarContactosInfo);
        }
        else
        {
            OAuthTokens tokens = _TwitterUsuario_OAuthTokens[_CuentaActual];
            TwitterResponse<List<TwitterDirectMessage>> recibidos = TwitterDirectMessage.Received(tokens);
            TwitterResponse<List<TwitterDirectMessage>> enviados = TwitterDirectMessage.Sent(tokens);
            RequestResult resultado = recibidos.Result != RequestResult.Success ? recibidos.Result : enviados.Result;
            if (resultado == RequestResult.Success)
            {
                _TwitterUsuario_TotalRecibidos.AddRange(recibidos.ResponseObject);
                _TwitterUsuario_TotalEnviados.AddRange(enviados.ResponseObject);
                CargarImagenesMensajes(tokens);
            }
            else if (resultado == RequestResult.Unauthorized)
            {
                MostrarAviso(string.Format(_ErrorResponseMensajesAuth, _NombresCuentas[_CuentaActual]));
            }
            else
            {
                MostrarAviso(_TextoErrorConexion);
            }
            TwitterUser usuario = _TwitterUsuario[_CuentaActual];
            if (usuario != null)
            {
                lblUsuario.Text = string.Format(_TwitterUsuarioDatosText, usuario.ScreenName, _TwitterUsuario_TotalRecibidos.Count, _TwitterUsuario_TotalEnviados.Count);
                if (AppState.IconCache.ContainsKey(usuario.ScreenName))
                {
                    pboxUsuario.Image = AppState.IconCache[usuario.ScreenName];
                }
            }
            else
            {
                lblUsuario.Text = _NombresCuentas[_CuentaActual];
            }
        }
        MostrarMensajes();
    }

    /// <summary>
    /// Carga la imagen de cada emisor y receptor de los mensajes que aún no esté en la caché.
    /// </summary>
    private void CargarImagenesMensajes(OAuthTokens tokens)
    {
        IEnumerable<string> nombres = _TwitterUsuario_TotalRecibidos.Select(m => m.SenderScreenName)
            .Concat(_TwitterUsuario_TotalEnviados.Select(m => m.RecipientScreenName)).Distinct();
        foreach (string nombre in nombres)
        {
            if (!AppState.ImageCache.ContainsKey(nombre))
            {
                TwitterResponse<TwitterUser> respuesta = TwitterUser.Lookup(tokens, nombre);
                if (respuesta.Result == RequestResult.Success)
                {
                    CargarImagen(respuesta.ResponseObject);
                }
            }
        }
    }

    /// <summary>
    /// Descarga la imagen del usuario y la guarda ajustada a 26 px para las filas de mensajes y a
    /// 50 px para los contactos. Un usuario cuya imagen no se puede leer se queda sin ella.
    /// </summary>
    private void CargarImagen(TwitterUser usuario)
    {
        try
        {
            using (WebClient cliente = new WebClient())
            {
                Image imagen = Image.FromStream(new MemoryStream(cliente.DownloadData(usuario.ProfileImageLocation)));
                AppState.ImageCache[usuario.ScreenName] = FormatHelper.ResizeImageToFill(imagen, 26, 26);
                AppState.IconCache[usuario.ScreenName] = FormatHelper.ResizeImageToFill(imagen, 50, 50);
            }
        }
        catch (Exception)
        {
            _IdUsuarioNoTieneImagen = usuario.ScreenName;
        }
    }
    #endregion

    #region Listas
    /// <summary>
    /// Aplica el filtro a los mensajes y llena la lista de emisores, con su número de mensajes, y
    /// las listas de recibidos y enviados.
    /// </summary>
    private void MostrarMensajes()
    {
        _RecibidosFiltrados = _TwitterUsuario_TotalRecibidos.Where(CumpleFiltro).ToList();
        _EnviadosFiltrados = _TwitterUsuario_TotalEnviados.Where(CumpleFiltro).ToList();
        _RecibidosPorEmisor = new Dictionary<string, int>();
        foreach (TwitterDirectMessage mensaje in _RecibidosFiltrados)
        {
            int cuenta;
            _RecibidosPorEmisor.TryGetValue(mensaje.SenderScreenName, out cuenta);
            _RecibidosPorEmisor[mensaje.SenderScreenName] = cuenta + 1;
        }
        if (_EmisorElegido != null && !_RecibidosPorEmisor.ContainsKey(_EmisorElegido))
        {
            _EmisorElegido = null;
        }
        lb_Emisores.Clear();
        lb_Emisores.IndiceItemSeleccionado = -1;
        foreach (KeyValuePair<string, int> emisor in _RecibidosPorEmisor)
        {
            PageListItem fila = new PageListItem();
            fila.PageKey = emisor.Key;
            fila.ItemCount = emisor.Value;
            fila.IsSelected = emisor.Key == _EmisorElegido;
            fila.Checked = fila.IsSelected;
            lb_Emisores.AddItem(fila);
        }
        lb_MensajesEnviados.Clear();
        foreach (TwitterDirectMessage mensaje in _EnviadosFiltrados)
        {
            lb_MensajesEnviados.AddItem(FilaMensaje(mensaje, true));
        }
        LlenarRecibidos();
        ActualizarBotones();
    }

    /// <summary>
    /// Llena la lista de recibidos con los del emisor elegido, o con todos si no hay ninguno.
    /// </summary>
    private void LlenarRecibidos()
    {
        _TwitterMensajes_MensajesRecibidos = _RecibidosFiltrados.Where(m => _EmisorElegido == null || m.SenderScreenName == _EmisorElegido).ToList();
        lb_MensajesRecibidos.Clear();
        foreach (TwitterDirectMessage mensaje in _TwitterMensajes_MensajesRecibidos)
        {
            lb_MensajesRecibidos.AddItem(FilaMensaje(mensaje, false));
        }
    }

    private static DirectMessageListItem FilaMensaje(TwitterDirectMessage mensaje, bool enviado)
    {
        DirectMessageListItem fila = new DirectMessageListItem();
        fila.SetMessage(mensaje);
        fila.IsOutgoing = enviado;
        fila.showAvatar = true;
        return fila;
    }

    /// <summary>
    /// Una fila por cuenta guardada: su usuario o, si el servicio lo rechazó, su nombre y el error.
    /// </summary>
    private void LlenarContactos()
    {
        lb_Contactos.Clear();
        for (int i = 0; i < _NombresCuentas.Count; i++)
        {
            UserListItem fila = new UserListItem();
            fila.EstablecerUserId(_NombresCuentas[i]);
            fila.EstablecerDatosUsuario(_TwitterUsuario[i]);
            fila.EstablecerRequestResult(_ResultadosCuentas[i]);
            lb_Contactos.AddItem(fila);
        }
    }

    /// <summary>
    /// Un clic en un emisor lo marca y muestra solo sus mensajes; otro clic lo desmarca y vuelven
    /// a verse todos. Activa los botones según lo que haya marcado.
    /// </summary>
    private void logicaBotonesGestor(int indiceItem)
    {
        PageListItem fila = indiceItem >= 0 && indiceItem < lb_Emisores.Items.Count ? lb_Emisores.Items[indiceItem] as PageListItem : null;
        _EmisorElegido = fila != null && fila.Checked ? fila.PageKey : null;
        foreach (PageListItem emisor in lb_Emisores.Items.OfType<PageListItem>())
        {
            emisor.IsSelected = emisor.PageKey == _EmisorElegido;
        }
        lb_Emisores.Invalidate();
        LlenarRecibidos();
        ActualizarBotones();
    }

    private void Mensaje_Checked(int indiceItem)
    {
        ActualizarBotones();
    }

    private void ActualizarBotones()
    {
        btnBorrarSeleccionados.Enabled = MensajesMarcados().Count > 0;
        btnBorrarTodos.Enabled = _TwitterUsuario_TotalRecibidos.Count + _TwitterUsuario_TotalEnviados.Count > 0;
        btnBorrarSeleccionados.Invalidate();
        btnBorrarTodos.Invalidate();
    }

    /// <summary>
    /// Los mensajes marcados en recibidos y enviados y todos los recibidos, que cumplan el filtro,
    /// de cada emisor marcado; cada mensaje una sola vez.
    /// </summary>
    private List<TwitterDirectMessage> MensajesMarcados()
    {
        HashSet<string> emisores = new HashSet<string>(lb_Emisores.Items.OfType<PageListItem>().Where(f => f.Checked).Select(f => f.PageKey));
        return lb_MensajesRecibidos.Items.Concat(lb_MensajesEnviados.Items).OfType<DirectMessageListItem>()
            .Where(f => f.Checked).Select(f => f.GetMessage())
            .Concat(_RecibidosFiltrados.Where(m => emisores.Contains(m.SenderScreenName)))
            .Distinct().ToList();
    }
    #endregion

    #region Filtro
    /// <summary>
    /// Un mensaje cumple el filtro si su fecha cae entre los días de dtpDesde y dtpHasta (cada uno
    /// cuenta solo si está marcado) y su emisor, su receptor y su texto contienen lo escrito en
    /// cada caja, sin distinguir mayúsculas. Con el filtro oculto todo lo cumple.
    /// </summary>
    private bool CumpleFiltro(TwitterDirectMessage mensaje)
    {
        if (!_FiltroVisible)
        {
            return true;
        }
        return (!dtpDesde.Checked || mensaje.CreatedDate >= dtpDesde.Value.Date)
            && (!dtpHasta.Checked || mensaje.CreatedDate < dtpHasta.Value.Date.AddDays(1))
            && Contiene(mensaje.SenderScreenName, txtEmisor.Text)
            && Contiene(mensaje.RecipientScreenName, txtReceptor.Text)
            && Contiene(mensaje.Text, txtBuscar.Text)
            && Contiene(mensaje.Text, txtContiene.Text);
    }

    private static bool Contiene(string texto, string buscado)
    {
        return (texto ?? string.Empty).IndexOf(buscado.Trim(), StringComparison.CurrentCultureIgnoreCase) >= 0;
    }

    private void btnFiltrar_Click(object sender, EventArgs e)
    {
        _FiltroVisible = !_FiltroVisible;
        MostrarSeccion(_SeccionActual);
        MostrarMensajes();
    }

    private void btnBuscar_Click(object sender, EventArgs e)
    {
        MostrarAviso(null);
        if (dtpDesde.Checked && dtpHasta.Checked && dtpDesde.Value.Date > dtpHasta.Value.Date)
        {
            MostrarAviso(_FiltrarMensajes_ErrorGenerico);
            return;
        }
        MostrarMensajes();
        if (_RecibidosFiltrados.Count + _EnviadosFiltrados.Count == 0 && _TwitterUsuario_TotalRecibidos.Count + _TwitterUsuario_TotalEnviados.Count > 0)
        {
            MostrarAviso(_FiltrarMensajes_SinResultados);
        }
    }
    #endregion

    #region Secciones
    /// <summary>
    /// Muestra la sección de mensajes o la de contactos y marca su pestaña.
    /// </summary>
    private void MostrarSeccion(Seccion seccion)
    {
        _SeccionActual = seccion;
        bool mensajes = seccion == Seccion.Mensajes;
        foreach (Control control in new Control[] { lb_Emisores, sb_Emisores, pnlMensajesRecibidos, pnlMensajesEnviados, btnBorrarSeleccionados, btnBorrarTodos, btnFiltrar })
        {
            control.Visible = mensajes;
        }
        foreach (Control control in new Control[] { pnlFiltroFechas, pnlFiltroEmisor, pnlFiltroTexto, pnlBusqueda })
        {
            control.Visible = mensajes && _FiltroVisible;
        }
        foreach (Control control in new Control[] { lblContactos, lb_Contactos, sb_Contactos, btnContactos })
        {
            control.Visible = !mensajes;
        }
        pnlCentral.Padding = new Padding(4, mensajes && _FiltroVisible ? 98 : 4, 4, 4);
        tabMensajes.Seleccionado = mensajes;
        tabContactos.Seleccionado = !mensajes;
        tabMensajes.BackColor = mensajes ? Color.FromArgb(255, 132, 0) : Color.FromArgb(136, 136, 136);
        tabContactos.BackColor = !mensajes ? Color.FromArgb(255, 132, 0) : Color.FromArgb(136, 136, 136);
        tabMensajes.Invalidate();
        tabContactos.Invalidate();
    }

    private void tabMensajes_Click(object sender, EventArgs e)
    {
        MostrarSeccion(Seccion.Mensajes);
    }

    private void tabContactos_Click(object sender, EventArgs e)
    {
        MostrarSeccion(Seccion.Contactos);
    }

    /// <summary>
    /// Reparte el alto entre recibidos y enviados y centra el panel de pregunta.
    /// </summary>
    private void pnlCentral_Resize(object sender, EventArgs e)
    {
        pnlMensajesRecibidos.Height = Math.Max(60, pnlCentral.DisplayRectangle.Height / 2);
        pnlPregunta.Location = new Point((pnlCentral.Width - pnlPregunta.Width) / 2, (pnlCentral.Height - pnlPregunta.Height) / 2);
        pboxCargando.Location = new Point((pnlCentral.Width - pboxCargando.Width) / 2, (pnlCentral.Height - pboxCargando.Height) / 2);
    }
    #endregion

    #region Borrado
    /// <summary>
    /// Muestra la pregunta en el panel de pregunta; Aceptar hará la acción dada.
    /// </summary>
    private void Preguntar(string pregunta, Action accion)
    {
        lblPregunta.Text = pregunta;
        _AccionPregunta = accion;
        pnlPregunta.Visible = true;
        pnlPregunta.BringToFront();
    }

    private void btnAceptar_Click(object sender, EventArgs e)
    {
        Action accion = _AccionPregunta;
        pnlPregunta.Visible = false;
        _AccionPregunta = null;
        if (accion != null)
        {
            accion();
        }
    }

    private void btnCancelar_Click(object sender, EventArgs e)
    {
        pnlPregunta.Visible = false;
        _AccionPregunta = null;
    }

    private void btnBorrarSeleccionados_Click(object sender, EventArgs e)
    {
        List<TwitterDirectMessage> marcados = MensajesMarcados();
        if (marcados.Count > 0)
        {
            Preguntar(string.Format(_TwitterUsuario_MensajePreguntandoBorrado, marcados.Count), () => BorrarMensajes(marcados));
        }
    }

    private void btnBorrarTodos_Click(object sender, EventArgs e)
    {
        List<TwitterDirectMessage> todos = _TwitterUsuario_TotalRecibidos.Concat(_TwitterUsuario_TotalEnviados).ToList();
        if (todos.Count > 0)
        {
            Preguntar(string.Format(_TwitterUsuario_TextPreguntaEliminarTodoslosMensajes, todos.Count), () => BorrarMensajes(todos));
        }
    }

    /// <summary>
    /// Borra los mensajes uno a uno en el servicio. Si todos se borran, vuelve a cargar; si el
    /// servicio falla, se para, lo dice y deja en las listas los que no se borraron.
    /// </summary>
    private void BorrarMensajes(List<TwitterDirectMessage> mensajes)
    {
        OAuthTokens tokens = _TwitterUsuario_OAuthTokens[_CuentaActual];
        MostrarAviso(_TextoBorrandoMensajes);
        pboxCargando.Visible = true;
        pboxCargando.BringToFront();
        Application.DoEvents();
        int borrados = 0;
        bool fallo = false;
        foreach (TwitterDirectMessage mensaje in mensajes)
        {
            if (TwitterDirectMessage.Delete(tokens, mensaje.Id).Result != RequestResult.Success)
            {
                fallo = true;
                break;
            }
            _TwitterUsuario_TotalRecibidos.Remove(mensaje);
            _TwitterUsuario_TotalEnviados.Remove(mensaje);
            borrados++;
        }
        pboxCargando.Visible = false;
        if (fallo)
        {
            MostrarMensajes();
            MostrarAviso(_TextoErrorConexion);
        }
        else
        {
            Reset();
            MostrarAviso(string.Format(_TextoMensajesBorrados, borrados));
        }
    }

    private void btnActualizar_Click(object sender, EventArgs e)
    {
        Reset();
    }
    #endregion

    #region Contactos
    /// <summary>
    /// Pone el botón de contactos en modo añadir (true) o quitar (false).
    /// </summary>
    private void AñadirEliminarContacto(bool añadir)
    {
        _ModoAñadirContacto = añadir;
        btnContactos.Texto = Texto(añadir ? "MAIN_ANADIR_CONTACTO" : "MAIN_QUITAR_CONTACTO");
        btnContactos.Invalidate();
    }

    /// <summary>
    /// Elegir un contacto lo hace la cuenta actual.
    /// </summary>
    private void Contacto_Seleccionado(int indiceItem)
    {
        if (indiceItem < 0 || indiceItem >= _NombresCuentas.Count)
        {
            return;
        }
        _CuentaActual = indiceItem;
        MostrarAviso(null);
        CargarMensajes();
        AñadirEliminarContacto(false);
    }

    private void btnContactos_Click(object sender, EventArgs e)
    {
        if (_ModoAñadirContacto)
        {
            using (AccountSetupForm asistente = new AccountSetupForm())
            {
                if (asistente.ShowDialog(this) == DialogResult.OK)
                {
                    Reset();
                }
            }
        }
        else if (_CuentaActual < _NombresCuentas.Count)
        {
            string nombre = _NombresCuentas[_CuentaActual];
            Preguntar(string.Format(Texto("MAIN_PREGUNTA_QUITAR_CUENTA"), nombre), () => QuitarCuenta(nombre));
        }
    }

    private void btnCerrarSesion_Click(object sender, EventArgs e)
    {
        if (_CuentaActual < _NombresCuentas.Count)
        {
            QuitarCuenta(_NombresCuentas[_CuentaActual]);
        }
    }

    /// <summary>
    /// Quita la sección de la cuenta del fichero de cuentas guardadas y vuelve a cargar.
    /// </summary>
    private void QuitarCuenta(string nombre)
    {
        NamedEntryDictionary cuentas = NamedEntryDictionary.Leer(AppState.accountsFile);
        cuentas.Remove(nombre);
        cuentas.Guardar();
        _CuentaActual = 0;
        Reset();
        AñadirEliminarContacto(true);
    }
    #endregion

    #region Opciones
    private void btnOpciones_Click(object sender, EventArgs e)
    {
        cmsOpciones.Show(btnOpciones, new Point(0, btnOpciones.Height));
    }

    private void tsmiAcercaDe_Click(object sender, EventArgs e)
    {
        MessageBox.Show(this, string.Format(Texto("MAIN_ACERCA_DE_TEXTO"), AppState.GetProductName(), Updater.GetCurrentVersion()), tsmiAcercaDe.Text);
    }

    private void tsmiSalir_Click(object sender, EventArgs e)
    {
        Close();
    }
    #endregion
}
