using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace CriptografiaValdir
{
    /// <summary>
    /// Symmetric cipher for the settings kept encrypted (the cloud database password): AES-256 with
    /// the key derived (SHA-256) from the key text the caller passes, a fresh IV in front of the
    /// cipher text, all in Base64. DesCriptografar undoes Criptografar under the same key.
    /// </summary>
    public class Seguranca
    {
        public static string Criptografar(string texto, string chave)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = Chave(chave);
                aes.GenerateIV();
                using (MemoryStream ms = new MemoryStream())
                {
                    ms.Write(aes.IV, 0, aes.IV.Length);
                    using (CryptoStream cs = new CryptoStream(ms, aes.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        byte[] dados = Encoding.UTF8.GetBytes(texto ?? "");
                        cs.Write(dados, 0, dados.Length);
                    }
                    return Convert.ToBase64String(ms.ToArray());
                }
            }
        }

        public static string DesCriptografar(string texto, string chave)
        {
            byte[] dados = Convert.FromBase64String(texto);
            using (Aes aes = Aes.Create())
            {
                byte[] iv = new byte[aes.BlockSize / 8];
                Array.Copy(dados, iv, iv.Length);
                aes.Key = Chave(chave);
                aes.IV = iv;
                using (MemoryStream ms = new MemoryStream())
                {
                    using (CryptoStream cs = new CryptoStream(ms, aes.CreateDecryptor(), CryptoStreamMode.Write))
                        cs.Write(dados, iv.Length, dados.Length - iv.Length);
                    return Encoding.UTF8.GetString(ms.ToArray());
                }
            }
        }

        private static byte[] Chave(string chave)
        {
            using (SHA256 sha = SHA256.Create())
                return sha.ComputeHash(Encoding.UTF8.GetBytes(chave ?? ""));
        }
    }
}

namespace CriptografiaZalnono
{
    /// <summary>The same cipher under the name Conexao uses.</summary>
    public class Seguranca : CriptografiaValdir.Seguranca
    {
    }
}
