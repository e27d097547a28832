using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DBManager;
using oblavia.ArcFlash;

namespace oblavia.Tests.ArcFlash
{
    /// <summary>An Arc Flash database the test makes from the shipped schema, in a temp folder.</summary>
    internal sealed class AflTestDb : IDisposable
    {
        public readonly string Dir;
        public readonly string Path;

        /// <summary>Each record: equipmentid, project, danger_level.</summary>
        public AflTestDb(params object[][] records)
        {
            // The PPE dialog reads sqlSymbols.cfg from beside the program, here the test host.
            string symbols = System.IO.Path.Combine(Application.StartupPath, "sqlSymbols.cfg");
            if (!File.Exists(symbols))
                File.Copy(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sqlSymbols.cfg"), symbols);
            Dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "afltest-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Dir);
            Path = NewDb("afl.db", records);
        }

        public string NewDb(string name, params object[][] records)
        {
            string path = System.IO.Path.Combine(Dir, name);
            AflDatabaseManager.CreateDatabase(path);
            cDBManager db = new cDBManager("Sqlite", "Data Source=" + path);
            foreach (object[] r in records)
                db.ParameterizedQuery("INSERT INTO equipment (equipmentid, project, danger_level, vac, incident_energy, language_id) VALUES (?, ?, ?, '480', '8', 1)", null, r);
            db.Disconnect();
            return path;
        }

        public object Scalar(string sql)
        {
            cDBManager db = new cDBManager("Sqlite", "Data Source=" + Path);
            try { return db.ScalarQuery(sql); } finally { db.Disconnect(); }
        }

        /// <summary>The module on this database, its form shown.</summary>
        public mcArcFlash Open()
        {
            oblavia.ArcFlash.Properties.Settings.Default.DbPath = Path;
            oblavia.ArcFlash.Properties.Settings.Default.DatabaseHistory = null;
            mcArcFlash mc = new mcArcFlash();
            mc.MainForm.Show();
            return mc;
        }

        public void Dispose()
        {
            if (mcAfl.m_Form != null && !mcAfl.m_Form.IsDisposed)
            {
                mcAfl.m_Form.Dispose();
            }
            // The module saved its settings when the database was switched; put them back.
            oblavia.ArcFlash.Properties.Settings.Default.DbPath = string.Empty;
            oblavia.ArcFlash.Properties.Settings.Default.DatabaseHistory = null;
            oblavia.ArcFlash.Properties.Settings.Default.Save();
            try { Directory.Delete(Dir, true); } catch (IOException) { }
        }
    }

    /// <summary>Answers the modal dialogs an action opens, as a user would.</summary>
    internal static class Dialogs
    {
        /// <summary>Runs action; every modal form it opens is passed to answer, whose result closes it.</summary>
        public static T Answer<T>(Func<T> action, Func<Form, DialogResult> answer)
        {
            List<Form> answered = new List<Form>();
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                foreach (Form f in new List<Form>(Application.OpenForms.Cast()))
                {
                    if (f.Modal && f.Visible && !answered.Contains(f))
                    {
                        answered.Add(f);
                        f.DialogResult = answer(f);
                        return;
                    }
                }
            };
            timer.Start();
            try { return action(); }
            finally { timer.Stop(); timer.Dispose(); }
        }

        public static void Answer(Action action, Func<Form, DialogResult> answer)
        {
            Answer<object>(() => { action(); return null; }, answer);
        }

        private static IEnumerable<Form> Cast(this FormCollection forms)
        {
            foreach (Form f in forms) yield return f;
        }
    }

    /// <summary>Reaches the non-public members of the module's forms, as a user's click would.</summary>
    internal static class Priv
    {
        const BindingFlags All = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        public static T Get<T>(object target, string field)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(field, All);
                if (f != null) return (T)f.GetValue(target);
            }
            throw new MissingFieldException(field);
        }

        public static void Set(object target, string field, object value)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(field, All);
                if (f != null) { f.SetValue(target, value); return; }
            }
            throw new MissingFieldException(field);
        }

        public static object Call(object target, string method, params object[] args)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(All))
                    if (m.Name == method && m.GetParameters().Length == args.Length && m.DeclaringType == t)
                        return m.Invoke(target, args);
            }
            throw new MissingMethodException(method);
        }
    }
}

namespace oblavia.Tests.ArcFlash
{
    /// <summary>
    /// The Arc Flash tests share the module's one form (mcAfl.m_Form) and answer modal dialogs
    /// found among the open forms, so they run one at a time and apart from other collections.
    /// </summary>
    [Xunit.CollectionDefinition("ArcFlash", DisableParallelization = true)]
    public class ArcFlashCollection
    {
    }
}
