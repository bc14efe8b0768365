/*
 * Shows one table's state on a flat, fixed-size button. The constructor sets the look once, and
 * Atualizar is called on each refresh to rebuild the text and recolour the button by state.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Consumer
{
    /// <summary>
    /// One table or comanda on the board: shows its number, name and total, coloured by its state.
    /// </summary>
    public class MesaButton : Button
    {
        /// <summary>
        /// Only Atualizar sets this, so it holds the enum's default value until the first refresh.
        /// </summary>
        public EstadoMesa EstadoAtual { get; private set; }

        public MesaButton()
        {
            FlatStyle = FlatStyle.Flat;
            FlatAppearance.BorderSize = 1;
            Size = new Size(110, 80);
            Margin = new Padding(4);
            Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            TextAlign = ContentAlignment.MiddleCenter;
            Cursor = Cursors.Hand;
        }

        public void Atualizar(int numero, string nome, EstadoMesa estado, decimal total)
        {
            EstadoAtual = estado;
            string texto = numero.ToString();
            if (!string.IsNullOrEmpty(nome)) texto += "\n" + nome;
            // Free tables show no total. For example, 7, "Ana", Ocupada and 1234.5 give three
            // lines: 7, Ana, and the total with two decimals in the current culture.
            if (estado != EstadoMesa.Livre) texto += "\n" + total.ToString("N2");
            if (estado == EstadoMesa.ContaSolicitada) texto += "\nCONTA";
            if (Text != texto) Text = texto;
            switch (estado)
            {
                case EstadoMesa.Ocupada: BackColor = Color.FromArgb(255, 228, 234); ForeColor = Color.FromArgb(185, 44, 76); break;
                case EstadoMesa.ContaSolicitada: BackColor = Color.FromArgb(255, 238, 198); ForeColor = Color.FromArgb(146, 85, 0); break;
                // Livre and any other state fall here.
                default: BackColor = Color.FromArgb(224, 238, 255); ForeColor = Color.FromArgb(31, 98, 192); break;
            }
            // This runs after the switch so the border takes the text colour chosen for the state.
            FlatAppearance.BorderColor = ForeColor;
        }
    }
}
