/*
 * Builds a modal prompt with a label, a text box and OK/Cancel buttons, and returns the button
 * that closed it. The caller's value fills the box first and is overwritten through the ref
 * argument even on Cancel.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Principal.SAT
{
    public static class InputBox
    {
        public static DialogResult Show(string title, string promptText, ref string value)
        {
            Form form = new Form();
            Label label = new Label();
            TextBox textBox = new TextBox();
            Button buttonOk = new Button();
            Button buttonCancel = new Button();

            form.Text = title;
            label.Text = promptText;
            textBox.Text = value;
            buttonOk.Text = "OK";
            buttonCancel.Text = "Cancelar";

            buttonOk.DialogResult = DialogResult.OK;
            buttonCancel.DialogResult = DialogResult.Cancel;

            // The prompt's height, measured in the text box font, pushes the text box down and is
            // added to the form height, so a taller prompt grows the dialog.
            Graphics g = form.CreateGraphics();
            SizeF sizeText = g.MeasureString(promptText, textBox.Font);

            label.SetBounds(9, 20, 372, 13);
            textBox.SetBounds(12, 36 + (int)sizeText.Height, 372, 20);
            buttonOk.SetBounds(228, 72, 75, 23);
            buttonCancel.SetBounds(309, 72, 75, 23);

            label.AutoSize = true;
            textBox.Anchor |= AnchorStyles.Right;
            buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            form.ClientSize = new Size(396, 107);
            form.Controls.AddRange(new Control[] { label, textBox, buttonOk, buttonCancel });
            // Width is the label's right edge plus 10, with 300 as the floor: a label ending at
            // 250 gives 300, and one ending at 400 gives 410.
            form.ClientSize = new Size(System.Math.Max(300, label.Right + 10), form.ClientSize.Height + (int)sizeText.Height);
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterScreen;
            form.MinimizeBox = false;
            form.MaximizeBox = false;

            // Enter triggers OK and Escape triggers Cancel.
            form.AcceptButton = buttonOk;
            form.CancelButton = buttonCancel;

            DialogResult result = form.ShowDialog();
            value = textBox.Text;
            return result;
        }
    }
}
