using System.Configuration;
using System.Drawing;
using oblavia.Properties;

namespace oblavia
{
	/// <summary>
	/// The members of mcAfl that a concrete Arc Flash module may replace: where the database
	/// history is kept and saved, and the die size.
	/// </summary>
	public partial class mcAfl
	{
		private DatabasePathCollection m_DatabaseHistory;

		/// <summary>
		/// The stored history of database paths, most recent first.
		/// </summary>
		protected internal virtual DatabasePathCollection DatabaseHistoryInternal
		{
			get { return m_DatabaseHistory; }
			set { m_DatabaseHistory = value; }
		}

		/// <summary>
		/// The settings saved when the history changes.
		/// </summary>
		protected internal virtual ApplicationSettingsBase ModuleSettings
		{
			get { return Settings.Default; }
		}

		/// <summary>
		/// The size of one label on a die-cut sheet, in hundredths of an inch.
		/// </summary>
		public virtual Size DieSize
		{
			get { return m_Form == null ? Size.Empty : m_Form.LabelSize; }
		}
	}
}
