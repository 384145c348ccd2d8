namespace pelsaTra {
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Drawing.Drawing2D;
    using System.Resources;
    using System.IO;

    /// <summary>
    /// Control boton avanzado
    /// </summary>
    public class CBotonPestaña : Control {
        /// <summary>
        /// Indica el texto que debe mostrar el control
        /// </summary>
        private string cTexto = string.Empty;
        /// <summary>
        /// Indica el formato del texto
        /// </summary>
        private StringFormat oStringFormat = new StringFormat();
        /// <summary>
        /// Indica la fuente por defecto del control
        /// </summary>
        private Font oFuenteTextoDefecto = new Font(@"Microsoft Sans Serif", 8F, FontStyle.Regular);
        /// <summary>
        /// Indica el color del texto por defecto que tendra el boton
        /// </summary>
        private Color oColorTextoDefecto = Color.Black;
        /// <summary>
        /// Indica el color del texto cuando esta desactivado
        /// </summary>
        private Color oColorTextoDesactivado = Color.White;
        /// <summary>
        /// Guarda la imagen cuando el boton no esta seleccionado
        /// </summary>
        private Bitmap oBmpOn;
        /// <summary>
        /// Guarda la imagen cuando el boton esta desactivado
        /// </summary>
        private Bitmap oBmpDesactivada;
        /// <summary>
        /// Indica si el control esta seleccionado o no
        /// </summary>
        private bool lSeleccionado;


        /// <summary>
        /// Constructor por defecto
        /// </summary>
        public CBotonPestaña() {
            // This runs before the control has a parent or handle, so it only marks the area for
            // repaint.
            Invalidate();

            oStringFormat.Alignment = System.Drawing.StringAlignment.Center;
            oStringFormat.LineAlignment = System.Drawing.StringAlignment.Center;
            CrearImagenCompleta();
            Invalidate();
        }

        /// <summary>
        /// Indica el texto que mostrara el control
        /// </summary>
        public string Texto {
            get { return cTexto; }
            set {
                cTexto = value;
                CrearImagenCompleta();
                Invalidate();
            }
        }

        /// <summary>
        /// Indica la imagen que se mostrara cuando el control no este seleccionado
        /// </summary>
        public Bitmap ImagenEnabled {
            get { return oBmpOn; }
            set { oBmpOn = value; }
        }

        /// <summary>
        /// Indica la imagen que se mostrara cuando el boton este desactivado
        /// </summary>
        public Bitmap ImagenDisabled {
            get { return oBmpDesactivada; }
            set { oBmpDesactivada = value; }
        }

        /// <summary>
        /// Indica si el boton esta seleccionado
        /// </summary>
        public bool Seleccionado {
            get { return lSeleccionado; }
            set { lSeleccionado = value; }
        }

        /// <summary>
        /// Evento que se produce al crear o modificar el tamaño
        /// del control
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected override void OnResize(System.EventArgs e) {
            base.OnResize(e);

            // Any size set from outside is replaced by 160 by 29.
            Width = 160;
            Height = 29;

            CrearImagenCompleta();
            Invalidate();
        }

        /// <summary>
        /// Evento que se llama cuando el control debe dibujar su fondo
        /// </summary>
        /// <param name="pevent">PaintEventArgs</param>
        protected override void OnPaintBackground(System.Windows.Forms.PaintEventArgs pevent) {
        }

        /// <summary>
        /// Pinta el control
        /// </summary>
        /// <param name="e">PaintEventArgs</param>
        protected override void OnPaint(PaintEventArgs e) {
            if(!Enabled) {
                // With a disabled image the method returns at once; without one the fallback text
                // is drawn in white.
                if(ImagenDisabled != null) {
                    e.Graphics.DrawImage(ImagenDisabled, 0, 0);
                    return;
                } else {
                    // Clearing to Transparent on a control surface gives no see-through effect; it
                    // only wipes what was drawn before.
                    e.Graphics.Clear(System.Drawing.Color.Transparent);
                    using(SolidBrush oBrocha = new SolidBrush(oColorTextoDesactivado)) e.Graphics.DrawString(Texto, Font, oBrocha, new System.Drawing.Rectangle(0, 0, Width, Height), oStringFormat);
                }
            } else {
                if(ImagenEnabled != null) {
                    e.Graphics.DrawImage(ImagenEnabled, 0, 0);
                } else {
                    e.Graphics.Clear(BackColor);
                    using(SolidBrush oBrocha = new SolidBrush(oColorTextoDefecto)) e.Graphics.DrawString(Texto, Font, oBrocha, new System.Drawing.Rectangle(0, 0, Width, Height), oStringFormat);
                }
            }
        }

        /// <summary>
        /// Controla que al pulsar el caracter del espacio o la pulsacion del intro
        /// se dispare el evento Click del control
        /// </summary>
        /// <param name="e">Teclas</param>
        protected override void OnKeyPress(KeyPressEventArgs e) {
            if(e.KeyChar == ' ' || e.KeyChar == '\r') {
                // Space and Enter raise Click with a synthetic left click at (0, 0).
                OnClick(new MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 1, 0, 0, 0));
                e.Handled = true;
            }

            base.OnKeyPress(e);
        }



        /// <summary>
        /// Crea la imagen completa que mostrara el control tando en
        /// estado seleccionado como no seleccionado
        /// </summary>
        private void CrearImagenCompleta() {
            CEstructuraBotonSimple oEstructura = new CEstructuraBotonSimple();
            oEstructura.Texto = Texto;
            oEstructura.Fuente = oFuenteTextoDefecto;

            // Both images are loaded inside one try, so if the first file fails neither image is
            // assigned and the old ones, or null, stay in place. Each loaded file and each image
            // replaced is freed.
            try {
                oEstructura.Imagen = (Bitmap)Image.FromFile(Path.Combine(AppPaths.ModuleDirectory, @"BotonPestañaOff.png"));
                // The disabled image takes the default (black) text colour and the enabled image
                // the white one, even though the field names say the opposite.
                oEstructura.ColorTexto = oColorTextoDefecto;
                if(ImagenDisabled != null) ImagenDisabled.Dispose();
                ImagenDisabled = oEstructura.ObtenerImagenCompleta();
                oEstructura.Imagen.Dispose();

                oEstructura.ColorTexto = oColorTextoDesactivado;
                // The structure keeps the last text and font, and setting Imagen clears its cache
                // so the enabled image is built fresh.
                oEstructura.Imagen = (Bitmap)Image.FromFile(Path.Combine(AppPaths.ModuleDirectory, @"BotonPestañaOn.png"));
                if(ImagenEnabled != null) ImagenEnabled.Dispose();
                ImagenEnabled = oEstructura.ObtenerImagenCompleta();
                oEstructura.Imagen.Dispose();
            }catch{}
        }
    }
}
