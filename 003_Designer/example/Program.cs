/*
 * Builds a demo window, an unmovable form filled by a design panel with design mode, the grid and
 * the dimensions string switched on and three sample controls placed on it, and runs it until the
 * form closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Designer;
using Win32Designer;

namespace DesignerExample
{
	/// <summary>
	/// Shows the two controls of the library: a design panel on an unmovable form.
	/// </summary>
	static class Program
	{
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			UnmovableForm form = new UnmovableForm();
			form.Text = "Designer example";
			form.ClientSize = new Size( 480, 320 );
			PanelDesign panel = new PanelDesign();
			panel.Dock = DockStyle.Fill;
			panel.EnableDesign = true;
			panel.ShowGrid = true;
			panel.ShowDimensionsString = true;
			panel.ControlEditMenu = new ContextMenuStrip();
			// The handler reads ActiveCtrl when the item is clicked, so Remove acts on whichever
			// control is selected at that moment.
			panel.ControlEditMenu.Items.Add( "Remove", null, ( s, e ) => panel.RemoveControl( panel.ActiveCtrl ) );
			panel.AddControl( new Button { Text = "Button" }, new Point( 40, 40 ) );
			panel.AddControl( new TextBox { Text = "TextBox" }, new Point( 40, 120 ) );
			panel.AddControl( new Label { Text = "Label", BorderStyle = BorderStyle.FixedSingle }, new Point( 220, 80 ) );
			form.Controls.Add( panel );
			Application.Run( form );
		}
	}
}
