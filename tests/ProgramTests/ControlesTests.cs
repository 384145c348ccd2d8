/*
 * Drives the controls library's lists, scroll bars, framed window, splash screen, progress form
 * and picture-built buttons through their protected event raisers and private fields, which
 * Ayudantes and Ventanas reach by reflection. Many tests build controls with no message loop and
 * paint them by calling OnPaint into a throwaway bitmap, then read offsets, pixels or raised
 * events. Tests that need window handles, timers or posted work show a form and pump messages
 * through Ventanas.Esperar. ListaDe paints once before returning, and the item positions and
 * scroll limits that later steps read depend on that paint having run.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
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
        /// <summary>
        /// Builds a list that is 200 px wide and alto high, holding the given number of empty
        /// items; hit tests and scroll limits are read only after the paint below.
        /// </summary>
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
            // Both start at -1, so the asserts below also prove that each event was raised and
            // carried index 1.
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
            // CheckedIndices must hold exactly the one checked index, with no duplicate from the
            // select step.
            Assert.Equal(new[] { 1 }, lista.CheckedIndices.ToArray());

            // A second click on it takes the check mark off.
            Ayudantes.PulsarEn(lista, 20, 100);
            // The second click on the same item is expected to toggle the check off, not to add
            // the index again.
            Assert.Empty(lista.CheckedIndices);
        }

        /// <summary>
        /// A press, a move of 50 px upward and a release count as a drag: no selection event fires,
        /// and the list's offset follows the pointer instead.
        /// </summary>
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
            // Pressed at y 150 and released at y 100, so the offset becomes 100 - 150 = -50.
            Assert.Equal(-50, Ayudantes.Campo<int>(lista, "_scroll"));
        }

        [Fact]
        public void LosItemsYLaCabeceraSePintanDondeSeLesDice()
        {
            // Two items of 50 px: the second one's frame ends at y 100.
            CListView lista = ListaDe(2, 300);
            // _bmp is the list's own paint buffer; green at (100, 100) is where the test expects
            // the second item's frame to be drawn.
            Assert.Equal(Color.Green.ToArgb(), Ayudantes.Campo<Bitmap>(lista, "_bmp").GetPixel(100, 100).ToArgb());

            // The header goes at x 2, below the 36 px title.
            CListView conCabecera = new CListView { Size = new Size(200, 300), Titulo = "Mensajes", TituloFont = SystemFonts.DefaultFont, CabeceraItems = new AListViewCabecera() };
            // The header is expected at (2, 60), below the title, in the same buffer.
            Ventanas.Pintar(conCabecera);
            Assert.Equal(Color.Green.ToArgb(), Ayudantes.Campo<Bitmap>(conCabecera, "_bmp").GetPixel(2, 60).ToArgb());
        }

        /// <summary>
        /// Scrolls to the end, adds an eleventh item and repaints, then scrolls to the end again,
        /// so the second SetScroll(100) must use the new content height and not the one measured
        /// before the item was added.
        /// </summary>
        [Fact]
        public void UnItemAnadidoConLaListaDesplazadaSigueAlAlcance()
        {
            CListView lista = ListaDe(10, 200);
            lista.SetScroll(100);
            lista.AddItem(new AListViewItem());
            Ventanas.Pintar(lista);

            // 550 px of content in 200 px: the end is at -350.
            lista.SetScroll(100);
            Assert.Equal(200 - 550, Ayudantes.Campo<int>(lista, "_scroll"));
        }

        /// <summary>
        /// A partner that notes the thread each position arrives on.
        /// </summary>
        private sealed class Pareja : IScrollable
        {
            /// <summary>
            /// The bar writes to this list and the test's wait reads it, so every access is locked
            /// on the list.
            /// </summary>
            public readonly List<int> Hilos = new List<int>();

            public void SetScroll(decimal nPorcentaje)
            {
                // Only the calling thread is kept, so the test can compare it with its own.
                lock (Hilos) { Hilos.Add(Thread.CurrentThread.ManagedThreadId); }
            }
        }

        /// <summary>
        /// Holds the down arrow of a bar on a shown form and waits for at least three positions,
        /// each of which must arrive on the test's thread, which created the form.
        /// </summary>
        [Fact]
        public void MantenerUnaFlechaDesplazaDesdeElHiloDeLaVentanaYUnaBarraHorizontalNoTieneFlechas()
        {
            using (Form ventana = new Form())
            {
                CScrollBar barra = new CScrollBar { Size = new Size(14, 200) };
                Pareja pareja = new Pareja();
                barra.Destino = pareja;
                ventana.Controls.Add(barra);
                ventana.Show();
                Ventanas.Pintar(barra);

                // The down arrow is the 1 px picture in the bottom corner.
                Ayudantes.Invocar(barra, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 13, 199, 0));
                // Esperar pumps messages between checks, which lets work queued on this thread run
                // while the arrow is held; three seconds with fewer than three positions fails the
                // test.
                Assert.True(Ventanas.Esperar(() => { lock (pareja.Hilos) { return pareja.Hilos.Count >= 3; } }));
                Ayudantes.Invocar(barra, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 13, 199, 0));
                // Holding the down arrow is expected to move the bar off 0.
                Assert.True(barra.Valor > 0);
                lock (pareja.Hilos) { Assert.All(pareja.Hilos, h => Assert.Equal(Thread.CurrentThread.ManagedThreadId, h)); }
            }

            // A click on a horizontal bar, which has no arrows, moves nothing.
            CScrollBar horizontal = new CScrollBar { Modo = CScrollBar.EModo.Horizontal };
            // Only the call is raised, on a bar that is never shown or painted; Valor staying 0 is
            // the check.
            Ayudantes.Invocar(horizontal, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
            Assert.Equal(0, horizontal.Valor);
        }

        /// <summary>
        /// The bar and the list name each other as Destino, so moving either one must move the
        /// other.
        /// </summary>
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

            // A request far past the travel is clamped: the bar stops at 100 and the list stops at
            // its end, 200 - 500 = -300.
            barra.DoScroll(10000);
            Assert.Equal(100, barra.Valor);
            Assert.Equal(200 - 500, Ayudantes.Campo<int>(lista, "_scroll"));

            // SetScroll takes a percentage: 50 percent of the -300 travel is -150.
            lista.SetScroll(50);
            Assert.Equal(-150, Ayudantes.Campo<int>(lista, "_scroll"));

            // Dragging the list sends its position to the bar as a percentage of the travel.
            Ayudantes.Invocar(lista, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 20, 100, 0));
            Ayudantes.Invocar(lista, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 20, 250, 0));
            // The drag moves the content by 250 - 100 = 150 px, from -150 to 0, which is the top,
            // so the bar is expected at position 0 too.
            Assert.Equal(0, Ayudantes.Campo<int>(lista, "_scroll"));
            Assert.Equal(0, Ayudantes.Campo<int>(barra, "_ScrollPos"));
        }

        /// <summary>
        /// btRestaurar toggles between filling the working area of the window's screen and the
        /// bounds the window had before; each change is awaited because it goes through window
        /// messages.
        /// </summary>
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
            // Closing a form that was shown without being modal disposes it, which is what
            // IsDisposed reflects.
            Assert.True(ventana.IsDisposed);
        }

        /// <summary>
        /// With both flags off, only the close button stays visible, and pnApp is expected to start
        /// 57 px down and take the rest of the 400 x 200 client area: 200 - 57 = 143.
        /// </summary>
        [Fact]
        public void LaBandaMideLoQueDejaElDisenadorYSusBanderasOcultanBotones()
        {
            frmBase ventana = new frmBase();
            ventana.BotonMinimizar = false;
            ventana.BotonRestaurar = false;
            ventana.ClientSize = new Size(400, 200);
            ventana.Show();
            // One pass over the message queue lets layout run after Show, before any bounds are
            // read.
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
            // SplashScreen.Instance keeps its window in the private field Form: Show fills it, and
            // Hide disposes the window and sets the field back to null.
            CSplashScreen pantalla = Ayudantes.Campo<CSplashScreen>(SplashScreen.Instance, "Form");
            Assert.True(pantalla.Visible);

            SplashScreen.Instance.SetProgress("Cargando datos", 0.5d);
            Assert.Equal("Cargando datos", pantalla.MessageText);
            // The progress is given as a double and is read back as the float 0.5.
            Assert.Equal(0.5f, pantalla.Progress);

            SplashScreen.Instance.Hide();
            Assert.True(pantalla.IsDisposed);
            Assert.Null(Ayudantes.Campo<CSplashScreen>(SplashScreen.Instance, "Form"));
            // With no splash shown, progress goes nowhere and does not fail.
            SplashScreen.Instance.SetProgress("Nada", 1d);
        }

        /// <summary>
        /// FormProgreso takes the status text first and the title second; null for both falls back
        /// to the title Procesando and an empty status.
        /// </summary>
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

                // The stripe moves through repaints asked from the window's own thread.
                List<int> hilos = new List<int>();
                // Each repaint request records the thread it was raised on, so the test can check
                // that the timer's work reaches the thread that created the form.
                barra.Invalidated += delegate { lock (hilos) { hilos.Add(Thread.CurrentThread.ManagedThreadId); } };
                Assert.True(Ventanas.Esperar(() => { lock (hilos) { return hilos.Count >= 3; } }));
                lock (hilos) { Assert.All(hilos, h => Assert.Equal(Thread.CurrentThread.ManagedThreadId, h)); }
            }
            // Closing the form stops the bar's repaint timer.
            Assert.False(Ayudantes.Campo<System.Timers.Timer>(barra, "temporizador").Enabled);
            using (FormProgreso progreso = new FormProgreso(null, null))
            {
                Assert.Equal("Procesando", progreso.Titulo);
                Assert.Equal(string.Empty, Ventanas.Control<Label>(progreso, "lbEstado").Text);
            }
        }

        /// <summary>
        /// The value is clamped each time it or a bound changes: 150 falls to the default top of
        /// 100, 5 rises to the new minimum 20, and lowering the maximum to 10 pulls the value down
        /// to 10.
        /// </summary>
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

        [Fact]
        public void LaImagenCompuestaSigueAlAnchoPedidoYALaImagenDeEncima()
        {
            // Side pieces alone give the height.
            CEstructuraBoton estructura = new CEstructuraBoton();
            estructura.ImagenLeft = new Bitmap(5, 20);
            estructura.ImagenRight = new Bitmap(5, 20);
            // The width comes from the request and the height from the 20 px side pieces.
            Assert.Equal(new Size(30, 20), estructura.ObtenerImagenCompleta(30).Size);
            Assert.Equal(50, estructura.ObtenerImagenCompleta(50).Width);

            // A picture set on top after a build shows in the next one, centred.
            Bitmap encima = new Bitmap(2, 2);
            using (Graphics g = Graphics.FromImage(encima)) { g.Clear(Color.Red); }
            estructura.ImagenHover = encima;
            // The 2 x 2 red picture set after the first build must appear centred, at (25, 10) of
            // 50 x 20, so each call to ObtenerImagenCompleta has to take ImagenHover into account,
            // not only the first call.
            Assert.Equal(Color.Red.ToArgb(), estructura.ObtenerImagenCompleta(50).GetPixel(25, 10).ToArgb());

            CEstructuraBotonSimple simple = new CEstructuraBotonSimple(new Bitmap(20, 20));
            // This build runs before the hover picture is set, which is the case the next assert
            // checks.
            simple.ObtenerImagenCompleta();
            simple.ImagenHover = encima;
            Assert.Equal(Color.Red.ToArgb(), simple.ObtenerImagenCompleta().GetPixel(10, 10).ToArgb());
        }

        [Fact]
        public void UnBotonPequenoTomaElAltoDeSuImagen()
        {
            // Writes a 73 x 30 BotonOn.png in the folder of the library's assembly before the
            // button is created; the file is deleted even when the assert fails.
            string imagen = Path.Combine(Path.GetDirectoryName(typeof(CBotonPequeño).Assembly.Location), "BotonOn.png");
            using (Bitmap cara = new Bitmap(73, 30)) { cara.Save(imagen, ImageFormat.Png); }
            try
            {
                CBotonPequeño boton = new CBotonPequeño();
                boton.Size = new Size(100, 40);
                // The requested 100 x 40 is expected to give way to the picture's size.
                Assert.Equal(new Size(73, 30), boton.Size);
            }
            finally
            {
                File.Delete(imagen);
            }
        }

        [Fact]
        public void LosBotonesAvisanASusSuscriptoresYLaPestanaSeRepintaConSuTexto()
        {
            // For both button types, the down, up and focus raisers and a change of Location must
            // each reach their standard event once, in that order.
            foreach (Control boton in new Control[] { new CBoton(), new CBotonPequeño() })
            {
                List<string> avisos = new List<string>();
                boton.MouseDown += delegate { avisos.Add("abajo"); };
                boton.MouseUp += delegate { avisos.Add("arriba"); };
                boton.GotFocus += delegate { avisos.Add("foco"); };
                boton.LocationChanged += delegate { avisos.Add("sitio"); };
                Ayudantes.Invocar(boton, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));
                Ayudantes.Invocar(boton, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));
                Ayudantes.Invocar(boton, "OnGotFocus", EventArgs.Empty);
                boton.Location = new Point(5, 5);
                Assert.Equal(new[] { "abajo", "arriba", "foco", "sitio" }, avisos.ToArray());
            }

            using (Form ventana = new Form())
            {
                CBotonPestaña pestana = new CBotonPestaña();
                ventana.Controls.Add(pestana);
                ventana.Show();
                Application.DoEvents();
                bool repintada = false;
                pestana.Invalidated += delegate { repintada = true; };
                // Setting Texto on a shown tab is expected to request a repaint, which Invalidated
                // reports.
                pestana.Texto = "Contactos";
                Assert.True(repintada);
            }
        }

        /// <summary>
        /// Paints the panel and the button's background once, so each holds a bitmap of its current
        /// size, then resizes both; the old bitmaps must then be disposed.
        /// </summary>
        [Fact]
        public void AlCambiarDeTamanoElPanelYElBotonLiberanSusCopias()
        {
            using (Form ventana = new Form())
            {
                CPanelOscuro panel = new CPanelOscuro { Size = new Size(100, 80) };
                CBotonMas boton = new CBotonMas { Size = new Size(100, 28) };
                ventana.Controls.Add(panel);
                ventana.Controls.Add(boton);
                ventana.Show();
                Ventanas.Pintar(panel);
                using (Bitmap b = new Bitmap(100, 28))
                using (Graphics g = Graphics.FromImage(b))
                {
                    // Raising OnPaintBackground gives the button its BitMapFondo before it is read
                    // below.
                    Ayudantes.Invocar(boton, "OnPaintBackground", new PaintEventArgs(g, boton.ClientRectangle));
                }
                Bitmap buffer = panel.oBuffer;
                Bitmap fondo = Ayudantes.Campo<Bitmap>(boton, "BitMapFondo");

                panel.Size = new Size(120, 90);
                boton.Width = 120;

                // A freed bitmap no longer gives its size.
                Assert.Throws<ArgumentException>(() => buffer.Width);
                // A disposed GDI+ bitmap throws ArgumentException when asked for its Width, so
                // both throws show that the copies were released.
                Assert.Throws<ArgumentException>(() => fondo.Width);
            }
        }
    }
}
