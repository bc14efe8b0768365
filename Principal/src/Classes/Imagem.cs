using System.Linq;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;

namespace Principal.Classes
{
    public class Imagem
    {
        public byte[] ImagemParaByte(Image imagem)
        {
            using (var ms = new MemoryStream())
            {
                // Always saved as PNG, whatever the source format.
                imagem.Save(ms, ImageFormat.Png);
                return ms.ToArray();
            }
        }

        public Image ByteParaImagem(byte[] bytes)
        {
            // GDI+ may need the stream for as long as the image lives, and this one is disposed on
            // return, so a copy that does not depend on it is returned.
            using (var ms = new MemoryStream(bytes))
            {
                using (var origem = Image.FromStream(ms))
                {
                    return new Bitmap(origem);
                }
            }
        }
    }
}
