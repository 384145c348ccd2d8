/*
 * Draws an animated striped progress bar from bitmaps in the module's General\DialogoEspera
 * folder. A 50 ms System.Timers timer advances a stripe offset and invalidates the panel. OnPaint
 * then draws the background, the green stripe band (shifted by that offset and clipped to the
 * filled width) and the frame into a cached buffer, and copies the buffer to the screen.
 * ValorMinimo, ValorMaximo and ValorActual keep the current value inside the range. OnResize
 * forces a 232×21 size and drops the cached bitmaps, so the next paint rebuilds them.
 */
using System.Windows.Forms;
using System.Drawing;
using System;
using System.IO;
using System.Threading;
using System.Timers;

namespace NorraRix
{
    /// <summary>
    /// Background erasing is suppressed, and all drawing goes through the off-screen buffer in
    /// OnPaint.
    /// </summary>
    public class CProgressBar : System.Windows.Forms.Panel
    {
        #region Miembros
        int _ValorMinimo;
        Thread hiloActualizacion;
        /// <summary>
        /// Off-screen bitmap the size of the panel, drawn on through graficosBuffer. When it is
        /// null, OnPaint rebuilds it together with imagenFondo.
        /// </summary>
        Bitmap imagenBuffer;
        Bitmap imagenFondo;
        Bitmap imagenProgresoVerde;
        Bitmap imagenBaseProgreso;
        Graphics graficosBuffer;
        TextureBrush pincelFondo;
        private int _ValorMaximo = 100;
        /// <summary>
        /// Starts at the maximum, so a new bar shows full until ValorActual is set.
        /// </summary>
        private int _ValorActual = 100;

        int desplazamiento;
        System.Timers.Timer temporizador;

        private bool Terminar = true;
        #endregion Miembros


        #region Métodos públicos

        public CProgressBar()
            : base()
        {
            // All three bitmaps load only if the background file exists. If it does but a bar file
            // is missing, Image.FromFile throws and the constructor fails.
            string dir = Path.Combine(AppPaths.ModuleDirectory, @"General\DialogoEspera\DialogoEsperaClaro.bmp");
            string srcBaseProgreso32 = Path.Combine(AppPaths.ModuleDirectory, @"General\DialogoEspera\BaseBarraProgreso.bmp");
            string srcBaseProgresoVerde32 = Path.Combine(AppPaths.ModuleDirectory, @"General\DialogoEspera\BaseBarraProgresoVerde.bmp");

            if (File.Exists(dir))
            {
                using (Image fondo = Image.FromFile(dir)) this.pincelFondo = new TextureBrush(fondo);
                this.imagenBaseProgreso = (Bitmap)Image.FromFile(srcBaseProgreso32);
                this.imagenProgresoVerde = (Bitmap)Image.FromFile(srcBaseProgresoVerde32);
            }

            this.hiloActualizacion = new Thread(new ThreadStart(Actualizar_Thread));
            this.hiloActualizacion.Priority = ThreadPriority.Normal;
            this.hiloActualizacion.Start();

            // Arranco el timer encargado de actualizar la barra cada x tiempo
            this.temporizador = new System.Timers.Timer();
            // Hago el timer en resposable del SO de manera automática
            this.temporizador.AutoReset = true;
            // Intervalo del Timer en milisegundos
            this.temporizador.Interval = 50;
            // Each tick runs on the bar's own thread once it has a window.
            this.temporizador.SynchronizingObject = this;

            // Hago el evento del timer
            this.temporizador.Elapsed += new System.Timers.ElapsedEventHandler(this.Actualizar_Timer);
            this.temporizador.Start();
        }


        // Valor Mínimo de la Barra
        public int ValorMinimo
        {
            get
            {
                return this._ValorMinimo;
            }
            set
            {
                // A minimum above the current value pulls the current value up to it. For example,
                // current 10 with a new minimum of 20 gives 20.
                this._ValorMinimo = value;
                if (this._ValorActual < this._ValorMinimo)
                {
                    this._ValorActual = this._ValorMinimo;
                }
                Invalidate();
            }
        }


        // Valor Máximo de la Barra
        public int ValorMaximo
        {
            get
            {
                return this._ValorMaximo;
            }
            set
            {
                // Unlike ValorMinimo, this setter does not invalidate. The change shows on the
                // next 50 ms tick.
                this._ValorMaximo = value;
                if (this._ValorActual > this._ValorMaximo)
                {
                    this._ValorActual = this._ValorMaximo;
                }
            }
        }


        // Valor Acutal de la Barra
        public int ValorActual
        {
            get
            {
                return this._ValorActual;
            }
            set
            {
                // Out-of-range values are clamped, not rejected. With a range of 0–100, setting
                // 150 stores 100 and setting -5 stores 0. No repaint is requested here.
                if (value > this._ValorMaximo)
                {
                    this._ValorActual = this._ValorMaximo;
                }
                else if (value < this._ValorMinimo)
                {
                    this._ValorActual = this._ValorMinimo;
                }
                else
                {
                    this._ValorActual = value;
                }
            }
        }
        #endregion Métodos Públicos
        #region Métodos Privados

        /// <summary>
        /// Elapsed is handed to the bar's thread through SynchronizingObject. The offset cycles from 0
        /// to 19, one step per tick, so the stripe pattern repeats every 20 × 50 ms = 1 s.
        /// </summary>
        private void Actualizar_Timer(object sender, System.Timers.ElapsedEventArgs e)
        {
            this.desplazamiento++;
            if (this.desplazamiento >= 20)
            {
                this.desplazamiento = 0;
            }
            base.Invalidate();
            // DoEvents processes pending messages, including the paint just requested, before the
            // handler returns.
            System.Windows.Forms.Application.DoEvents();
        }
        private void Actualizar_Thread()
        {
        }
        protected override void Dispose(bool disposing)
        {
            // The timer is stopped first, so no later tick invalidates the control being disposed.
            this.temporizador.Stop();
            if (this.imagenBaseProgreso != null) { this.imagenBaseProgreso.Dispose(); }
            if (this.imagenProgresoVerde != null) { this.imagenProgresoVerde.Dispose(); }
            base.Dispose(disposing);
            this.Terminar = false;
        }

        /// <summary>
        /// Left empty so the background is never erased. OnPaint copies a full-size buffer over the
        /// whole control.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // Do Nothing
        }


        /// <summary>
        /// raises the <see cref="Control.Paint"/> event.
        /// </summary>
        /// <param name="e">A <see cref="PaintEventArgs"/> that contains the event data.</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            const int ofsY = 4;

            // The buffer and background are built lazily at the current size. OnResize sets the
            // buffer to null to force a rebuild.
            if (this.imagenBuffer == null)
            {
                this.imagenBuffer = new Bitmap(this.Width, this.Height);
                this.graficosBuffer = Graphics.FromImage(this.imagenBuffer);

                this.imagenFondo = new Bitmap(this.Width, this.Height);
                if (this.pincelFondo != null)
                {
                    using (Graphics g = Graphics.FromImage(this.imagenFondo))
                    {
                        g.FillRectangle(this.pincelFondo, new Rectangle(0, 0, this.Width, this.Height));
                    }
                }
            }

            // With min 0, max 100, current 50 and width 232, the fill is 50 × 232 / 100 = 116 px;
            // with min 50, max 150 and current 100 it is the same. If ValorMaximo equals
            // ValorMinimo, the divisor is zero and this throws DivideByZeroException.
            int rellenoAvance = ((this._ValorActual - this._ValorMinimo) * this.Width) / (this._ValorMaximo - this._ValorMinimo);

            if (this.imagenFondo != null)
            {
                // The background is drawn into a 15-px strip at y 3, not across the full height.
                this.graficosBuffer.DrawImage(this.imagenFondo, new Rectangle(0, 3, this.Width, 15));
            }

            if (this.imagenProgresoVerde != null)
            {
                // The source x is 20 - desplazamiento. As the offset rises from 0 to 19, the
                // source window slides left from x 20 to x 1, so the stripes appear to move right.
                // Source and destination have the same width, so nothing is scaled: a 116-px fill
                // copies 116 px.
                this.graficosBuffer.DrawImage(this.imagenProgresoVerde, new Rectangle(0, ofsY, rellenoAvance, imagenProgresoVerde.Height), new Rectangle(20 + this.desplazamiento * -1, ofsY, rellenoAvance, imagenProgresoVerde.Height), GraphicsUnit.Pixel);
            }


            if (this.imagenBaseProgreso != null)
            {
                this.graficosBuffer.DrawImage(this.imagenBaseProgreso, 0, 0);
            }

            e.Graphics.DrawImage(this.imagenBuffer, 0, 0);
        }

        protected override void OnResize(EventArgs eventargs)
        {
            // The three cached objects are freed only when a buffer exists, because OnPaint
            // creates imagenFondo together with it.
            if (this.imagenBuffer != null)
            {
                this.graficosBuffer.Dispose();
                this.imagenBuffer.Dispose();
                this.imagenFondo.Dispose();
            }
            this.imagenBuffer = null;
            // Every resize is turned back into 232×21. The nested resize this causes finds the
            // buffer already null.
            this.Width = 232;
            this.Height = 21;

            this.Invalidate();

        }

        #endregion Métodos Privados

    }


}
