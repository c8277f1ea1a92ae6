/*
 * Drives a design panel and an unmovable form through simulated mouse input and window messages,
 * checking selection, moving, resizing, the edit menu and which system commands are blocked. Each
 * test gets a fresh shown host with the panel filling it and a 60×30 button added at (50, 40).
 * Protected mouse handlers are called by reflection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Designer;
using Win32Designer;
using Xunit;

namespace Security.Tests
{
	public class DesignerTests : IDisposable
	{
		readonly Form host = new Form { ClientSize = new Size( 300, 200 ) };
		readonly PanelDesign panel = new PanelDesign { Dock = DockStyle.Fill, EnableDesign = true };
		readonly Button button = new Button { Size = new Size( 60, 30 ) };

		/// <summary>
		/// Showing the host and pumping messages gives the controls handles before a test converts
		/// points to screen coordinates.
		/// </summary>
		public DesignerTests()
		{
			host.Controls.Add( panel );
			panel.AddControl( button, new Point( 50, 40 ) );
			host.Show();
			Application.DoEvents();
		}

		public void Dispose()
		{
			host.Dispose();
		}

		static void Raise( Control control, string handler, MouseButtons buttons, int x, int y )
		{
			// Invoking the virtual method by reflection dispatches to any override on the
			// control's type, and the base Control handler raises the matching public event.
			typeof( Control ).GetMethod( handler, BindingFlags.NonPublic | BindingFlags.Instance )
				.Invoke( control, new object[] { new MouseEventArgs( buttons, 1, x, y, 0 ) } );
		}

		// Moves the real cursor over the button, where the panel reads it to pick the drag mode.
		void Hover( int x, int y )
		{
			Cursor.Position = button.PointToScreen( new Point( x, y ) );
			Raise( button, "OnMouseMove", MouseButtons.None, x, y );
		}

		void Drag( int x, int y, int dx, int dy )
		{
			Hover( x, y );
			Raise( button, "OnMouseDown", MouseButtons.Left, x, y );
			Raise( button, "OnMouseMove", MouseButtons.Left, x + dx, y + dy );
			Raise( button, "OnMouseUp", MouseButtons.Left, x + dx, y + dy );
		}

		[Fact]
		public void DragInsideMovesTheControlByTheMouseDelta()
		{
			// Pressing at (30, 15), well inside the 60×30 button, and moving by (3, 5) shifts it
			// from (50, 40) to (53, 45); a later move with no button held leaves it there.
			Drag( 30, 15, 3, 5 );
			Assert.Same( button, panel.ActiveCtrl );
			Assert.Equal( new Point( 53, 45 ), button.Location );
			Raise( button, "OnMouseMove", MouseButtons.None, 40, 25 );
			Assert.Equal( new Point( 53, 45 ), button.Location );
		}

		[Fact]
		public void DragOnAnEdgeOrCornerResizesTheControl()
		{
			// Each press lies 2 px inside an edge: the right edge adds dx only (60 to 70 wide),
			// the bottom edge adds dy only (30 to 40 high), and the bottom-right corner of the now
			// 70×40 button adds both (75×46) with the location unchanged.
			Drag( 58, 5, 10, 4 );
			Assert.Equal( new Size( 70, 30 ), button.Size );
			Drag( 5, 28, 4, 10 );
			Assert.Equal( new Size( 70, 40 ), button.Size );
			Drag( 68, 38, 5, 6 );
			Assert.Equal( new Rectangle( 50, 40, 75, 46 ), button.Bounds );
		}

		[Fact]
		public void ClicksSelectOpenTheMenuAndClear()
		{
			panel.ControlEditMenu = new ContextMenuStrip();
			panel.ControlEditMenu.Items.Add( "Remove" );
			// A right-button release selects the control and shows the edit menu; a left release
			// on the empty panel clears the selection.
			Raise( button, "OnMouseUp", MouseButtons.Right, 5, 5 );
			Assert.Same( button, panel.ActiveCtrl );
			Assert.True( panel.ControlEditMenu.Visible );
			panel.ControlEditMenu.Close();
			Raise( panel, "OnMouseUp", MouseButtons.Left, 5, 5 );
			Assert.Null( panel.ActiveCtrl );
		}

		[Fact]
		public void AddAndRemoveKeepTheSelectionValid()
		{
			var label = new Label();
			panel.AddControl( label, new Point( 5, 6 ) );
			Assert.Equal( new Point( 5, 6 ), label.Location );
			// Child index 0 puts the newly added control at the front of the z-order.
			Assert.Equal( 0, panel.Controls.GetChildIndex( label ) );
			Raise( label, "OnMouseDown", MouseButtons.Left, 1, 1 );
			panel.RemoveControl( label );
			Assert.Null( panel.ActiveCtrl );
			Assert.False( panel.Controls.Contains( label ) );
			Raise( button, "OnMouseDown", MouseButtons.Left, 1, 1 );
			panel.RemoveAllControls();
			Assert.Null( panel.ActiveCtrl );
			Assert.Empty( panel.Controls );
		}

		class RecordingForm : UnmovableForm
		{
			public readonly List<int> Reached = new List<int>();

			/// <summary>
			/// Records each WM_SYSCOMMAND (0x112) that reaches default processing, so a command the
			/// form blocks never appears in Reached.
			/// </summary>
			protected override void DefWndProc( ref Message m )
			{
				if ( m.Msg == 0x112 )
					Reached.Add( m.WParam.ToInt32() );
				base.DefWndProc( ref m );
			}

			public void SysCommand( int command )
			{
				// Calls WndProc directly, the path a real system command takes, with the command
				// code in WParam.
				Message m = Message.Create( Handle, 0x112, ( IntPtr )command, IntPtr.Zero );
				WndProc( ref m );
			}
		}

		[Fact]
		public void UnmovableFormSwallowsItsFiveSystemCommands()
		{
			using ( var form = new RecordingForm() )
			{
				// 0xF012 is a move with the system's low bits set.
				foreach ( int command in new[] { 0xF010, 0xF012, 0xF020, 0xF030, 0xF060, 0xF090 } )
					form.SysCommand( command );
				// None of the six codes, the move given in two forms, reaches default processing,
				// while 0xF120 does, exactly once.
				Assert.Empty( form.Reached );
				form.SysCommand( 0xF120 );
				Assert.Equal( new[] { 0xF120 }, form.Reached );
			}
		}
	}
}
