/*
 * Checks the program's support pieces one at a time: a sectioned key-value file written and read
 * back, the interface language saved into it, elapsed-time and error texts, cover-cropping of
 * images, version number parsing, hidden string lookup, the update dialog, the account setup
 * wizard, the ordering of signed request parameters and an update check against a local version
 * list. Tests that change shared static state, such as the UI culture, the version list address or
 * the update folder, keep the old value and restore it in a finally block, so later tests see it
 * unchanged.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Twitterizer;
using Xunit;

namespace ProgramTests
{
    /// <summary>
    /// The program's settings store, language, formats, hidden strings, update dialog and wizard.
    /// </summary>
    public class ProgramaTests
    {
        [Fact]
        public void ElIdiomaSeGuardaEnLaConfiguracionYCambiaLaCulturaDeLaInterfaz()
        {
            // Passing null prepares a data folder with no saved accounts, the same call the main
            // window test for no accounts uses.
            Ayudantes.PrepararDatos(null);
            // The UI culture belongs to the thread and would leak into later tests on it, so it is
            // kept here and restored in the finally block.
            CultureInfo antes = Thread.CurrentThread.CurrentUICulture;
            try
            {
                AppState.SetCulture("en");
                Assert.Equal("en", Thread.CurrentThread.CurrentUICulture.Name);
                Assert.Equal("en", IdiomaGuardado());

                // A second language must replace the saved value, not add another one.
                AppState.SetCulture("fr");
                Assert.Equal("fr", IdiomaGuardado());
                // After two changes the file still holds exactly one key=value line.
                Assert.Single(File.ReadAllLines(AppState.settingsFile), l => l.Contains("="));
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = antes;
            }
        }

        private static string IdiomaGuardado()
        {
            // A fresh dictionary loaded from disk proves the value was written to the file and
            // does not just sit in AppState's memory.
            NamedEntryDictionary configuracion = new NamedEntryDictionary(AppState.settingsFile);
            configuracion.Cargar();
            // The section and key names come from hidden string codes; the returned value is the
            // saved culture name.
            return configuracion[StringLookup.DecodeString(-1993582611)][StringLookup.DecodeString(-1993583917)];
        }

        [Fact]
        public void ElFicheroDeSeccionesSeLeeComoSeEscribio()
        {
            string carpeta = Ayudantes.PrepararDatos(null);
            // The subfolder does not exist yet, so Guardar has to create it, and Existe is false
            // before the first save.
            string ruta = Path.Combine(carpeta, "nueva", "datos.ini");
            NamedEntryDictionary escrito = new NamedEntryDictionary(ruta);
            Assert.False(escrito.Existe());
            // A value that holds its own '=' and an empty value must both come back unchanged.
            escrito["uno"]["clave"] = "valor=con igual";
            escrito["dos"]["a"] = "1";
            escrito["dos"]["b"] = string.Empty;
            escrito.Guardar();

            NamedEntryDictionary leido = new NamedEntryDictionary(ruta);
            Assert.True(leido.Existe());
            leido.Cargar();
            // Sections are read back in the order they were first written.
            Assert.Equal(new[] { "uno", "dos" }, new System.Collections.Generic.List<string>(leido.Keys).ToArray());
            Assert.Equal("valor=con igual", leido["uno"]["clave"]);
            Assert.Equal(string.Empty, leido["dos"]["b"]);
        }

        [Fact]
        public void UnaSeccionQueNoExisteSaleVaciaYSeGuardaLoQueSeEscribeEnElla()
        {
            string ruta = Path.Combine(Ayudantes.PrepararDatos(null), "datos.ini");
            NamedEntryDictionary datos = new NamedEntryDictionary(ruta);
            // Indexing a missing section yields an empty one instead of throwing, and values
            // written into it are kept on save.
            Assert.Empty(datos["nada"]);
            datos["nada"]["k"] = "v";
            datos.Guardar();
            NamedEntryDictionary leido = new NamedEntryDictionary(ruta);
            leido.Cargar();
            Assert.Equal("v", leido["nada"]["k"]);
        }

        [Fact]
        public void ElTiempoTranscurridoDaLaMayorUnidadEntera()
        {
            DateTime ahora = DateTime.Now;
            // Each case adds a smaller unit to show it is dropped: 2 days and 5 hours reads as 2
            // days.
            Assert.Equal("hace 2 días", FormatHelper.FormatElapsed(ahora.AddDays(-2).AddHours(-5)));
            Assert.Equal("hace 3 h", FormatHelper.FormatElapsed(ahora.AddHours(-3).AddMinutes(-5)));
            Assert.Equal("hace 7 min", FormatHelper.FormatElapsed(ahora.AddMinutes(-7).AddSeconds(-5)));
            Assert.Equal("hace 20 s", FormatHelper.FormatElapsed(ahora.AddSeconds(-20)));
            // A time in the future gives the under-one-second text, not a negative count.
            Assert.Equal("hace menos de un segundo", FormatHelper.FormatElapsed(ahora.AddMinutes(5)));
        }

        [Fact]
        public void CadaResultadoTieneSuTextoDeErrorYElRestoElGenerico()
        {
            // Success and FileNotFound share the generic text; only Unauthorized and
            // ConnectionFailure have their own.
            Assert.Equal("No existe", FormatHelper.GetErrorMessage(RequestResult.Success));
            Assert.Equal("No existe", FormatHelper.GetErrorMessage(RequestResult.FileNotFound));
            Assert.Equal("La autorización no existe", FormatHelper.GetErrorMessage(RequestResult.Unauthorized));
            Assert.Equal("No se ha podido autenticar", FormatHelper.GetErrorMessage(RequestResult.ConnectionFailure));
        }

        [Fact]
        public void LaImagenCubreElTamanoYRecortaLoQueSobraPorIgualAAmbosLados()
        {
            // 100 x 50: left half red, right half blue; covering 50 x 50 keeps x 25 to 75.
            Bitmap origen = new Bitmap(100, 50);
            using (Graphics g = Graphics.FromImage(origen))
            {
                g.FillRectangle(Brushes.Red, 0, 0, 50, 50);
                g.FillRectangle(Brushes.Blue, 50, 0, 50, 50);
            }
            // Fill scale is max(50/100, 50/50) = 1, so the image keeps its size and 25 px are cut
            // from each side; output x 10 and 40 read source x 35 (red) and 65 (blue).
            Bitmap resultado = (Bitmap)FormatHelper.ResizeImageToFill(origen, 50, 50);
            Assert.Equal(new Size(50, 50), resultado.Size);
            Assert.Equal(Color.Red.ToArgb(), resultado.GetPixel(10, 25).ToArgb());
            Assert.Equal(Color.Blue.ToArgb(), resultado.GetPixel(40, 25).ToArgb());

            // 20 x 10 into 40 x 40: scaled by 4 to 80 x 40, so only x 20 to 60 of it shows.
            Bitmap pequeno = new Bitmap(20, 10);
            using (Graphics g = Graphics.FromImage(pequeno))
            {
                g.FillRectangle(Brushes.Red, 0, 0, 5, 10);
                g.FillRectangle(Brushes.Lime, 5, 0, 10, 10);
                g.FillRectangle(Brushes.Blue, 15, 0, 5, 10);
            }
            // Output x 2 and 37 map to source x (2+20)/4 = 5.5 and (37+20)/4 = 14.25, both inside
            // the lime band, so neither red nor blue may show at the edges.
            Bitmap ampliado = (Bitmap)FormatHelper.ResizeImageToFill(pequeno, 40, 40);
            Assert.Equal(new Size(40, 40), ampliado.Size);
            Assert.Equal(Color.Lime.ToArgb(), ampliado.GetPixel(2, 20).ToArgb());
            Assert.Equal(Color.Lime.ToArgb(), ampliado.GetPixel(37, 20).ToArgb());
        }

        [Fact]
        public void LaVersionSeLeePorPartesYUnaPartePerdidaCuentaCero()
        {
            // Each part takes five decimal places: 1, 00002, 00003 and 00004 joined give
            // 1000020000300004, so no part can carry into the one before it.
            Assert.Equal(1000020000300004L, Updater.ParseVersion("1.2.3.4"));
            Assert.True(Updater.ParseVersion("1.3.0.0") > Updater.ParseVersion("1.2.9.9"));
            // A part of 10 or more stays within its own place.
            Assert.True(Updater.ParseVersion("1.0.1.0") > Updater.ParseVersion("1.0.0.10"));
            Assert.True(Updater.ParseVersion("1.2.0.0") > Updater.ParseVersion("1.1.15.0"));
            // Missing trailing parts count as zero, and null gives 0.
            Assert.Equal(Updater.ParseVersion("2.1.0.0"), Updater.ParseVersion("2.1"));
            Assert.Equal(0, Updater.ParseVersion(null));
        }

        [Fact]
        public void UnaCadenaOcultaSinSuRecursoEsSuFormaHexadecimal()
        {
            // With no resource for the code, the lookup returns the code's 32-bit value as eight
            // upper-case hex digits.
            Assert.Equal("892C5943", StringLookup.DecodeString(-1993582269));
            // AppState.Fuente must equal this same lookup result.
            Assert.Equal(AppState.Fuente, StringLookup.DecodeString(-1993582269));
        }

        [Fact]
        public void ElDialogoDeActualizacionMuestraLasVersionesLasNotasYAceptarOCancelar()
        {
            // Show creates the child controls so they can be found by name.
            using (UpdateDialog dialogo = new UpdateDialog("1.0.0.0", "1.2.0.0", "Arreglos varios"))
            {
                dialogo.Show();
                Assert.Contains("1.0.0.0", Ventanas.Control<Label>(dialogo, "lblVersionActual").Text);
                Assert.Contains("1.2.0.0", Ventanas.Control<Label>(dialogo, "lblVersionServidor").Text);
                Assert.Equal("Arreglos varios", Ventanas.Control<TextBox>(dialogo, "txtNotas").Text);
                // Each button sets DialogResult; the Cancel click after OK must replace the
                // result.
                Ayudantes.Pulsar(Ventanas.Control<Control>(dialogo, "btnAceptar"));
                Assert.Equal(DialogResult.OK, dialogo.DialogResult);
                Ayudantes.Pulsar(Ventanas.Control<Control>(dialogo, "btnCancelar"));
                Assert.Equal(DialogResult.Cancel, dialogo.DialogResult);
            }
        }

        [Fact]
        public void ElAsistenteAbreEnSuPrimeraPantallaYSiAutorizarFallaLoDiceYSeQuedaAhi()
        {
            using (AccountSetupForm asistente = new AccountSetupForm())
            {
                asistente.Show();
                Control primera = Ventanas.Control<Control>(asistente, "892C4C09");
                Control segunda = Ventanas.Control<Control>(asistente, "892C4CCB");
                Assert.True(primera.Visible);
                Assert.False(segunda.Visible);

                // The authorize click fails and opens a modal message; CerrarModal closes it and
                // returns its text, which must not be null.
                string aviso = Ventanas.CerrarModal(() => Ayudantes.Pulsar(Ventanas.Control<Control>(asistente, "892C4C3C")));

                Assert.NotNull(aviso);
                // After the failure the wizard stays on its first screen.
                Assert.True(primera.Visible);
                Assert.False(segunda.Visible);
                // The consumer pair was set for the request, then cleared when it failed.
                Assert.Equal(string.Empty, Ayudantes.Campo<TwitterSession>(asistente, "objAccount").GetConsumerKey());
            }
        }

        /// <summary>
        /// Reaches the comparer that puts the signed parameters in order.
        /// </summary>
        private sealed class Firma : SignedRequestBase
        {
            /// <summary>
            /// Returns the comparer's sign for two name/value pairs: negative when the first sorts
            /// before the second.
            /// </summary>
            public static int Comparar(string nombre1, string valor1, string nombre2, string valor2)
            {
                return new QueryParameterComparer().Compare(new QueryParameter(nombre1, valor1), new QueryParameter(nombre2, valor2));
            }
        }

        [Fact]
        public void LosParametrosFirmadosSeOrdenanPorSusCodigos()
        {
            // Upper case comes before lower case, in names and then in values.
            Assert.True(Firma.Comparar("Z", "1", "a", "1") < 0);
            // The names tie, so the values decide: 'B' (66) comes before 'a' (97) by character
            // code.
            Assert.True(Firma.Comparar("a", "B", "a", "a") < 0);
        }

        [Fact]
        public void UnaListaDeVersionesSinVersionNoEsNuevaYLoDice()
        {
            string carpeta = Ayudantes.PrepararDatos(null);
            string versiones = Path.Combine(carpeta, "versiones.txt");
            // The list has notes but no version number, which must not count as a newer version.
            File.WriteAllText(versiones, "Notas de la version\nsin numero\n");
            string url = AppState.VersionInfoUrl, actualizaciones = AppState.updateFolder;
            // A file URI sends the version check to the local list, and a scratch update folder
            // keeps downloads inside the test data.
            AppState.VersionInfoUrl = new Uri(versiones).AbsoluteUri;
            AppState.updateFolder = Path.Combine(carpeta, "actualizar");
            try
            {
                // The check must report through a modal message; CerrarModal returns its text.
                Assert.NotNull(Ventanas.CerrarModal(() => Updater.CheckForUpdates(true)));
            }
            finally
            {
                AppState.VersionInfoUrl = url;
                AppState.updateFolder = actualizaciones;
            }
        }
    }
}
