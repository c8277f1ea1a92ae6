/*
 * Stops the form from being moved, minimised, maximised or closed through system commands by
 * swallowing WM_SYSCOMMAND for those codes, while every other message reaches the base handler.
 */
using System.Windows.Forms;
namespace Win32Designer {
	/// <summary>
	/// Форма с запрещённым перетаскиванием
	/// </summary>
	public class UnmovableForm : Form {
		private const int WM_SYSCOMMAND = 0x112;
		private const int SC_MOVE = 0xF010;
		private const int SC_MINIMIZE = 0xF020;
		private const int SC_MAXIMIZE = 0xF030;
		private const int SC_CLOSE = 0xF060;
		private const int SC_MOUSEMENU = 0xF090;
		protected override void WndProc(ref Message message) {
			int sc;
			switch(message.Msg) {
					case (WM_SYSCOMMAND):
					// Windows uses the low four bits of wParam internally, so they are masked off
					// before comparing.
					sc = message.WParam.ToInt32() & 0xFFF0;
					switch(sc) {
						case SC_MOVE:
						case SC_MINIMIZE:
						case SC_MAXIMIZE:
						case SC_CLOSE:
						case SC_MOUSEMENU:
						// Returning without calling base.WndProc drops the command.
						return;
							}
					break;
					}
			base.WndProc(ref message);
		}
	}
}
