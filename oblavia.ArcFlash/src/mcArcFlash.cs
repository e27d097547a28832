using System;
using System.Configuration;
using System.IO;
using System.Runtime.CompilerServices;
using oblavia.ArcFlash.Properties;

namespace oblavia.ArcFlash
{
	/// <summary>
	/// The Arc Flash module: mcAfl with its form, its settings and a database that a new
	/// install creates from the shipped schema.
	/// </summary>
	public class mcArcFlash : mcAfl
	{
		/// <summary>
		/// Creates afl.db from the shipped schema when no database is set and the default one is
		/// missing, so the base constructor opens a working database.
		/// </summary>
		static mcArcFlash()
		{
			string defaultDb = Path.Combine(PathSupport.DraleZoDataPath, "afl.db");
			if (string.IsNullOrEmpty(Settings.Default.DbPath) && !File.Exists(defaultDb))
			{
				AflDatabaseManager.CreateDatabase(defaultDb);
			}
		}

		/// <summary>
		/// Opens the database (base constructor), then the form on its first record.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public mcArcFlash()
		{
			m_Form = new frmArcFlash(this);
			m_Form.RefreshForm();
			SetMode(DisplayMode.Display);
			GoToFirstRecord();
		}

		protected override string getDbPath()
		{
			return Settings.Default.DbPath;
		}

		protected override void setDbPath(string pth)
		{
			Settings.Default.DbPath = pth;
			Save();
		}

		protected override string getDefaultFont()
		{
			return Settings.Default.DefaultFont;
		}

		protected override void setDefaultFont(string fnt)
		{
			Settings.Default.DefaultFont = fnt;
			Save();
			if (!string.IsNullOrEmpty(fnt))
				m_Form.setFonts(fnt);
		}

		protected override DatabasePathCollection DatabaseHistoryInternal
		{
			get { return Settings.Default.DatabaseHistory; }
			set { Settings.Default.DatabaseHistory = value; }
		}

		protected override ApplicationSettingsBase ModuleSettings
		{
			get { return Settings.Default; }
		}

		private static void Save()
		{
			if (MonoSupport.IsRunningOnMono)
				Settings.Default.SaveMono();
			else
				Settings.Default.Save();
		}
	}
}
