using System;
using System.Windows.Forms;

namespace printlib
{
	/// <summary>
	/// A scrolling panel that can take the focus, so the mouse wheel and the keyboard scroll it.
	/// A click on the panel itself gives it the focus.
	/// </summary>
	public class SelectablePanel : Panel
	{
		public SelectablePanel()
		{
			this.SetStyle(ControlStyles.Selectable, true);
			this.TabStop = true;
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			this.Focus();
			base.OnMouseDown(e);
		}
	}
}
