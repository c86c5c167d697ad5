using System.Drawing.Imaging;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;

namespace ErthaBase.utility
{
    public static class FileUtility
    {
        /// <summary>
        /// Unpacks the zip into the folder, keeping its subfolders, and moves the bar along.
        /// </summary>
        public static void DecompressToFolder(string zip, string cartella, ProgressBar barra)
        {
            using (ZipArchive archivio = ZipFile.OpenRead(zip))
            {
                int fatti = 0;
                foreach (ZipArchiveEntry voce in archivio.Entries)
                {
                    string destinazione = Path.Combine(cartella, voce.FullName);
                    if (voce.Name == "")
                    {
                        Directory.CreateDirectory(destinazione);
                    }
                    else
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(destinazione));
                        voce.ExtractToFile(destinazione, true);
                    }
                    fatti++;
                    barra.Value = barra.Minimum + (barra.Maximum - barra.Minimum) * fatti / archivio.Entries.Count;
                }
            }
        }

        /// <summary>
        /// True when this machine decodes every raster format the raster dialog offers; otherwise
        /// the message names the missing ones.
        /// </summary>
        public static bool TestRasterLib(out string messaggio)
        {
            ImageFormat[] formati = { ImageFormat.Bmp, ImageFormat.Jpeg, ImageFormat.Gif, ImageFormat.Png, ImageFormat.Tiff };
            string[] nomi = { "BMP", "JPEG", "GIF", "PNG", "TIFF" };
            ImageCodecInfo[] decoder = ImageCodecInfo.GetImageDecoders();
            messaggio = "";
            for (int i = 0; i < formati.Length; i++)
            {
                if (!decoder.Any(d => d.FormatID == formati[i].Guid))
                    messaggio += nomi[i] + " ";
            }
            if (messaggio == "") return true;
            messaggio = "Decodificatori mancanti: " + messaggio.Trim();
            return false;
        }
    }
}
