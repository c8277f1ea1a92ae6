/*
 * Shows the application's product name and version in the about dialog's designer-built labels.
 */
using System.Windows.Forms;

namespace HashGet
{
    public partial class AboutBox1 : Form
    {
        public AboutBox1()
        {
            InitializeComponent();
            labelProductName.Text = ProductName;
            labelVersion.Text = "Version " + ProductVersion;
        }
    }
}
