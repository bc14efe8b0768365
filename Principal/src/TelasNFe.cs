using System.Drawing;
using System.Windows.Forms;

namespace Principal
{
    // Windows the NF-e issue window opens and nobody reads back from.
    public class ConsultaChaveNFe : Form { }
    public class DisponibilidadeSEFAZ : Form { }

    /// <summary>An origin of the goods (ICMS orig) in the NF-e window's origin combo.</summary>
    public class TipoOrigem
    {
        public int Codigo { get; set; }
        public string Descricao { get; set; }
    }
}

namespace Principal.Aplicacoes
{
    /// <summary>Says the NF-e was authorised; OK closes it.</summary>
    public class MensagemNotaEmitida : Form
    {
        public MensagemNotaEmitida()
        {
            Button btnOK = new Button { Text = "OK", Location = new Point(115, 45), Size = new Size(90, 27), DialogResult = DialogResult.OK };
            Controls.Add(new Label { Text = "Nota fiscal emitida com sucesso!", Location = new Point(12, 15), Size = new Size(300, 20) });
            Controls.Add(btnOK);
            AcceptButton = btnOK;
            ClientSize = new Size(320, 85);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "NF-e";
        }
    }

    /// <summary>Shown while the NF-e is validated and sent.</summary>
    public class ValidandoNotaFiscal : Form
    {
        public ValidandoNotaFiscal()
        {
            Controls.Add(new Label { Text = "Validando e enviando a nota fiscal, aguarde...", Location = new Point(12, 20), Size = new Size(320, 20) });
            ClientSize = new Size(340, 60);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "NF-e";
        }
    }
}
