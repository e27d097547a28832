using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

namespace oblavia.Tests.Pipe
{
    /// <summary>
    /// Opens the pipe modules as the shell does (MainControl.Load, the form as an MDI child) and
    /// reaches their private controls and handlers. The test host's StartupPath is not the shell's
    /// folder, so the shipped data (copied to PipeData/) is handed to the forms here, through the
    /// forms' own loading code where it can be reached.
    /// </summary>
    internal static class PipeHarness
    {
        const BindingFlags All = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        public static string Data(params string[] parts)
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PipeData");
            foreach (string part in parts) path = Path.Combine(path, part);
            return path;
        }

        public static T Get<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, All).GetValue(target);
        }

        public static void Set(object target, string field, object value)
        {
            target.GetType().GetField(field, All).SetValue(target, value);
        }

        public static object Call(object target, string method, params object[] args)
        {
            foreach (MethodInfo m in target.GetType().GetMethods(All))
            {
                if (m.Name == method && m.GetParameters().Length == args.Length)
                {
                    try { return m.Invoke(target, args); }
                    catch (TargetInvocationException e) { throw e.InnerException; }
                }
            }
            throw new ArgumentException("no method " + method);
        }

        /// <summary>An MDI parent like the shell's main window, shown.</summary>
        public static Form Host()
        {
            Form host = new Form();
            host.IsMdiContainer = true;
            host.Size = new Size(1200, 900);
            host.Show();
            return host;
        }

        /// <summary>
        /// Opens Pipe Marking: the legend words of pipeContents.xml go into the colour lists as
        /// InitializeInterface puts them, the form is shown in the host, and the arrows of
        /// modules/Arrows go through the form's own list loader.
        /// </summary>
        public static oblavia.PipeMarking.frmMain OpenPipeMarking(Form host, oblavia.PipeMarking.MainControl mc)
        {
            oblavia.PipeMarking.frmMain form = (oblavia.PipeMarking.frmMain)mc.MainForm;
            Dictionary<string, string> combos = new Dictionary<string, string> {
                { "red", "cbFireQuenching" }, { "yellow", "cbFlammable" }, { "green", "cbOtherWater" }, { "blue", "cbCompressedAir" } };
            XmlDocument doc = new XmlDocument();
            doc.Load(Data("pipeContents.xml"));
            foreach (XmlElement e in doc.DocumentElement.ChildNodes.OfType())
            {
                Get<ComboBox>(form, combos[e.Name]).Items.Add(e.InnerText.ToUpper());
            }
            // After the form's own Load handler, before Shown opens a file given as an argument.
            form.Load += delegate
            {
                List<SvgImage> arrows = Get<List<SvgImage>>(form, "m_Arrows");
                foreach (string file in Directory.GetFiles(Data("modules", "Arrows")))
                {
                    SvgImage svg = new SvgImage(file);
                    arrows.Add(svg);
                    Call(form, "bgwLoadArrows_ProgressChanged", null,
                        new ProgressChangedEventArgs(0, new object[] { Path.GetFileNameWithoutExtension(file), new Bitmap(30, 30) }));
                }
            };
            form.MdiParent = host;
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// Puts the shipped abbreviation and component lists into the data folder when they are
        /// not there, as MainControl does from beside the module; returns the two paths.
        /// </summary>
        public static string[] AmmoniaLists()
        {
            List<string> paths = new List<string>();
            foreach (string name in new string[] { "apm_comp.cfg", "apm_mark.cfg" })
            {
                string target = Path.Combine(PathSupport.DraleZoDataPath, name);
                if (!File.Exists(target))
                {
                    File.Copy(Data("modules", name), target);
                }
                paths.Add(target);
            }
            return paths.ToArray();
        }

        /// <summary>
        /// Opens Ammonia Pipe Marking in the host: the band and placeholder art of modules/Parts
        /// and modules/Placeholders goes where the form's symbol loader puts it, and the arrows of
        /// modules/APMArrows through the form's own list loader.
        /// </summary>
        public static oblavia.AmmoniaPipeMarking.frmMain OpenAmmonia(Form host, oblavia.AmmoniaPipeMarking.MainControl mc)
        {
            oblavia.AmmoniaPipeMarking.frmMain form = (oblavia.AmmoniaPipeMarking.frmMain)mc.MainForm;
            form.MdiParent = host;
            form.Show();
            foreach (string[] art in new string[][] {
                new[] { "Parts", "liq", "m_SvgLiquid", "pbLiquid" }, new[] { "Parts", "vap", "m_SvgVapor", "pbVapor" },
                new[] { "Parts", "high", "m_SvgHigh", "pbHigh" }, new[] { "Parts", "low", "m_SvgLow", "pbLow" },
                new[] { "Placeholders", "liq", "m_SvgLiqPh", null }, new[] { "Placeholders", "vap", "m_SvgVapPh", null },
                new[] { "Placeholders", "high", "m_SvgHighPh", null }, new[] { "Placeholders", "low", "m_SvgLowPh", null },
                new[] { "Placeholders", "wrap_left", "m_SvgLeftPh", "pbFlowLeftPH" }, new[] { "Placeholders", "wrap_right", "m_SvgRightPh", "pbFlowRightPH" } })
            {
                SvgImage svg = new SvgImage(Data("modules", art[0], art[1] + ".svg"));
                Set(form, art[2], svg);
                if (art[3] != null) Get<PictureBoxEx>(form, art[3]).Image = svg;
            }
            List<SvgImage> arrows = Get<List<SvgImage>>(form, "m_Arrows");
            foreach (string file in Directory.GetFiles(Data("modules", "APMArrows")))
            {
                arrows.Add(new SvgImage(file));
                Call(form, "bgwLoadArrows_ProgressChanged", null,
                    new ProgressChangedEventArgs(0, new object[] { Path.GetFileNameWithoutExtension(file), new Bitmap(30, 30) }));
            }
            Call(form, "bgwLoadArrows_RunWorkerCompleted", null, null);
            Application.DoEvents();
            return form;
        }

        static IEnumerable<XmlElement> OfType(this XmlNodeList nodes)
        {
            foreach (XmlNode n in nodes) if (n is XmlElement) yield return (XmlElement)n;
        }

        /// <summary>
        /// Prints a document through a PreviewPrintController and returns its pages.
        /// </summary>
        public static List<Bitmap> Pages(PrintDocument doc)
        {
            PreviewPrintController pc = new PreviewPrintController();
            doc.PrintController = pc;
            doc.Print();
            List<Bitmap> pages = new List<Bitmap>();
            foreach (PreviewPageInfo info in pc.GetPreviewPageInfo())
            {
                pages.Add(new Bitmap(info.Image));
            }
            return pages;
        }

        /// <summary>Counts pixels that are neither white nor transparent.</summary>
        public static int Inked(Bitmap page)
        {
            int n = 0;
            for (int y = 0; y < page.Height; y += 2)
                for (int x = 0; x < page.Width; x += 2)
                {
                    Color c = page.GetPixel(x, y);
                    if (c.A > 0 && (c.R < 200 || c.G < 200 || c.B < 200)) n++;
                }
            return n;
        }

        /// <summary>
        /// Runs action while a timer closes, with OK or Cancel as the handler decides, any modal
        /// dialog of type T that opens.
        /// </summary>
        public static void WithDialog<T>(Action<T> handle, Action action) where T : Form
        {
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                {
                    T dialog = f as T;
                    if (dialog != null && dialog.Visible)
                    {
                        timer.Stop();
                        handle(dialog);
                        if (dialog.Visible) dialog.Close();
                        return;
                    }
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
        }
    }
}
