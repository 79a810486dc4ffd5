/*
 * Lists every KnownColor name, painting each item in its own color with white or black text chosen
 * by channel sum. The chosen color is stored in BackColor, which SelectedColor returns; committing
 * a choice also refreshes the parent, and opening the list resets to white on black when nothing
 * is selected.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DropTicker {
	public class ColorComboBox: ComboBox {
		private SolidBrush blackBrush;
		private SolidBrush whiteBrush;

		public Color SelectedColor {
			get { return BackColor; }
		}

		public ColorComboBox() {
			blackBrush = new SolidBrush(Color.Black);
			whiteBrush = new SolidBrush(Color.White);

			SetStyle(ControlStyles.SupportsTransparentBackColor, true);

			foreach (string color in Enum.GetNames(typeof(KnownColor))) {
				Items.Add(color);
			}
			DrawMode = DrawMode.OwnerDrawFixed;
			DrawItem += new DrawItemEventHandler(OnDrawItem);
			SelectedIndexChanged += new EventHandler(OnSelectedIndexChanged);
			SelectionChangeCommitted += new EventHandler(OnSelectionChangeCommitted);
			DropDown += new EventHandler(OnDropDown);
		}

		protected override void Dispose(bool disposing) {
			if (disposing) {
				// The two text brushes are shared by every OnDrawItem call, so they are released
				// only here.
				blackBrush.Dispose();
				whiteBrush.Dispose();
			}
			base.Dispose(disposing);
		}

		private void OnDrawItem(object sender, DrawItemEventArgs e) {
			Graphics g = e.Graphics;

			// Items hold KnownColor names as strings, which Color.FromName turns back into colors.
			Color color = Color.FromName((string)Items[e.Index]);
			SolidBrush brush = new SolidBrush(color);
			g.FillRectangle(brush, e.Bounds);
			brush.Dispose();

			// A channel sum below 381, about half of 765, counts as dark and gets white text; Navy
			// (0+0+128=128) gets white.
			if (color.R + color.G + color.B < 381) {
				g.DrawString((string)Items[e.Index], e.Font, whiteBrush, e.Bounds);
			}
			else {
				g.DrawString((string)Items[e.Index], e.Font, blackBrush, e.Bounds);
			}

			SelectionStart = 0;
			SelectionLength = 0;
		}

		private void OnSelectedIndexChanged(object sender, EventArgs e) {
			BackColor = Color.FromName((string)SelectedItem);
			if (BackColor.R + BackColor.G + BackColor.B < 381) {
				ForeColor = Color.White;
			}
			else {
				ForeColor = Color.Black;
			}
		}

		private void OnSelectionChangeCommitted(object sender, EventArgs e) {
			BackColor = Color.FromName((string)SelectedItem);
			Parent.Refresh();
		}

		private void OnDropDown(object sender, EventArgs e) {
			if (SelectedItem != null) {
				BackColor = Color.FromName((string)SelectedItem);
			}
			else {
				BackColor = Color.White;
				ForeColor = Color.Black;
			}
		}
	}
}
