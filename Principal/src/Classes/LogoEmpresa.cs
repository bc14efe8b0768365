/*
 * Returns a file path for a company's logo image. When Empresa.Logo holds bytes, it decodes them
 * as an image, saves them as PNG to a fixed output path and returns that path. When the row is
 * missing or the logo is empty, it returns a fixed fallback path. The query runs through a local
 * SqlCommand with its own @Codigo parameter, not through the class field.
 */
using System;
using System.Windows.Forms;
using System.IO.Ports;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.IO;
using System.Security.Cryptography;
using System.Management;
using System.Net.Mail;
using System.Drawing;
using MetroFramework;
using MetroFramework.Forms;
using System.Drawing.Imaging;

namespace Principal.Classes
{
    public class LogoEmpresa
    {
        Conexao conn = new Conexao();
        SqlCommand comando = new SqlCommand();
        public String buscaLogoEmpresa(String codigoempresa)
        {
            conn.desconectar();
            string sqlCommand = "SELECT Logo FROM Empresa WHERE Codigo = @Codigo";
            SqlCommand comando = new SqlCommand(sqlCommand, conn.conectar());
            comando.Parameters.AddWithValue("@Codigo", codigoempresa);
            using (SqlDataReader reader = comando.ExecuteReader())
            {
                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        // Only the first row is examined, since both branches return inside the
                        // loop; a NULL or zero-length Logo yields the fallback path.
                        if (reader["Logo"] != DBNull.Value && ((byte[])reader["Logo"]).Length > 0)
                        {
                            string outputAsImage = "C:\\ObvaNo\\LOGOEMP.png";
                            // Every call writes to the same output file, so the returned path
                            // shows whichever company's logo was exported most recently.
                            if (File.Exists(outputAsImage)) File.Delete(outputAsImage);
                            using (MemoryStream ms = new MemoryStream((byte[])reader["Logo"]))
                            {
                                // Copying into a new Bitmap before saving means the saved image
                                // does not depend on the MemoryStream, which Image.FromStream
                                // needs to stay open while the image is used.
                                using (Bitmap bmp1 = new Bitmap(System.Drawing.Image.FromStream(ms)))
                                {
                                    bmp1.Save(outputAsImage, ImageFormat.Png);
                                }
                            }
                            return outputAsImage;
                        }
                        else
                        {
                            return "C:\\ObvaNo\\LOGOEMPRESA.png";
                        }
                    }
                    return "C:\\ObvaNo\\LOGOEMPRESA.png";
                }
                else
                {
                    return "C:\\ObvaNo\\LOGOEMPRESA.png";
                }
            }
        }
    }
}
