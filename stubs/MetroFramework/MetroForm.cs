// Stand-in for the MetroFramework UI library (namespace MetroFramework.Forms): MetroForm is a
// plain Windows Forms form.
using System.Windows.Forms;

namespace MetroFramework.Forms
{
    public class MetroForm : Form
    {
    }
}
