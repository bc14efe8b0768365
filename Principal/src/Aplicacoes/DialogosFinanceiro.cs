using System;
using System.Drawing;
using System.Windows.Forms;

namespace Principal.Aplicacoes
{
    /// <summary>
    /// Asks whether a write-off paid into a bank account is cleared at once; opcao is "S" for yes and
    /// "N" for no or when the window is closed.
    /// </summary>
    public class MensagemCompensarBanco : Form
    {
        public string opcao = "N";

        public MensagemCompensarBanco()
        {
            Text = "Movimentação Bancária";
            ClientSize = new Size(360, 110);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = MinimizeBox = false;
            Controls.Add(new Label { Text = "Compensar o valor no banco agora?", Left = 20, Top = 20, Width = 320 });
            Button sim = new Button { Text = "Sim", Left = 90, Top = 60, Width = 80 };
            Button nao = new Button { Text = "Não", Left = 190, Top = 60, Width = 80 };
            sim.Click += (s, e) => { opcao = "S"; Close(); };
            nao.Click += (s, e) => { opcao = "N"; Close(); };
            Controls.Add(sim);
            Controls.Add(nao);
            AcceptButton = sim;
            CancelButton = nao;
        }
    }

    /// <summary>
    /// Shows the collection (cobranca) or due-date reminder (lembrete) text before it is sent;
    /// opcao is true only when the user confirms.
    /// </summary>
    public class TipoMensagemCobranca : Form
    {
        public bool opcao = false;

        public TipoMensagemCobranca(string textoMensagem, bool cobranca, bool lembrete)
        {
            Text = cobranca ? "Mensagem de Cobrança" : "Lembrete de Vencimento";
            ClientSize = new Size(460, 320);
            StartPosition = FormStartPosition.CenterScreen;
            Controls.Add(new TextBox { Text = textoMensagem.Replace("\n", Environment.NewLine), Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Left = 10, Top = 10, Width = 440, Height = 260 });
            Button enviar = new Button { Text = "Enviar", Left = 270, Top = 282, Width = 85 };
            Button cancelar = new Button { Text = "Cancelar", Left = 365, Top = 282, Width = 85 };
            enviar.Click += (s, e) => { opcao = true; Close(); };
            cancelar.Click += (s, e) => { opcao = false; Close(); };
            Controls.Add(enviar);
            Controls.Add(cancelar);
        }
    }

    // Details of the sale behind a title (parametros.codigovenda); nobody reads back from it.
    public class InfoTitulo : Form { }

    // Opened when the program is older than the database; nobody reads back from it.
    public class DivergenciaVersao : Form { public DivergenciaVersao(string versaoBanco, string versaoAtual) { } }
}

namespace Principal
{
    // The "sending" window shown while a message or e-mail goes out; only shown and hidden.
    public class EnviandoMensagem : Form { public EnviandoMensagem(string tipo) { } }

    /// <summary>
    /// Asks for a title number to write off: parametros.tituloparabaixar gets it, or stays 0 when
    /// the window is closed or the text is not a number.
    /// </summary>
    public class TituloBaixa : Form
    {
        public TextBox txbTitulo = new TextBox { Left = 20, Top = 40, Width = 200 };

        public TituloBaixa()
        {
            Text = "Título para Baixa";
            ClientSize = new Size(320, 110);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            Controls.Add(new Label { Text = "Número do título:", Left = 20, Top = 18, Width = 200 });
            Controls.Add(txbTitulo);
            Button ok = new Button { Text = "OK", Left = 230, Top = 38, Width = 70 };
            ok.Click += (s, e) => { Confirmar(); };
            Controls.Add(ok);
            AcceptButton = ok;
        }

        public void Confirmar()
        {
            int titulo;
            parametros.tituloparabaixar = int.TryParse(txbTitulo.Text.Trim(), out titulo) ? titulo : 0;
            Close();
        }
    }
}
