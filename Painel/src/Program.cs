using System;
using System.Windows.Forms;
using Principal;

namespace Painel
{
    static class Program
    {
        /// <summary>
        /// Offers the ten panels. No login window exists: the company that every panel filters on
        /// is set here, the way the finance program's start sets its own.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            parametros.CodEmpresaPainel = 1;
            Func<Form>[] paineis = { () => new CurvaABCCliente(), () => new Principal.Relatorios.CurvaABCProdutos(), () => new InadiplenciaReceber(), () => new PagarPagosConta(), () => new PagarTipoConta(), () => new ReceberCartaoGrupoVencimento(), () => new VendaFormaRecebimento(), () => new VendasMensaisResumida(), () => new VendasQuantidade(), () => new VendasReceber() };
            Form menu = new Form { Text = "Painel", AutoSize = true, StartPosition = FormStartPosition.CenterScreen };
            FlowLayoutPanel botoes = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, Dock = DockStyle.Fill };
            foreach (Func<Form> painel in paineis)
            {
                Form form = painel();
                Button botao = new Button { Text = form.Text, Width = 300 };
                form.Dispose();
                botao.Click += (s, e) => painel().Show();
                botoes.Controls.Add(botao);
            }
            menu.Controls.Add(botoes);
            Application.Run(menu);
        }
    }
}
