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
    public class CBotonPequeño : Control {
        /// <summary>
        /// Indica el texto que debe mostrar el control
        /// </summary>
        private string cTexto = string.Empty;
        /// <summary>
        /// Indica el buffer con la imagen del padre
        /// para evitar el efecto transparencia
        /// </summary>
        private Bitmap oBmpBackGround;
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
        private Color oColorTextoDefecto = Color.White;

        /// <summary>
        /// Indica si el control esta enfocado o no
        /// </summary>
        private bool lEnFoco;
        /// <summary>
        /// Indica si el control esta con el puntero del rato encima o no
        /// </summary>
        private bool lConRaton;
        /// <summary>
        /// Indica si el control esta pulsado o no
        /// </summary>
        private bool lBotonPulsado;
        /// <summary>
        /// Guarda la imagen cuando el boton no esta seleccionado
        /// </summary>
        private Bitmap oBmpOn;
        /// <summary>
        /// Guarda la imagen cuando el boton esta pulsado
        /// </summary>
        private Bitmap oBmpPulsado;
        /// <summary>
        /// Guarda la imagen cuando el boton esta desactivado
        /// </summary>
        private Bitmap oBmpDesactivada;
        /// <summary>
        /// Guarda la imagen cuando el cursor esta encima del boton
        /// </summary>
        private Bitmap oBmpRaton;
        /// <summary>
        /// Indica si el control esta seleccionado o no
        /// </summary>
        private bool lSeleccionado;




        /// <summary>
        /// Constructor por defecto
        /// </summary>
        public CBotonPequeño() {
            // This runs before the control has a parent or handle, so it only marks the area for
            // repaint; nothing is drawn yet.
            Invalidate();

            oStringFormat.Alignment = System.Drawing.StringAlignment.Center;
            oStringFormat.LineAlignment = System.Drawing.StringAlignment.Center;
            // Builds the face images with the current size and empty text, so every state has a
            // bitmap before the first paint.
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
        public Bitmap ImagenOn {
            get { return oBmpOn; }
            set { oBmpOn = value; }
        }

        /// <summary>
        /// Indica la imagen que se mostrara cuando el boton este pulsado
        /// </summary>
        public Bitmap ImagenPulsado {
            get { return oBmpPulsado; }
            set { oBmpPulsado = value; }
        }

        /// <summary>
        /// Indica la imagen que se mostrara cuando el boton este desactivado
        /// </summary>
        public Bitmap ImagenDesactivada {
            get { return oBmpDesactivada; }
            set { oBmpDesactivada = value; }
        }

        /// <summary>
        /// Indica la imagen que se mostrara cuando el cursor este
        /// por encima del boton
        /// </summary>
        public Bitmap ImagenRaton {
            get { return oBmpRaton; }
            set { oBmpRaton = value; }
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

            // Any size the designer or caller sets is replaced by 73 by 22, so the control never
            // keeps another size; a face image keeps its own height.
            Width = 73;
            if(ImagenOn == null) Height = 22;

            // The face images are rebuilt after every resize so that they match the forced size.
            CrearImagenCompleta();
            Invalidate();
        }

        /// <summary>
        /// Evento que se llama cuando el control debe dibujar su fondo
        /// </summary>
        /// <param name="pevent">PaintEventArgs</param>
        protected override void OnPaintBackground(System.Windows.Forms.PaintEventArgs pevent) {
            // The parent snapshot is taken only once and never cleared, so a later move, resize or
            // change in the parent still shows the old background.
            if(oBmpBackGround == null) {
                oBmpBackGround = new Bitmap(Width, Height);

                // Parent must be set before the first paint, or this line throws because Parent is
                // null.
                Bitmap oBmpCopia = new Bitmap(Parent.Width, Parent.Height);
                Parent.DrawToBitmap(oBmpCopia, new Rectangle(0, 0, Parent.Width, Parent.Height));

                Graphics oGrafico = Graphics.FromImage(oBmpBackGround);
                // Half the difference between outer and client width is taken as the side border,
                // e.g. a 816-wide form with an 800-wide client gives 8.
                int nIncremento = (Parent.Width - Parent.ClientSize.Width) / 2;
                // The top offset is the rest of the non-client height after the bottom border,
                // e.g. 639 outer, 600 client and border 8 give 31.
                int nTopIncremento = Parent.Height - Parent.ClientSize.Height - nIncremento;
                // Copies only the part of the parent snapshot that lies under this control, so the
                // button looks transparent over the parent.
                oGrafico.DrawImage(oBmpCopia, new Rectangle(0, 0, oBmpBackGround.Width, oBmpBackGround.Height), new Rectangle(Left + nIncremento, Top + nTopIncremento, oBmpBackGround.Width, oBmpBackGround.Height), GraphicsUnit.Pixel);
                oGrafico.Dispose();
                oBmpCopia.Dispose();
            }
        }

        /// <summary>
        /// Pinta el control
        /// </summary>
        /// <param name="e">PaintEventArgs</param>
        protected override void OnPaint(PaintEventArgs e) {
            // The copied parent background is drawn first so that transparent pixels in the face
            // images show what lies behind them.
            e.Graphics.DrawImage(oBmpBackGround, 0, 0);
            if(!Enabled) {
                if(ImagenDesactivada != null) {
                    e.Graphics.DrawImage(ImagenDesactivada, 0, 0);
                    return;
                } else {
                    // Clear replaces the copied background as well, so this fallback shows only
                    // the text.
                    e.Graphics.Clear(System.Drawing.Color.Transparent);
                    using(SolidBrush oBrocha = new SolidBrush(oColorTextoDefecto)) e.Graphics.DrawString(Texto, Font, oBrocha, new System.Drawing.Rectangle(0, 0, Width, Height), oStringFormat);
                    return;
                }
            } else {
                if(lBotonPulsado) {
                    if(ImagenPulsado != null) {
                        e.Graphics.DrawImage(ImagenPulsado, 0, 0);
                    } else {
                        e.Graphics.Clear(System.Drawing.Color.Yellow);
                    }
                } else if(!Seleccionado) {
                    if(lConRaton) {
                        if(ImagenRaton != null) {
                            e.Graphics.DrawImage(ImagenRaton, 0, 0);
                        } else {
                            // With no hover image, the fore and back colours are swapped for the
                            // fill and the text so the hover state stands out.
                            e.Graphics.Clear(ForeColor);
                            using(SolidBrush oBrocha = new SolidBrush(BackColor)) e.Graphics.DrawString(Texto, Font, oBrocha, new Rectangle(0, 0, Width, Height), oStringFormat);
                        }
                    } else {
                        if(ImagenOn != null) {
                            e.Graphics.DrawImage(ImagenOn, 0, 0);
                        } else {
                            e.Graphics.Clear(System.Drawing.Color.Transparent);
                            using(SolidBrush oBrocha = new SolidBrush(oColorTextoDefecto)) e.Graphics.DrawString(Texto, Font, oBrocha, new System.Drawing.Rectangle(0, 0, Width, Height), oStringFormat);
                        }
                    }
                }
            }

            // The focus dash rectangle is drawn over whichever state image was painted, 5 pixels
            // in from the top and left.
            if(lEnFoco) {
                using(Pen oPen = new Pen(Color.Gray)) {
                    oPen.DashStyle = DashStyle.Dash;
                    System.Drawing.Rectangle oRectangle = new Rectangle(0, 0, Width, Height);
                    // Width minus 12 leaves 7 pixels on the right and bottom, e.g. a 73 by 22 button
                    // gives a 61 by 10 box from (5, 5).
                    e.Graphics.DrawRectangle(oPen, oRectangle.X + 5, oRectangle.Y + 5, oRectangle.Width - 12, oRectangle.Height - 12);
                }
            }
        }

        /// <summary>
        /// Se lanza cuando el control cambia de posicion
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected override void OnLocationChanged(EventArgs e) {
            base.OnLocationChanged(e);
        }

        /// <summary>
        /// Controla cuando el boton entra en foco
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected override void OnGotFocus(EventArgs e) {
            base.OnGotFocus(e);
            // The focus flag only changes the dashed frame; the state images are left as they are.
            lEnFoco = true;
            Invalidate();
        }

        /// <summary>
        /// Controla cuando el boton pierde el foco
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected override void OnLostFocus(EventArgs e) {
            base.OnLostFocus(e);
            lEnFoco = false;
            Invalidate();
        }

        /// <summary>
        /// Evento que ocurre cuando el raton entra en el control
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected override void OnMouseEnter(EventArgs e) {
            base.OnMouseEnter(e);
            lConRaton = true;
            Invalidate();
        }

        /// <summary>
        /// Evento que ocurre cuando el raton sale del control
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected override void OnMouseLeave(EventArgs e) {
            base.OnMouseLeave(e);
            lConRaton = false;
            Invalidate();
        }

        /// <summary>
        /// Evento que ocurre cuando se pulsa un boton del raton
        /// </summary>
        /// <param name="e">MouseEventArgs</param>
        protected override void OnMouseDown(MouseEventArgs e) {
            base.OnMouseDown(e);
            // The pressed flag is set for any mouse button, not only the left one.
            lBotonPulsado = true;
            Invalidate();
        }

        /// <summary>
        /// Evento que ocurre cuando se levanta un boton del raton
        /// </summary>
        /// <param name="e">MouseEventArgs</param>
        protected override void OnMouseUp(MouseEventArgs e) {
            base.OnMouseUp(e);
            lBotonPulsado = false;
            Invalidate();
        }

        /// <summary>
        /// Controla que al pulsar el caracter del espacio o la pulsacion del intro
        /// se dispare el evento Click del control
        /// </summary>
        /// <param name="e">Teclas</param>
        protected override void OnKeyPress(KeyPressEventArgs e) {
            // Space and Enter raise Click with a synthetic left click at (0, 0), so handlers that
            // read the mouse position see the corner.
            if(e.KeyChar == ' ' || e.KeyChar == '\r') {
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
            // A new structure each time means no image cache is shared between calls; every state
            // is built again from file, and the state images it replaces are freed.
            CEstructuraBotonSimple oEstructura = new CEstructuraBotonSimple();
            oEstructura.Texto = Texto;
            oEstructura.ColorTexto = oColorTextoDefecto;
            oEstructura.Fuente = oFuenteTextoDefecto;

            try {
                // A missing or unreadable file is ignored; Imagen then stays null,
                // ObtenerImagenCompleta returns null and OnPaint uses its fallback drawing.
                oEstructura.Imagen = CEstructuraBoton.Cargar(oEstructura.Imagen, Path.Combine(AppPaths.ModuleDirectory, @"BotonOn.png"));
            } catch {
            }
            if(ImagenOn != null) ImagenOn.Dispose();
            ImagenOn = oEstructura.ObtenerImagenCompleta();

            // When the face image height differs from the control, the height is changed and the
            // method stops here; the resize that follows runs it again.
            if(ImagenOn != null && Height != ImagenOn.Height) {
                Height = ImagenOn.Height;
                Refresh();
                if(oEstructura.Imagen != null) oEstructura.Imagen.Dispose();
                return;
            }

            try {
                // The hover state is built from the same file as the normal state, so both look
                // the same.
                oEstructura.Imagen = CEstructuraBoton.Cargar(oEstructura.Imagen, Path.Combine(AppPaths.ModuleDirectory, @"BotonOn.png"));
            } catch {
            }
            if(ImagenRaton != null) ImagenRaton.Dispose();
            ImagenRaton = oEstructura.ObtenerImagenCompleta();

            try {
                oEstructura.Imagen = CEstructuraBoton.Cargar(oEstructura.Imagen, Path.Combine(AppPaths.ModuleDirectory, @"BotonPush.png"));
            } catch {
            }
            if(ImagenPulsado != null) ImagenPulsado.Dispose();
            ImagenPulsado = oEstructura.ObtenerImagenCompleta();

            try {
                // The disabled state is built from the same file as the pressed state.
                oEstructura.Imagen = CEstructuraBoton.Cargar(oEstructura.Imagen, Path.Combine(AppPaths.ModuleDirectory, @"BotonPush.png"));
            } catch {
            }
            if(ImagenDesactivada != null) ImagenDesactivada.Dispose();
            ImagenDesactivada = oEstructura.ObtenerImagenCompleta();
            if(oEstructura.Imagen != null) oEstructura.Imagen.Dispose();
        }
    }
}
