using System.Windows.Forms;

namespace HashGet
{
    /// <summary>
    /// The file list of Form1.
    /// </summary>
    public class ListViewEx : ListView
    {
    }
}
