using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace oblavia.Tests.Ghs
{
	/// <summary>
	/// Answers the modal dialogs a call opens: while it is in force, a timer finds each newly
	/// opened form whose type name contains the given text and hands it to the action, which
	/// closes it (e.g. by setting DialogResult). Nothing waits for a user.
	/// </summary>
	public sealed class DialogDriver : IDisposable
	{
		private readonly Timer m_Timer = new Timer();
		private readonly List<Form> m_Seen = new List<Form>();
		private readonly List<Form> m_Handled = new List<Form>();
		private int m_Waited;
		private readonly string m_TypeName;
		private readonly Action<Form> m_Action;

		/// <summary>The forms answered, in order.</summary>
		public readonly List<string> Answered = new List<string>();

		/// <summary>What the action threw, if anything (the form is then closed).</summary>
		public Exception Error;

		public DialogDriver(string typeName, Action<Form> action)
		{
			m_TypeName = typeName;
			m_Action = action;
			foreach (Form f in Application.OpenForms)
			{
				m_Seen.Add(f);
			}
			m_Timer.Interval = 50;
			m_Timer.Tick += Tick;
			m_Timer.Start();
		}

		/// <summary>Answers message boxes with the given result.</summary>
		public static DialogDriver MessageBoxes(DialogResult answer)
		{
			return new DialogDriver("MessageBox", f => f.DialogResult = answer);
		}

		/// <summary>
		/// Only the form opened last is answered: a dialog opened from another dialog goes first.
		/// </summary>
		private void Tick(object sender, EventArgs e)
		{
			Form f = null;
			foreach (Form open in EnumerateForms())
			{
				if (open.Visible)
				{
					f = open;
				}
			}
			if (f != null && m_Handled.Contains(f) && ++m_Waited > 10)
			{
				// Answered while it was still opening: close it once more.
				m_Waited = 0;
				f.Close();
			}
			if (f != null && !m_Seen.Contains(f) && f.GetType().FullName.Contains(m_TypeName))
			{
				m_Handled.Add(f);
				m_Waited = 0;
				m_Seen.Add(f);
				Answered.Add(f.GetType().Name + ": " + f.Text);
				try
				{
					m_Action(f);
				}
				catch (Exception ex)
				{
					Error = ex;
					f.Close();
				}
			}
		}

		private static IEnumerable<Form> EnumerateForms()
		{
			List<Form> forms = new List<Form>();
			foreach (Form f in Application.OpenForms)
			{
				forms.Add(f);
			}
			return forms;
		}

		public void Dispose()
		{
			m_Timer.Stop();
			m_Timer.Dispose();
		}
	}
}
