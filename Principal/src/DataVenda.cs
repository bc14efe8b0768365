using System;
using System.Drawing;
using System.Windows.Forms;

namespace Principal
{
    /// <summary>
    /// Asks the date a sale is recorded on. Confirming hands it back in retornoData (short date
    /// text); closing leaves retornoData empty.
    /// </summary>
    public class DataVenda : Form
    {
        public string retornoData { get; set; }
        private DateTimePicker dtpData;

        public DataVenda()
        {
            retornoData = "";
            this.dtpData = new DateTimePicker { Location = new Point(12, 12), Size = new Size(200, 20), Format = DateTimePickerFormat.Short };
            Button btnConfirmar = new Button { Text = "Confirmar", Location = new Point(124, 42), Size = new Size(88, 27) };
            btnConfirmar.Click += (s, e) => { retornoData = dtpData.Value.ToShortDateString(); Close(); };
            this.Controls.AddRange(new Control[] { dtpData, btnConfirmar });
            this.AcceptButton = btnConfirmar;
            this.ClientSize = new Size(224, 80);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Data da Venda";
        }
    }
}
