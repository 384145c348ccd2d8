using System.Drawing;
using System.Windows.Forms;
using DMEraser;
using DMEraser.Controls.Forms;
using MiMenu;
using NorraRix;
using pelsaTra;
using Xunit;

namespace ProgramTests
{
    /// <summary>
    /// The controls library: lists, scroll bars, the base window, the splash and the progress form.
    /// </summary>
    public class ControlesTests
    {
        private static CListView ListaDe(int items, int alto)
        {
            CListView lista = new CListView();
            lista.Size = new Size(200, alto);
            for (int i = 0; i < items; i++)
            {
                lista.AddItem(new AListViewItem());
            }
            // The first paint measures the items and where they start.
            Ventanas.Pintar(lista);
            return lista;
        }

        [Fact]
        public void UnClicEnLaListaSeleccionaYMarcaElItemBajoElPuntoYLanzaLosEventos()
        {
            CListView lista = ListaDe(3, 300);
            int seleccionado = -1, marcado = -1;
            lista.OnItemSeleccionado += i => seleccionado = i;
            lista.OnItemChecked += i => marcado = i;

            // Each item is 85 px high for hit tests: y 100 lies in the second one.
            Ayudantes.PulsarEn(lista, 20, 100);

            Assert.Equal(1, seleccionado);
            Assert.Equal(1, marcado);
            Assert.Equal(1, lista.IndiceItemSeleccionado);
            Assert.True(lista.Items[1].Checked);
            Assert.True(lista.Items[1].Seleccionado);
            Assert.False(lista.Items[0].Seleccionado || lista.Items[0].Checked);
            Assert.Equal(new[] { 1 }, lista.CheckedIndices.ToArray());

            // A second click on it takes the check mark off.
            Ayudantes.PulsarEn(lista, 20, 100);
            Assert.Empty(lista.CheckedIndices);
        }

        [Fact]
        public void ArrastrarLaListaNoEsUnClic()
        {
            CListView lista = ListaDe(10, 200);
            int seleccionado = -1;
            lista.OnItemSeleccionado += i => seleccionado = i;
            MouseEventArgs abajo = new MouseEventArgs(MouseButtons.Left, 1, 20, 150, 0);
            Ayudantes.Invocar(lista, "OnMouseDown", abajo);
            Ayudantes.Invocar(lista, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 20, 100, 0));
            Ayudantes.Invocar(lista, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 20, 100, 0));

            Assert.Equal(-1, seleccionado);
            Assert.Equal(-50, Ayudantes.Campo<int>(lista, "_scroll"));
        }

        [Fact]
        public void MoverLaBarraDesplazaSuListaYLaListaMueveLaBarra()
        {
            // Ten items of 50 px drawn: 500 px of content in a 200 px list.
            CListView lista = ListaDe(10, 200);
            CScrollBar barra = new CScrollBar();
            barra.Size = new Size(14, 200);
            barra.Destino = lista;
            lista.Destino = barra;
            Ventanas.Pintar(lista);
            Ventanas.Pintar(barra);

            barra.DoScroll(10000);
            Assert.Equal(100, barra.Valor);
            Assert.Equal(200 - 500, Ayudantes.Campo<int>(lista, "_scroll"));

            lista.SetScroll(50);
            Assert.Equal(-150, Ayudantes.Campo<int>(lista, "_scroll"));

            // Dragging the list sends its position to the bar as a percentage of the travel.
            Ayudantes.Invocar(lista, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 20, 100, 0));
            Ayudantes.Invocar(lista, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 20, 250, 0));
            Assert.Equal(0, Ayudantes.Campo<int>(lista, "_scroll"));
            Assert.Equal(0, Ayudantes.Campo<int>(barra, "_ScrollPos"));
        }

        [Fact]
        public void LosBotonesDeLaBandaCierranMinimizanYRestauran()
        {
            frmBase ventana = new frmBase();
            ventana.Show();
            Rectangle normal = ventana.Bounds;
            Ayudantes.Pulsar(Ventanas.Control<Control>(ventana, "btRestaurar"));
            Assert.True(Ventanas.Esperar(() => ventana.Bounds == Screen.FromControl(ventana).WorkingArea));
            Ayudantes.Pulsar(Ventanas.Control<Control>(ventana, "btRestaurar"));
            Assert.True(Ventanas.Esperar(() => ventana.Bounds == normal));
            Ayudantes.Pulsar(Ventanas.Control<Control>(ventana, "btMinimizar"));
            Assert.True(Ventanas.Esperar(() => ventana.WindowState == FormWindowState.Minimized));

            Ayudantes.Pulsar(Ventanas.Control<Control>(ventana, "btCerrar"));
            Assert.True(ventana.IsDisposed);
        }

        [Fact]
        public void LaBandaMideLoQueDejaElDisenadorYSusBanderasOcultanBotones()
        {
            frmBase ventana = new frmBase();
            ventana.BotonMinimizar = false;
            ventana.BotonRestaurar = false;
            ventana.ClientSize = new Size(400, 200);
            ventana.Show();
            Application.DoEvents();

            Control pnApp = Ventanas.Control<Control>(ventana, "pnApp");
            Assert.Equal(new Rectangle(0, 57, 400, 143), pnApp.Bounds);
            Assert.False(Ventanas.Control<Control>(ventana, "btMinimizar").Visible);
            Assert.False(Ventanas.Control<Control>(ventana, "btRestaurar").Visible);
            Assert.True(Ventanas.Control<Control>(ventana, "btCerrar").Visible);
            ventana.Close();
        }

        [Fact]
        public void LaPantallaDeInicioMuestraElProgresoYSeVaAlOcultarla()
        {
            SplashScreen.Instance.Show();
            CSplashScreen pantalla = Ayudantes.Campo<CSplashScreen>(SplashScreen.Instance, "Form");
            Assert.True(pantalla.Visible);

            SplashScreen.Instance.SetProgress("Cargando datos", 0.5d);
            Assert.Equal("Cargando datos", pantalla.MessageText);
            Assert.Equal(0.5f, pantalla.Progress);

            SplashScreen.Instance.Hide();
            Assert.True(pantalla.IsDisposed);
            Assert.Null(Ayudantes.Campo<CSplashScreen>(SplashScreen.Instance, "Form"));
            // With no splash shown, progress goes nowhere and does not fail.
            SplashScreen.Instance.SetProgress("Nada", 1d);
        }

        [Fact]
        public void ElFormularioDeProgresoMuestraTituloEstadoYBarra()
        {
            CProgressBar barra;
            using (FormProgreso progreso = new FormProgreso("Borrando mensajes", "Mensajes"))
            {
                progreso.Show();
                Assert.Equal("Mensajes", progreso.Titulo);
                Assert.Equal("Borrando mensajes", Ventanas.Control<Label>(progreso, "lbEstado").Text);
                barra = Ventanas.Control<CProgressBar>(progreso, "progressBar1");
                Assert.True(barra.Visible);
            }
            // Closing the form stops the bar's repaint timer.
            Assert.False(Ayudantes.Campo<System.Timers.Timer>(barra, "temporizador").Enabled);
            using (FormProgreso progreso = new FormProgreso(null, null))
            {
                Assert.Equal("Procesando", progreso.Titulo);
                Assert.Equal(string.Empty, Ventanas.Control<Label>(progreso, "lbEstado").Text);
            }
        }

        [Fact]
        public void LaBarraDeProgresoMantieneElValorEnSuRango()
        {
            using (CProgressBar barra = new CProgressBar())
            {
                barra.ValorActual = 150;
                Assert.Equal(100, barra.ValorActual);
                barra.ValorMinimo = 20;
                barra.ValorActual = 5;
                Assert.Equal(20, barra.ValorActual);
                barra.ValorMaximo = 10;
                Assert.Equal(10, barra.ValorActual);
            }
        }
    }
}
