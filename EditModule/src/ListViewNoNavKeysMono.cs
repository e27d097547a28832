using System.Windows.Forms;
using oblavia;

namespace EditModule
{
	/// <summary>
	/// The designer's toolbox list. Under Mono a ListView takes the arrow, Home, End and page keys
	/// for itself before the form sees them; this one hands them to the form's ProcessCmdKey, so
	/// they nudge the selected label items as they do on Windows.
	/// </summary>
	public class ListViewNoNavKeysMono : ListView
	{
		private const int WM_KEYDOWN = 0x0100;

		public override bool PreProcessMessage(ref Message msg)
		{
			if (MonoSupport.IsRunningOnMono && msg.Msg == WM_KEYDOWN)
			{
				Keys key = (Keys)(msg.WParam.ToInt64() & 0xFFFF);
				switch (key)
				{
					case Keys.Up:
					case Keys.Down:
					case Keys.Left:
					case Keys.Right:
					case Keys.Home:
					case Keys.End:
					case Keys.PageUp:
					case Keys.PageDown:
						return ProcessCmdKey(ref msg, key | Control.ModifierKeys);
				}
			}
			return base.PreProcessMessage(ref msg);
		}
	}
}
