namespace pelsaTra {
    using System.Drawing;
    using System.Windows.Forms;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.Drawing.Text;

    /// <summary>
    /// Estructura de imagenes de control button
    /// </summary>
    public class CEstructuraBotonSimple {
        /// <summary>
        /// Indica la imagen del centro
        /// </summary>
        private Bitmap oBmp;
        /// <summary>
        /// Indica la imagen cuando hay un control encima
        /// </summary>
        private Bitmap oBmpControlEncima;
        /// <summary>
        /// Indica el texto del boton
        /// </summary>
        private string cTexto = string.Empty;
        /// <summary>
        /// Indica la fuente del texto del boton
        /// </summary>
        private Font oFuente = new Font(@"Microsoft Sans Serif", 8F, FontStyle.Regular);
        /// <summary>
        /// Indica el color del texto del boton
        /// </summary>
        private Color oColorTexto = Color.White;
        /// <summary>
        /// Indica la cache de la ultima imagen completa generada
        /// </summary>
        private Bitmap oBmpCache;


        /// <summary>
        /// Constructor por defecto
        /// </summary>
        public CEstructuraBotonSimple() {
        }

        /// <summary>
        /// Constructor con datos
        /// </summary>
        public CEstructuraBotonSimple(Bitmap pImagen) {
            Imagen = pImagen;
        }

        /// <summary>
        /// Indica el texto del boton
        /// </summary>
        public string Texto {
            get { return cTexto; }
            set {
                cTexto = value;
                oBmpCache = null;
            }
        }

        /// <summary>
        /// Indica el color del texto
        /// </summary>
        public Color ColorTexto {
            get { return oColorTexto; }
            set {
                oColorTexto = value;
                oBmpCache = null;
            }
        }

        /// <summary>
        /// Indica la fuente del texto
        /// </summary>
        public Font Fuente {
            get { return oFuente; }
            set {
                oFuente = value;
                oBmpCache = null;
            }
        }

        /// <summary>
        /// Indica la imagen del boton
        /// </summary>
        public Bitmap Imagen {
            get { return oBmp; }
            set {
                oBmp = value;
                oBmpCache = null;
            }
        }

        /// <summary>
        /// Indica la imagen cuando el cursor esta por encima del boton
        /// </summary>
        public Bitmap ImagenHover {
            get { return oBmpControlEncima; }
            set {
                oBmpControlEncima = value;
                oBmpCache = null;
            }
        }




        /// <summary>
        /// Respondera la imagen completa del boton
        /// </summary>
        public Bitmap ObtenerImagenCompleta() {
            if(Imagen == null) {
                return null;
            }

            return CrearImagenCompleta();
        }




        /// <summary>
        /// Respondera la imagen completa del boton
        /// </summary>
        private Bitmap CrearImagenCompleta() {
            if(oBmpCache != null) {
                return oBmpCache;
            }

            // The result always has the exact size of the source image, so the button size follows
            // the file.
            Bitmap oBmp = new Bitmap(Imagen.Width, Imagen.Height, PixelFormat.Format32bppArgb);
            using(Graphics oGraph = Graphics.FromImage(oBmp)) {
                oGraph.CompositingQuality = CompositingQuality.HighQuality;
                oGraph.InterpolationMode = InterpolationMode.Bicubic;
                oGraph.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
                oGraph.Clear(Color.Transparent);

                if(Imagen != null) {
                    oGraph.DrawImage(Imagen, 0, 0);
                }

                if(ImagenHover != null) {
                    int nX = oBmp.Width / 2 - ImagenHover.Width / 2;
                    int nY = oBmp.Height / 2 - ImagenHover.Height / 2;
                    oGraph.DrawImage(ImagenHover, nX, nY);
                }

                if(!string.IsNullOrEmpty(Texto)) {
                    using(StringFormat oStringFormat = new StringFormat())
                    using(SolidBrush oBrush = new SolidBrush(ColorTexto)) {
                        oStringFormat.Alignment = System.Drawing.StringAlignment.Center;
                        oStringFormat.LineAlignment = System.Drawing.StringAlignment.Center;
                        oGraph.DrawString(Texto, Fuente, oBrush, new System.Drawing.Rectangle(0, 0, oBmp.Width, oBmp.Height), oStringFormat);
                    }
                }
            }

            // The same cached instance is returned on every later call until a setter clears it.
            oBmpCache = oBmp;
            return oBmp;
        }
    }
}
