namespace pelsaTra {
    using System.Drawing;
    using System.Windows.Forms;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.Drawing.Text;

    /// <summary>
    /// Estructura de imagenes de control button
    /// </summary>
    public class CEstructuraBoton {
        /// <summary>
        /// Indica la imagen izquierda de un boton
        /// </summary>
        private Bitmap oBmpIzquierda;
        /// <summary>
        /// Indica la imagen derecha de un boton
        /// </summary>
        private Bitmap oBmpDerecha;
        /// <summary>
        /// Indica la imagen del centro
        /// </summary>
        private Bitmap oBmpCentro;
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
        public CEstructuraBoton() {
        }

        /// <summary>
        /// Constructor con datos
        /// </summary>
        /// <param name="pIzquierda">Imagen Left</param>
        /// <param name="pCentro">Imagen Center</param>
        /// <param name="pDerecha">Imagen Right</param>
        public CEstructuraBoton(Bitmap pIzquierda, Bitmap pCentro, Bitmap pDerecha) {
            ImagenLeft = pIzquierda;
            ImagenCenter = pCentro;
            ImagenRight = pDerecha;
        }

        /// <summary>
        /// Indica el texto del boton
        /// </summary>
        public string Texto {
            get { return cTexto; }
            set {
                cTexto = value;
                // Each setter that affects the drawn result clears the cache so the next request
                // builds a new image.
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
        /// Indica la imagen izquierda del boton
        /// </summary>
        public Bitmap ImagenLeft {
            get { return oBmpIzquierda; }
            set {
                oBmpIzquierda = value;
                oBmpCache = null;
            }
        }

        /// <summary>
        /// Indica la imagen derecha de un boton
        /// </summary>
        public Bitmap ImagenRight {
            get {return oBmpDerecha;}
            set {
                oBmpDerecha = value;
                oBmpCache = null;
            }
        }

        /// <summary>
        /// Indica la imagen del centro de un boton
        /// </summary>
        public Bitmap ImagenCenter {
            get { return oBmpCentro; }
            set {
                oBmpCentro = value;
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
        /// Loads a piece from file and frees the piece it replaces. A failed load throws before
        /// anything is freed, so the caller keeps the previous piece.
        /// </summary>
        /// <param name="anterior">Pieza que se sustituye</param>
        /// <param name="ruta">Fichero de la nueva pieza</param>
        public static Bitmap Cargar(Bitmap anterior, string ruta) {
            Bitmap pieza = (Bitmap)Image.FromFile(ruta);
            if(anterior != null) {
                anterior.Dispose();
            }
            return pieza;
        }

        /// <summary>
        /// Frees the pieces once the images built from them are no longer needed.
        /// </summary>
        public void LiberarPiezas() {
            foreach(Bitmap oPieza in new Bitmap[] { ImagenLeft, ImagenCenter, ImagenRight, ImagenHover }) {
                if(oPieza != null) {
                    oPieza.Dispose();
                }
            }
        }

        /// <summary>
        /// Respondera la imagen completa del boton
        /// </summary>
        /// <param name="nWidth">Ancho total del boton</param>
        public Bitmap ObtenerImagenCompleta(int nWidth){
            // Null is returned only when all three pieces are missing.
            if(ImagenCenter == null && ImagenLeft == null && ImagenRight == null) {
                return null;
            }

            return CrearImagenCompleta(nWidth);
        }

        /// <summary>
        /// Respondera la imagen completa del boton
        /// </summary>
        /// <param name="nWidth">Ancho total del boton</param>
        /// <param name="cTexto">Texto sobreescrito</param>
        public Bitmap ObtenerImagenCompleta(int nWidth, string cTexto) {
            // The text override is stored on the object, so later calls without text keep using
            // it.
            Texto = cTexto;
            return ObtenerImagenCompleta(nWidth);
        }



        /// <summary>
        /// Respondera la imagen completa del boton
        /// </summary>
        /// <param name="nWidth">Ancho total del boton</param>
        private Bitmap CrearImagenCompleta(int nWidth) {
            // The cache holds the image for one width; another width builds a new image.
            if(oBmpCache != null && oBmpCache.Width == nWidth) {
                return oBmpCache;
            }
            // A zero or negative width gives null.
            if(nWidth <= 0) {
                return null;
            }

            // The height comes from the centre piece, or from a side piece when there is no centre.
            Bitmap oBmp = new Bitmap(nWidth, (ImagenCenter ?? ImagenLeft ?? ImagenRight).Height, PixelFormat.Format32bppArgb);
            using(Graphics oGraph = Graphics.FromImage(oBmp)) {
                oGraph.CompositingQuality = CompositingQuality.HighQuality;
                oGraph.InterpolationMode = InterpolationMode.Bicubic;
                oGraph.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
                oGraph.Clear(Color.Transparent);

                int nStart = 0;
                if(ImagenLeft != null) {
                    oGraph.DrawImage(ImagenLeft, 0, 0);
                    nStart += ImagenLeft.Width;
                }

                if(ImagenCenter != null) {
                    int nEnd = oBmp.Width;
                    if (ImagenRight != null) {
                        nEnd -= ImagenRight.Width;
                    }
                    // The centre is tiled from the end of the left piece up to the start of the
                    // right piece; the last tile may run past that point and is then covered by
                    // the right piece, e.g. left 5, right 5, centre 4 and width 30 give tiles at
                    // 5, 9, 13, 17, 21 and 25.
                    for(int nTra = nStart; nTra < nEnd; nTra += ImagenCenter.Width) {
                        oGraph.DrawImage(ImagenCenter, nTra, 0);
                    }
                }

                if (ImagenRight != null) {
                    // The right piece is drawn after the tiles so that it covers any overhang from
                    // the last centre tile.
                    oGraph.DrawImage(ImagenRight, oBmp.Width - ImagenRight.Width, 0);
                }

                if(ImagenHover != null) {
                    // Integer division centres the hover image and can leave it one pixel off
                    // centre when the sizes differ by an odd amount.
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

            // The new bitmap is kept as cache and the same instance is handed out, so a caller
            // that disposes it also breaks later calls.
            oBmpCache = oBmp;
            return oBmp;
        }
    }
}
