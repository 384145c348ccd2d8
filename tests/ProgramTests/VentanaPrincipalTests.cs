/*
 * Drives the main window end to end: each test prepares a data folder from an example accounts
 * file, opens the window, paints its lists, then clicks controls by name and list rows by pixel
 * position, checking list rows, the notice label and the service data file on disk. The carpeta
 * and ventana fields are set by Abrir or by the test itself, and Dispose closes the window after
 * each test. Deleting goes through a question panel that changes nothing until btnAceptar is
 * clicked, and filters go through Filtrar, which opens the filter panel only when it is hidden.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DMEraser;
using pelsaTra;
using Twitterizer;
using Xunit;

namespace ProgramTests
{
    /// <summary>
    /// The main window as the program builds it, on copies of the stand-in's example data: the
    /// account ana_lopez received 7 messages (4 from bruno_diaz, 3 from carla_ruiz) and sent 3.
    /// </summary>
    public class VentanaPrincipalTests : IDisposable
    {
        /// <summary>
        /// Data folder of the current test; Ayudantes.Datos and the service file paths are built
        /// from it.
        /// </summary>
        private string carpeta;
        private MainForm ventana;

        private MainForm Abrir(string cuentas = "accounts.ini")
        {
            carpeta = Ayudantes.PrepararDatos(cuentas);
            ventana = new MainForm();
            ventana.Show();
            // Lets the window finish the work queued while it was shown, before the lists are
            // painted.
            Application.DoEvents();
            foreach (string lista in new[] { "lb_Emisores", "lb_MensajesRecibidos", "lb_MensajesEnviados" })
            {
                // Painting lays out the rows that PulsarEn later hits by pixel position, so every
                // list is painted before any click.
                Ventanas.Pintar(Lista(lista));
            }
            return ventana;
        }

        public void Dispose()
        {
            // A test such as the exit one may have disposed the window already, and Close on a
            // disposed form throws.
            if (ventana != null && !ventana.IsDisposed)
            {
                ventana.Close();
            }
        }

        private CListView Lista(string nombre)
        {
            return Ventanas.Control<CListView>(ventana, nombre);
        }

        private T Control<T>(string nombre) where T : Control
        {
            return Ventanas.Control<T>(ventana, nombre);
        }

        private void Pulsar(string nombre)
        {
            Ayudantes.Pulsar(Control<Control>(nombre));
        }

        private string Aviso
        {
            get { return Control<Label>("lblAviso").Text; }
        }

        private List<TwitterDirectMessage> Filas(string lista)
        {
            // Rows come in the list's display order, each carrying its message.
            return Lista(lista).Items.Cast<DirectMessageListItem>().Select(f => f.GetMessage()).ToList();
        }

        private Dictionary<string, int> Emisores()
        {
            // Maps each sender's name to its message count; a repeated name would make
            // ToDictionary throw.
            return Lista("lb_Emisores").Items.Cast<PageListItem>().ToDictionary(f => f.PageKey, f => f.ItemCount);
        }

        /// <summary>
        /// Clicks row i of a message list: a 40 px header, then 30 px rows.
        /// </summary>
        private void PulsarMensaje(string lista, int fila)
        {
            // Clicks at x 50 in the middle of the row: row 0 at y 55, row 1 at y 85.
            Ayudantes.PulsarEn(Lista(lista), 50, 40 + 30 * fila + 15);
        }

        /// <summary>
        /// Clicks row i of the senders: a 36 px title, then 30 px rows.
        /// </summary>
        private void PulsarEmisor(int fila)
        {
            // Row 0 is at y 51, row 1 at y 81.
            Ayudantes.PulsarEn(Lista("lb_Emisores"), 50, 36 + 30 * fila + 15);
        }

        private void Aceptar()
        {
            // The question panel must be up before accepting and gone afterwards, so a step that
            // asked nothing fails here.
            Assert.True(Control<Control>("pnlPregunta").Visible);
            Pulsar("btnAceptar");
            Assert.False(Control<Control>("pnlPregunta").Visible);
        }

        #region Carga
        [Fact]
        public void LaVentanaMuestraLaCuentaGuardadaSusEmisoresYSusMensajes()
        {
            Abrir();
            Assert.Contains("ana_lopez", Control<Label>("lblUsuario").Text);
            Assert.NotNull(Control<PictureBox>("pboxUsuario").Image);
            // Senders are counted from received messages only: 4 and 3 add up to the 7 rows
            // checked next.
            Assert.Equal(new Dictionary<string, int> { { "bruno_diaz", 4 }, { "carla_ruiz", 3 } }, Emisores());
            Assert.Equal(7, Filas("lb_MensajesRecibidos").Count);
            Assert.All(Filas("lb_MensajesRecibidos"), m => Assert.Equal("ana_lopez", m.RecipientScreenName));
            Assert.Equal(3, Filas("lb_MensajesEnviados").Count);
            // Sender pictures are cached scaled to 26 x 26.
            Assert.Equal(new System.Drawing.Size(26, 26), AppState.ImageCache["bruno_diaz"].Size);
            // An empty notice means loading raised no error.
            Assert.Equal(string.Empty, Aviso);
        }

        [Fact]
        public void UnClicEnUnEmisorDejaSoloSusMensajesYOtroLosMuestraTodos()
        {
            Abrir();
            Assert.False(Control<Control>("btnBorrarSeleccionados").Enabled);
            // Reads the first sender's name so the test holds for whatever order the list uses.
            string emisor = ((PageListItem)Lista("lb_Emisores").Items[0]).PageKey;

            PulsarEmisor(0);
            List<TwitterDirectMessage> filas = Filas("lb_MensajesRecibidos");
            Assert.Equal(Emisores()[emisor], filas.Count);
            Assert.All(filas, m => Assert.Equal(emisor, m.SenderScreenName));
            // Choosing a sender enables delete-selected; a second click on the same row clears the
            // choice, brings back all 7 rows and disables the button again.
            Assert.True(Control<Control>("btnBorrarSeleccionados").Enabled);

            PulsarEmisor(0);
            Assert.Equal(7, Filas("lb_MensajesRecibidos").Count);
            Assert.False(Control<Control>("btnBorrarSeleccionados").Enabled);
        }

        [Fact]
        public void UnaCuentaConTokensRechazadosSeDiceSinRomperLaVentana()
        {
            carpeta = Ayudantes.PrepararDatos();
            // Swaps the saved token for one the service does not know, before the window is built,
            // so loading meets an authorization failure.
            File.WriteAllText(AppState.accountsFile, File.ReadAllText(AppState.accountsFile).Replace("tok-ana-7f3a", "tok-desconocido"));
            ventana = new MainForm();
            ventana.Show();
            // The notice puts the account's section name into its text, and both lists stay empty.
            Assert.Equal(string.Format(Localizer.Resources.GetString("MAIN_ERROR_MENSAJES_AUTH"), "ana"), Aviso);
            Assert.Empty(Lista("lb_MensajesRecibidos").Items);
            Assert.Empty(Lista("lb_Emisores").Items);
        }

        [Fact]
        public void SinCuentasGuardadasLasListasQuedanVaciasYLaVentanaLoDice()
        {
            // With no accounts file every list is empty and the notice says so.
            Abrir(null);
            Assert.Equal(Localizer.Resources.GetString("MAIN_SIN_CUENTAS"), Aviso);
            Assert.Empty(Lista("lb_MensajesRecibidos").Items);
            Assert.Empty(Lista("lb_MensajesEnviados").Items);
            Assert.Empty(Lista("lb_Contactos").Items);
        }

        [Fact]
        public void UnServicioInalcanzableSeDiceConSuTexto()
        {
            carpeta = Ayudantes.PrepararDatos();
            // The environment variable sends the service to a file that does not exist, so loading
            // fails with the connection text while the saved account name still fills lblUsuario.
            Environment.SetEnvironmentVariable("TWITTERIZER_DATA", Path.Combine(carpeta, "no-existe.txt"));
            ventana = new MainForm();
            Assert.Equal(Localizer.Resources.GetString("MAIN_ERROR_CONEXION"), Aviso);
            Assert.Equal("ana", Control<Label>("lblUsuario").Text);
        }

        [Fact]
        public void LasPestanasCambianDeSeccion()
        {
            Abrir();
            // Each tab shows its own list, hides the other and marks only itself selected.
            Pulsar("tabContactos");
            Assert.True(Lista("lb_Contactos").Visible);
            Assert.False(Lista("lb_Emisores").Visible);
            Assert.True(Control<CBotonPestaña>("tabContactos").Seleccionado);
            Assert.False(Control<CBotonPestaña>("tabMensajes").Seleccionado);

            Pulsar("tabMensajes");
            Assert.False(Lista("lb_Contactos").Visible);
            Assert.True(Lista("lb_MensajesRecibidos").Visible);
            Assert.True(Control<CBotonPestaña>("tabMensajes").Seleccionado);
        }
        #endregion

        #region Borrado
        [Fact]
        public void BorrarDosMensajesMarcadosLosQuitaDeLasListasYDelFichero()
        {
            Abrir();
            // Takes the first received and first sent message before clicking, because deleting
            // changes the rows.
            List<TwitterDirectMessage> marcados = Filas("lb_MensajesRecibidos").Take(1).Concat(Filas("lb_MensajesEnviados").Take(1)).ToList();
            PulsarMensaje("lb_MensajesRecibidos", 0);
            PulsarMensaje("lb_MensajesEnviados", 0);
            // Marks in both lists count together, so the question names 2.
            Assert.True(Control<Control>("btnBorrarSeleccionados").Enabled);

            Pulsar("btnBorrarSeleccionados");
            Assert.Contains("2", Control<Label>("lblPregunta").Text);
            Aceptar();

            Assert.Equal(6, Filas("lb_MensajesRecibidos").Count);
            Assert.Equal(2, Filas("lb_MensajesEnviados").Count);
            // Ayudantes.Datos reads the data folder's text, so the deleted messages must be gone
            // from disk, not only from the lists.
            string datos = Ayudantes.Datos(carpeta);
            foreach (TwitterDirectMessage m in marcados)
            {
                Assert.DoesNotContain(m.Text, datos);
                Assert.DoesNotContain(m.Id, Filas("lb_MensajesRecibidos").Concat(Filas("lb_MensajesEnviados")).Select(f => f.Id));
            }
            // The notice carries the number deleted.
            Assert.Equal(string.Format(Localizer.Resources.GetString("MAIN_MENSAJES_BORRADOS"), 2), Aviso);
        }

        [Fact]
        public void CancelarLaPreguntaNoBorraNada()
        {
            Abrir();
            string antes = Ayudantes.Datos(carpeta);
            // Marks row 1 and opens the question, then cancels: data and rows must stay as they
            // were.
            PulsarMensaje("lb_MensajesRecibidos", 1);
            Pulsar("btnBorrarSeleccionados");
            Pulsar("btnCancelar");
            Assert.False(Control<Control>("pnlPregunta").Visible);
            Assert.Equal(antes, Ayudantes.Datos(carpeta));
            Assert.Equal(7, Filas("lb_MensajesRecibidos").Count);

            // Accept with nothing asked does nothing either.
            Pulsar("btnAceptar");
            Assert.Equal(antes, Ayudantes.Datos(carpeta));
        }

        [Fact]
        public void BorrarTodosVaciaAmbasListasYSoloTocaLosMensajesDeLaCuenta()
        {
            Abrir();
            // Delete-all also asks first; afterwards the button is disabled because nothing is
            // left.
            Pulsar("btnBorrarTodos");
            Aceptar();
            Assert.Empty(Lista("lb_MensajesRecibidos").Items);
            Assert.Empty(Lista("lb_MensajesEnviados").Items);
            Assert.Empty(Lista("lb_Emisores").Items);
            // Message lines in the service file start with 'dm' and a tab; the two left belong to
            // another account and must survive.
            string[] mensajes = File.ReadAllLines(Path.Combine(carpeta, "service.txt")).Where(l => l.StartsWith("dm\t")).ToArray();
            Assert.Equal(2, mensajes.Length);
            Assert.All(mensajes, l => Assert.DoesNotContain("ana_lopez", l));
            Assert.False(Control<Control>("btnBorrarTodos").Enabled);
        }

        [Fact]
        public void UnEmisorMarcadoLlevaTodosSusMensajesRecibidosQueCumplenElFiltro()
        {
            Abrir();
            string emisor = ((PageListItem)Lista("lb_Emisores").Items[0]).PageKey;
            PulsarEmisor(0);
            PulsarMensaje("lb_MensajesEnviados", 0);
            Pulsar("btnBorrarSeleccionados");
            // A marked sender brings all of its received messages, so with one sent message also
            // marked the question counts the sender's total plus one.
            Assert.Contains((Emisores()[emisor] + 1).ToString(), Control<Label>("lblPregunta").Text);
            Pulsar("btnCancelar");

            // With a filter on, only the sender's messages that it keeps are taken.
            Abrir();
            // Abrir starts again from a fresh data folder, so the cancelled question above leaves
            // no trace.
            Pulsar("btnFiltrar");
            Control<TextBox>("txtBuscar").Text = "presupuesto";
            Pulsar("btnBuscar");
            // The filter rebuilds the senders list, which must be painted again before its row is
            // clicked.
            Ventanas.Pintar(Lista("lb_Emisores"));
            Assert.Equal(new Dictionary<string, int> { { "bruno_diaz", 3 } }, Emisores());
            PulsarEmisor(0);
            Pulsar("btnBorrarSeleccionados");
            Aceptar();
            // 3 of that sender's 4 messages to the account matched and were deleted, so exactly 4
            // - 3 = 1 remains in the file.
            Assert.Equal(1, File.ReadAllLines(Path.Combine(carpeta, "service.txt")).Count(l => l.StartsWith("dm\t") && l.Contains("bruno_diaz\tana_lopez")));
        }

        [Fact]
        public void UnFalloDelServicioAlBorrarSeDiceYDejaLosMensajesNoBorrados()
        {
            Abrir();
            PulsarMensaje("lb_MensajesRecibidos", 0);
            PulsarMensaje("lb_MensajesRecibidos", 1);
            Pulsar("btnBorrarSeleccionados");
            // Moving the service file away after the question is asked makes the delete request
            // fail, so the error shows and all 7 rows stay.
            File.Move(Path.Combine(carpeta, "service.txt"), Path.Combine(carpeta, "otro.txt"));
            Aceptar();
            Assert.Equal(Localizer.Resources.GetString("MAIN_ERROR_CONEXION"), Aviso);
            Assert.Equal(7, Filas("lb_MensajesRecibidos").Count);
        }
        #endregion

        #region Filtro y actualizar
        /// <summary>
        /// Each call sets every field, so no criterion from an earlier call lingers; a date counts
        /// only when its picker is checked.
        /// </summary>
        private void Filtrar(string emisor = "", string receptor = "", string palabras = "", DateTime? desde = null, DateTime? hasta = null)
        {
            // Clicking btnFiltrar while the panel is open could close it, so it is clicked only
            // when the panel is hidden.
            if (!Control<Control>("pnlFiltroFechas").Visible)
            {
                Pulsar("btnFiltrar");
            }
            Control<TextBox>("txtEmisor").Text = emisor;
            Control<TextBox>("txtReceptor").Text = receptor;
            Control<TextBox>("txtBuscar").Text = palabras;
            DateTimePicker dtpDesde = Control<DateTimePicker>("dtpDesde"), dtpHasta = Control<DateTimePicker>("dtpHasta");
            dtpDesde.Value = desde ?? DateTime.Today;
            dtpDesde.Checked = desde.HasValue;
            dtpHasta.Value = hasta ?? DateTime.Today;
            dtpHasta.Checked = hasta.HasValue;
            Pulsar("btnBuscar");
        }

        [Fact]
        public void ElFiltroPorPersonaPalabrasYFechasDejaSoloLoQueCumple()
        {
            Abrir();
            Pulsar("btnFiltrar");
            Assert.True(Control<Control>("pnlFiltroTexto").Visible);

            // The sender match ignores case and accepts part of a name; rows come in descending Id
            // order, and no sent message matches.
            Filtrar(emisor: "CARLA");
            Assert.Equal(new long[] { 9, 6, 3 }, Filas("lb_MensajesRecibidos").Select(m => (long)m.Id));
            Assert.Empty(Filas("lb_MensajesEnviados"));
            Assert.Equal(new Dictionary<string, int> { { "carla_ruiz", 3 } }, Emisores());

            // The recipient filter matches no received message, since those are all sent to the
            // account.
            Filtrar(receptor: "carla");
            Assert.Empty(Filas("lb_MensajesRecibidos"));
            Assert.Equal(new long[] { 7, 5 }, Filas("lb_MensajesEnviados").Select(m => (long)m.Id));

            Filtrar(palabras: "presupuesto");
            Assert.Equal(new long[] { 8, 4, 1 }, Filas("lb_MensajesRecibidos").Select(m => (long)m.Id));

            // Both ends are whole days: the 7th at 16:20 is kept.
            Filtrar(desde: new DateTime(2026, 12, 5), hasta: new DateTime(2026, 12, 7));
            // Received 8 and 6 and sent 7 fall within the three days.
            Assert.Equal(new long[] { 8, 6 }, Filas("lb_MensajesRecibidos").Select(m => (long)m.Id));
            Assert.Equal(new long[] { 7 }, Filas("lb_MensajesEnviados").Select(m => (long)m.Id));
            Assert.Equal(string.Empty, Aviso);

            Filtrar(palabras: "zzz");
            Assert.Empty(Filas("lb_MensajesRecibidos"));
            // No match leaves the no-results notice; a filter with results leaves it empty.
            Assert.Equal(Localizer.Resources.GetString("MAIN_SIN_RESULTADOS"), Aviso);

            // All fields empty bring back the full lists.
            Filtrar();
            Assert.Equal(7, Filas("lb_MensajesRecibidos").Count);
            Assert.Equal(3, Filas("lb_MensajesEnviados").Count);
        }

        [Fact]
        public void UnaSolaFechaMarcadaAcotaSoloPorSuLado()
        {
            Abrir();
            Filtrar(desde: new DateTime(2026, 12, 8));
            // With only the start date checked, messages from that day on are kept: 12 and 9.
            Assert.Equal(new long[] { 12, 9 }, Filas("lb_MensajesRecibidos").Select(m => (long)m.Id));
            Filtrar(hasta: new DateTime(2026, 12, 1));
            Assert.Equal(new long[] { 1 }, Filas("lb_MensajesRecibidos").Select(m => (long)m.Id));
            // A start after the end gives the filter error notice.
            Filtrar(desde: new DateTime(2026, 12, 8), hasta: new DateTime(2026, 12, 1));
            Assert.Equal(Localizer.Resources.GetString("MAIN_FILTRO_ERROR"), Aviso);
        }

        [Fact]
        public void ActualizarMuestraUnMensajeLlegadoEntretanto()
        {
            Abrir();
            // Appends a service line: the kind, Id, sender, recipient, time and text, separated by
            // tabs.
            File.AppendAllText(Path.Combine(carpeta, "service.txt"), "dm\t13\tcarla_ruiz\tana_lopez\t2026-12-11T08:00:00\tNuevo mensaje\n");
            Pulsar("btnActualizar");
            // The refresh reads the service again: the new message is listed first and its
            // sender's count grows from 3 to 4.
            Assert.Equal(8, Filas("lb_MensajesRecibidos").Count);
            Assert.Equal("Nuevo mensaje", Filas("lb_MensajesRecibidos")[0].Text);
            Assert.Equal(4, Emisores()["carla_ruiz"]);
        }
        #endregion

        #region Contactos y opciones
        private UserListItem Contacto(int i)
        {
            return (UserListItem)Lista("lb_Contactos").Items[i];
        }

        /// <summary>
        /// Clicks row i of the contacts: a 30 px header, then 74 px rows.
        /// </summary>
        private void PulsarContacto(int fila)
        {
            Pulsar("tabContactos");
            Ventanas.Pintar(Lista("lb_Contactos"));
            // Switches to the contacts tab and paints it first, then clicks the middle of the row:
            // row 0 at y 67, row 1 at y 141.
            Ayudantes.PulsarEn(Lista("lb_Contactos"), 50, 30 + 74 * fila + 37);
        }

        private string[] CuentasGuardadas()
        {
            // Account sections are the lines starting with '['.
            return File.ReadAllLines(AppState.accountsFile).Where(l => l.StartsWith("[")).ToArray();
        }

        [Fact]
        public void LosContactosMuestranCadaCuentaOSuErrorYElegirUnaMuestraSusMensajes()
        {
            Abrir("accounts-two.ini");
            Assert.Equal(2, Lista("lb_Contactos").Items.Count);
            Assert.Equal("ana_lopez", Contacto(0).ObtenerDatosUsuario().ScreenName);
            Assert.Equal(180, Contacto(0).ObtenerDatosUsuario().NumberOfFriends);
            // Contact pictures are cached at 50 x 50.
            Assert.Equal(new System.Drawing.Size(50, 50), AppState.IconCache["ana_lopez"].Size);
            // An account whose data could not be read still gets a row, with no user data, its id
            // and the failing result.
            Assert.Null(Contacto(1).ObtenerDatosUsuario());
            Assert.Equal("bruno", Contacto(1).ObtenerUserId());
            Assert.Equal(RequestResult.Unauthorized, Contacto(1).ObtenerRequestResult());

            // Choosing the failing account shows its authorization error and no messages, and the
            // contacts button turns into remove.
            PulsarContacto(1);
            Assert.Empty(Filas("lb_MensajesRecibidos"));
            Assert.Equal(string.Format(Localizer.Resources.GetString("MAIN_ERROR_MENSAJES_AUTH"), "bruno"), Aviso);
            Assert.Equal(Localizer.Resources.GetString("MAIN_QUITAR_CONTACTO"), Control<CBotonMediano>("btnContactos").Texto);

            // Choosing the working account again brings back its 7 messages and clears the notice.
            PulsarContacto(0);
            Assert.Equal(7, Filas("lb_MensajesRecibidos").Count);
            Assert.Equal(string.Empty, Aviso);
        }

        [Fact]
        public void QuitarUnaCuentaLaSacaDelFicheroYDeLaLista()
        {
            Abrir("accounts-two.ini");
            PulsarContacto(1);
            Pulsar("btnContactos");
            // Removing asks first and names the account; after accepting only the other section
            // stays in the file, and the button goes back to add.
            Assert.Contains("bruno", Control<Label>("lblPregunta").Text);
            Aceptar();
            Assert.Equal(new[] { "[ana]" }, CuentasGuardadas());
            Assert.Single(Lista("lb_Contactos").Items);
            Assert.Equal(Localizer.Resources.GetString("MAIN_ANADIR_CONTACTO"), Control<CBotonMediano>("btnContactos").Texto);
        }

        [Fact]
        public void CerrarSesionQuitaLaCuentaActual()
        {
            Abrir("accounts-two.ini");
            // The current account's section leaves the file without a question, and its messages
            // leave the list.
            Pulsar("btnCerrarSesion");
            Assert.Equal(new[] { "[bruno]" }, CuentasGuardadas());
            Assert.Single(Lista("lb_Contactos").Items);
            Assert.Empty(Filas("lb_MensajesRecibidos"));
        }

        [Fact]
        public void AnadirUnContactoAbreElAsistente()
        {
            Abrir();
            Pulsar("tabContactos");
            // The add button opens the setup wizard modally; CerrarModal returns text starting
            // with the form's type name, and closing it adds no contact.
            string abierta = Ventanas.CerrarModal(() => Pulsar("btnContactos"));
            Assert.StartsWith("AccountSetupForm", abierta);
            Assert.Single(Lista("lb_Contactos").Items);
        }

        [Fact]
        public void AcercaDeDiceNombreYVersionYSalirCierra()
        {
            Abrir();
            // Menu items are read from the window's fields, since they have no control name to
            // look up.
            ToolStripMenuItem acercaDe = Ayudantes.Campo<ToolStripMenuItem>(ventana, "tsmiAcercaDe");
            // The about box is modal; its text must hold the product name and the current version.
            string texto = Ventanas.CerrarModal(() => acercaDe.PerformClick());
            Assert.Contains(AppState.GetProductName(), texto);
            Assert.Contains(Updater.GetCurrentVersion(), texto);
            Assert.Equal("Direct Message Manager", AppState.GetProductName());

            // Exit disposes the window, which is why Dispose checks IsDisposed.
            Ayudantes.Campo<ToolStripMenuItem>(ventana, "tsmiSalir").PerformClick();
            Assert.True(ventana.IsDisposed);
        }
        #endregion
    }
}
