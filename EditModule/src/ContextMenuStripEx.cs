using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;

namespace EditModule
{
	/// <summary>
	/// A context menu whose source control can be set by the control that shows it. Mono does not
	/// fill SourceControl when a label item shows the menu itself, so the items call
	/// SetSourceControl before Show and the designer listens to SourceControlChanged in place of
	/// Opening.
	/// </summary>
	public class ContextMenuStripEx : ContextMenuStrip
	{
		public delegate void SourceControlChangedHandler(object sender, EventArgs e);

		public event SourceControlChangedHandler SourceControlChanged;

		public ContextMenuStripEx()
		{
		}

		public ContextMenuStripEx(IContainer container) : base(container)
		{
		}

		/// <summary>
		/// Stores the control in the menu's own SourceControl (Mono's internal SetSourceControl,
		/// .NET's SourceControlInternal) and raises SourceControlChanged.
		/// </summary>
		public void SetSourceControl(Control source)
		{
			MethodInfo setter = typeof(ContextMenuStrip).GetMethod("SetSourceControl", BindingFlags.Instance | BindingFlags.NonPublic, null, new Type[] { typeof(Control) }, null);
			if (setter != null)
			{
				setter.Invoke(this, new object[] { source });
			}
			else
			{
				PropertyInfo internalSource = typeof(ContextMenuStrip).GetProperty("SourceControlInternal", BindingFlags.Instance | BindingFlags.NonPublic);
				if (internalSource != null && internalSource.CanWrite)
				{
					internalSource.SetValue(this, source, null);
				}
			}

			SourceControlChangedHandler handler = SourceControlChanged;
			if (handler != null)
			{
				handler(this, EventArgs.Empty);
			}
		}
	}
}
