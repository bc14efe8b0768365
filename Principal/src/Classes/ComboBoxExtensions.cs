using System;
using System.Windows.Forms;

namespace Comercial
{
    /// <summary>A ComboBox listing the values of an enum, set and read back as that enum.</summary>
    public static class ComboBoxExtensions
    {
        public static void EnumDataSource<T>(this ComboBox cmb, T valorPadrao) where T : struct
        {
            cmb.DropDownStyle = ComboBoxStyle.DropDownList;
            cmb.Items.Clear();
            foreach (object valor in Enum.GetValues(typeof(T)))
                cmb.Items.Add(valor);
            cmb.SelectedItem = valorPadrao;
        }

        public static void SetSelectedValue<T>(this ComboBox cmb, T valor) where T : struct
        {
            cmb.SelectedItem = valor;
        }

        public static T GetSelectedValue<T>(this ComboBox cmb) where T : struct
        {
            return cmb.SelectedItem is T valor ? valor : default(T);
        }
    }
}
