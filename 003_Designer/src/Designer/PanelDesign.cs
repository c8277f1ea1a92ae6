/*
 * A WinForms panel that works as a layout surface: controls added through AddControl get mouse
 * handlers that let the user drag them, or resize them by their right and bottom edges, while
 * EnableDesign is on. Shared fields hold the press point, the starting size and which edges are
 * being resized. MouseMove sets the resize flags from the cursor position, and MouseDown then
 * reads them to choose between moving and resizing. The selected control is outlined with a dotted
 * frame and can show its bounds as text, over an optional hatched grid.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
namespace Designer
{
	/// <summary>
	/// Визуальный дизайнер - экран позволяет форматировать контролы
	/// </summary>
	public class PanelDesign : Panel
	{
		Control _activeCtrl;	// текущий рабочий контрол
		bool _enableDesign, _showGrid, _showDimensionsString;
		public ContextMenuStrip ControlEditMenu { get; set; }
		Pen penRect;
		HatchBrush gridBrush;
		Font smallFont;
		public Control ActiveCtrl {
			get { return _activeCtrl; }
			set { _activeCtrl = value; Invalidate(); }
		}
		public bool EnableDesign {
			get { return _enableDesign; }
			set { _enableDesign = value; Invalidate(); }
		}
		public bool ShowGrid {
			get { return _showGrid; }
			set { _showGrid = value; Invalidate(); }
		}
		public bool ShowDimensionsString {
			get { return _showDimensionsString; }
			set { _showDimensionsString = value; Invalidate(); }
		}
		public PanelDesign()
		{
			// Every drag step calls Invalidate, so double buffering keeps the repaint from
			// flickering.
			DoubleBuffered = true;
			penRect = new Pen(Color.Black,1); penRect.DashStyle = DashStyle.Dot;
			// The background colour has alpha 0, so only the light gray cross lines are painted
			// over the normal background.
			gridBrush = new HatchBrush(HatchStyle.Cross,Color.LightGray,Color.FromArgb(0));
			smallFont = new Font("Sans Serif",7);
		}
		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			// This fires only for clicks on the panel's own surface, not on its children, so a
			// left click on empty space clears the selection.
			if (EnableDesign) if (e.Button == MouseButtons.Left) ActiveCtrl = null;
		}
		protected override void OnPaintBackground(PaintEventArgs e) {
			base.OnPaintBackground(e);
			if (EnableDesign && ShowGrid) e.Graphics.FillRectangle(gridBrush, e.ClipRectangle);
		}
		protected override void OnPaint(PaintEventArgs e) {
			base.OnPaint(e);
			// The frame is offset by the pen width so it sits one pixel outside the control: with
			// Left 10 and Width 50 it spans x 9 to 60, while the control covers 10 to 59. The text
			// goes above the frame, one font height plus 2 pixels up.
			if (EnableDesign) if (ActiveCtrl != null)	// активный квадрат
			{
				// рисуем пунктирный квадрат для активного контрола
				e.Graphics.DrawRectangle(penRect,
				                         ActiveCtrl.Left-penRect.Width, ActiveCtrl.Top-penRect.Width,
				                         ActiveCtrl.Width+penRect.Width, ActiveCtrl.Height+penRect.Width);
				// пишем размер
				if (ShowDimensionsString)
					e.Graphics.DrawString(String.Format("X:{0} Y:{1} W:{2} H:{3}",ActiveCtrl.Left,ActiveCtrl.Top,ActiveCtrl.Width,ActiveCtrl.Height),
					                      smallFont, Brushes.Gray, ActiveCtrl.Left, ActiveCtrl.Top - (smallFont.Height+2));
			}
		}
		public void AddControl(Control control, Point location) {
			control.Location = location;
			control.Text = control.Text;
			// евенты для перетаскивания
			control.MouseDown += new MouseEventHandler(ctrl_MouseDown);
			control.MouseMove += new MouseEventHandler(ctrl_MouseMove);
			control.MouseUp += new MouseEventHandler(ctrl_MouseUp);
			Controls.Add(control);
			// Index 0 puts the new control on top of the z-order.
			Controls.SetChildIndex(control, 0);
		}
		public void RemoveControl(Control control) {
			// The selection is cleared first so the frame is not painted for a control that has
			// left the panel.
			if (control == ActiveCtrl) ActiveCtrl = null;
			Controls.Remove(control);
		}
		
		public void RemoveAllControls() {
			ActiveCtrl = null;
			Controls.Clear();
		}
		bool moveControl;	// перетаскивание
		int mouseDownX, mouseDownY;
		int ctrlStartWidth, ctrlStartHeight;
		/// <summary>
		/// Selection happens even when design is off. resizeW and resizeH still hold what the last
		/// MouseMove over this control set, so pressing on an edge starts a resize.
		/// </summary>
		void ctrl_MouseDown(object sender, MouseEventArgs e) {
			Control o = sender as Control;
			ActiveCtrl = o;
			if (EnableDesign)
			{
				if (e.Button == MouseButtons.Left)
					if (resizeW || resizeH) {	// ресайзинг контрола
						moveControl = false;
						resizing = true;
						mouseDownX = e.X;
						mouseDownY = e.Y;
						ctrlStartWidth = o.Width;
						ctrlStartHeight = o.Height;
					}
					else {
						moveControl = true;
						resizing = false;
						mouseDownX = e.X;
						mouseDownY = e.Y;
					}
			}
		}
		void ctrl_MouseUp(object sender, MouseEventArgs e) {
			if (EnableDesign)
			{
				moveControl = false;
				resizing = false;
				if (e.Button == MouseButtons.Right)	// меню контрола
				{
					ActiveCtrl = sender as Control;
					if (ControlEditMenu != null)
						ControlEditMenu.Show(sender as Control, e.Location, ToolStripDropDownDirection.Default);
				}
			}
		}
		Point startMoveCtrlLocation = Point.Empty;
		void ctrl_MouseMove(object sender, MouseEventArgs e) {
			Control o = sender as Control;
			if (EnableDesign)
			{
				int borderResizingWidth = 5;
				if (moveControl) // перетаскивание
				{
					// e is relative to the control, which moves with each step, so the offset from
					// the press point is added every time. Pressed at (5,5) with the mouse now at
					// (8,5), the control shifts 3 right and the cursor is again at (5,5) relative
					// to it.
					o.Location = new	Point(
						o.Location.X + (e.X - mouseDownX),
						o.Location.Y + (e.Y - mouseDownY));
					
					Invalidate();
				}
				if (resizing) {
					if (resizeW && resizeH) {
						// The control does not move while resizing, so the size is simply start
						// plus delta: start width 100, pressed at x 98, now at 110, gives 112.
						o.Width = ctrlStartWidth + (e.X - mouseDownX);
						o.Height = ctrlStartHeight + (e.Y - mouseDownY);
					}
					else if (resizeW)
						o.Width = ctrlStartWidth + (e.X - mouseDownX);
					else if (resizeH)
						o.Height = ctrlStartHeight + (e.Y - mouseDownY);
					Invalidate();
				}
				if (!resizing) {
					// The hit test uses panel coordinates because Right and Bottom are
					// parent-relative. A 5 px strip on the right edge sets width, a 5 px strip on
					// the bottom edge sets height, and the 10×10 bottom-right corner sets both.
					// The test is skipped while resizing so the mode stays fixed mid-drag.
					Point clientPoint = this.PointToClient(MousePosition);
					if (clientPoint.X >= o.Right-borderResizingWidth && clientPoint.X <= o.Right && clientPoint.Y <= o.Bottom-borderResizingWidth*2) {
						resizeW = true;resizeH = false;
						o.Cursor = Cursors.SizeWE;
					} else if (clientPoint.Y >= o.Bottom-borderResizingWidth && clientPoint.Y <= o.Bottom && clientPoint.X <= o.Right-borderResizingWidth*2) {
						resizeH = true;resizeW = false;
						o.Cursor = Cursors.SizeNS;
					} else if (clientPoint.Y >= o.Bottom-borderResizingWidth*2 && clientPoint.X >= o.Right-borderResizingWidth*2) {
						resizeW = resizeH = true;
						o.Cursor = Cursors.SizeNWSE;
					} else {
						resizeW = resizeH = false;
						o.Cursor = Cursors.SizeAll;
					}
				}
			}
			else
				o.Cursor = Cursors.Default;
		}
		bool resizing, resizeW, resizeH;
	}
}
