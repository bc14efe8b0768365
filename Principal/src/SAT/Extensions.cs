using System;
using System.Windows.Forms;
using System.IO;
using System.Xml;

namespace Principal.SAT
{
    public static class Extensions
    {
        /// <summary>
        /// Loads the inline xml
        /// </summary>
        /// <param name="browser"></param>
        /// <param name="xml"></param>
        public static void LoadXml(this WebBrowser browser, string xml)
        {
            // A null argument leaves the browser showing its current page.
            if (xml == null) return;

            string tempPath = Path.GetTempPath();
            string fileName = Guid.NewGuid().ToString() + ".xml";
            string completePath = Path.Combine(tempPath, fileName);
            XmlDocument doc = new XmlDocument();
            // With no resolver, external DTDs and entities are not fetched while loading.
            doc.XmlResolver = null;

            //Se for um caminho de arquivo
            if (File.Exists(xml))
                doc.Load(xml);
            //Se for uma string xml
            else
                doc.LoadXml(xml);

            // The browser navigates to a file on disk, so the document is written to a uniquely
            // named temp file first.
            doc.Save(completePath); ;
            browser.Navigate(completePath);
        }

        public static void EnumDataSource<T>(this System.Windows.Forms.ComboBox cmb, T? valorPadrao = null)
                          where T : struct
        {
        }
    }
}
