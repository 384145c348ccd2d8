/*
 * Runs the compose dialog and the list editor against a fresh copy of the example data, then reads
 * the service file to see what a send changed. The compose tests sign in as ana_lopez with a good
 * or a bad access token and compare the status count in her user line. The list editor test adds
 * and removes items and accepts, then opens the editor twice more to check that accepted lists are
 * kept and cancelled ones are not.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Twitterizer;
using Xunit;

namespace ProgramTests
{
    /// <summary>
    /// The compose dialog and the list editor.
    /// </summary>
    public class DialogosTests
    {
        /// <summary>
        /// The default pair is expected to identify ana_lopez; any other token, as in the
        /// rejected-send test, gives Unauthorized.
        /// </summary>
        private static OAuthTokens TokensDeAna(string token = "tok-ana-7f3a")
        {
            OAuthTokens tokens = new OAuthTokens();
            tokens.AccessToken = token;
            tokens.AccessTokenSecret = "sec-ana-91c2";
            return tokens;
        }

        private static string LineaDeAna(string carpeta)
        {
            // Single fails the test if the file holds no user line for ana_lopez, or more than
            // one.
            return File.ReadAllLines(Path.Combine(carpeta, "service.txt")).Single(l => l.StartsWith("user\tana_lopez"));
        }

        [Fact]
        public void EnviarPublicaElTextoYSubeLaCuentaDeEstados()
        {
            string carpeta = Ayudantes.PrepararDatos();
            // The third argument is shown as the starting error text; send stays disabled until
            // the message box has text.
            using (TweetComposeForm dialogo = new TweetComposeForm(null, TokensDeAna(), "aviso previo"))
            {
                dialogo.Show();
                Assert.Equal("aviso previo", Ventanas.Control<TextBox>(dialogo, "txtMensajeError").Text);
                Assert.False(Ventanas.Control<Control>(dialogo, "btnEnviar").Enabled);
                Ventanas.Control<TextBox>(dialogo, "txtMensaje").Text = "Hola a todos";
                Assert.True(Ventanas.Control<Control>(dialogo, "btnEnviar").Enabled);

                Ayudantes.Pulsar(Ventanas.Control<Control>(dialogo, "btnEnviar"));
                Assert.Equal(DialogResult.OK, dialogo.DialogResult);
            }
            // A successful post raises her status count by one, to 1205, from the 1204 that the
            // rejected send leaves unchanged.
            Assert.EndsWith("\t1205\tpictures/ana.png", LineaDeAna(carpeta));
        }

        [Fact]
        public void UnEnvioRechazadoMuestraSuErrorYNoCambiaNada()
        {
            string carpeta = Ayudantes.PrepararDatos();
            // A token that matches no user makes the post fail, so the dialog shows FormatHelper's
            // text for Unauthorized and does not close with OK.
            using (TweetComposeForm dialogo = new TweetComposeForm(null, TokensDeAna("tok-falso"), string.Empty))
            {
                dialogo.Show();
                Ventanas.Control<TextBox>(dialogo, "txtMensaje").Text = "Hola";
                Ayudantes.Pulsar(Ventanas.Control<Control>(dialogo, "btnEnviar"));
                Assert.Equal(FormatHelper.GetErrorMessage(RequestResult.Unauthorized), Ventanas.Control<TextBox>(dialogo, "txtMensajeError").Text);
                Assert.NotEqual(DialogResult.OK, dialogo.DialogResult);
            }
            Assert.EndsWith("\t1204\tpictures/ana.png", LineaDeAna(carpeta));
        }

        /// <summary>
        /// Types into a text box, then clicks the button that adds its text to a list.
        /// </summary>
        private static void Escribir(Form dialogo, string caja, string boton, string texto)
        {
            Ventanas.Control<TextBox>(dialogo, caja).Text = texto;
            Ayudantes.Pulsar(Ventanas.Control<Control>(dialogo, boton));
        }

        /// <summary>
        /// The list box's items as strings, in their order.
        /// </summary>
        private static string[] Elementos(Form dialogo, string lista)
        {
            return Ventanas.Control<ListBox>(dialogo, lista).Items.Cast<object>().Select(o => o.ToString()).ToArray();
        }

        [Fact]
        public void LasListasAceptadasSeLeenAlVolverAAbrirYLasCanceladasNo()
        {
            // With null, no saved-accounts file is copied, and the settings path lies in a fresh
            // folder with no file yet, so the lists read back below can only be those this test
            // accepted.
            Ayudantes.PrepararDatos(null);
            using (ListEditorForm editor = new ListEditorForm())
            {
                editor.Show();
                Escribir(editor, "txtNuevo", "btnAñadirDisponible", "uno");
                Escribir(editor, "txtNuevo", "btnAñadirDisponible", "dos");
                Escribir(editor, "txtSeleccionado", "btnAñadirSeleccionado", "tres");
                // Index 0 is uno, the first item added, so removing it leaves only dos.
                Ventanas.Control<ListBox>(editor, "lstDisponibles").SelectedIndex = 0;
                Ayudantes.Pulsar(Ventanas.Control<Control>(editor, "btnQuitarDisponible"));
                Ayudantes.Pulsar(Ventanas.Control<Control>(editor, "btnAceptar"));
                Assert.Equal(DialogResult.OK, editor.DialogResult);
            }
            using (ListEditorForm editor = new ListEditorForm())
            {
                editor.Show();
                Assert.Equal(new[] { "dos" }, Elementos(editor, "lstDisponibles"));
                Assert.Equal(new[] { "tres" }, Elementos(editor, "lstSeleccionados"));
                Escribir(editor, "txtNuevo", "btnAñadirDisponible", "cuatro");
                // Cancel must leave the saved lists as they were, so cuatro is never read back.
                Ayudantes.Pulsar(Ventanas.Control<Control>(editor, "btnCancelar"));
            }
            using (ListEditorForm editor = new ListEditorForm())
            {
                // The editor is not shown here, so the saved lists are expected to be loaded by
                // the constructor.
                Assert.Equal(new[] { "dos" }, Elementos(editor, "lstDisponibles"));
            }
        }
    }
}
