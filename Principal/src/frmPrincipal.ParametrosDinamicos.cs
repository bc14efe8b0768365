/*
 * Menu handlers that open the dynamic-parameter window as a child inside this MDI form and the
 * client import window as a modal dialog.
 */
using System;
using System.Management;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using ACBrLib.Core.ETQ;

namespace Principal
{
    public partial class frmPrincipal : Form
    {
        
        private void parametrosDinâmicosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ParametroDinamico parametrorDinamico = new ParametroDinamico();
            // This form must be an MDI container for this assignment to succeed; Show returns at
            // once, so several such windows can be open.
            parametrorDinamico.MdiParent = this;
            parametrorDinamico.Show();
        }

        private void desigerEtiquetaNovaToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void selecionarProdutoEtiquetaNovaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            
        }

        private void importarClientesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Aplicacoes.ImportarClienteExcel frm = new Aplicacoes.ImportarClienteExcel();
            // ShowDialog blocks this handler and input to this form until the import window
            // closes.
            frm.ShowDialog();
        }
    }
}
