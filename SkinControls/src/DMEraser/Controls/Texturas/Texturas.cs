/*
 * Provides one shared fill brush, built once from Texturas\BackgroundFondo.jpg under the module
 * directory when the class is first used.
 */
using System.IO;
using System.Drawing;

namespace DMEraser.Controls.Texturas
{
    public class Texturas
    {
        public static Brush BrushTextura = Texturas.GetBrushTextura();

        public Texturas()
        {
        }

        private static Brush GetBrushTextura()
        {
            string texturaPath = Path.Combine(AppPaths.ModuleDirectory, "Texturas\\BackgroundFondo.jpg");
            Brush objBrush = null;
            if (File.Exists(texturaPath))
            {
                Image image = new Bitmap(Path.Combine(AppPaths.ModuleDirectory, "Texturas\\BackgroundFondo.jpg"));
                objBrush = new TextureBrush(image);
                image.Dispose();
            }
            else
            {
                // Without the image file, a light coral solid fill is used instead, so callers
                // still get a usable brush.
                objBrush = new SolidBrush(Color.LightCoral);
            }
            return objBrush;
        }
    }
}
