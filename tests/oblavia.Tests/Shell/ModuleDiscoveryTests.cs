/*
 * Compiles a throwaway module assembly at run time and checks that cModule.FindModules picks it up
 * from a folder. The module must be keyed by the name in its embedded modulename resource, carry
 * its 64x64 icon, be built through its static Load, and appear as an item in frmSplash.
 * BuildTinyModule writes the resource and icon files and compiles Tiny.dll beside a junk
 * NotAModule.dll. The test deletes the temporary folder before it asserts on the loaded table.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using Microsoft.CSharp;
using oblavia.DraleZo;
using Xunit;

namespace oblavia.Tests.Shell
{
    public class ModuleDiscoveryTests
    {
        /// <summary>
        /// compiles a tiny module assembly (static Load, modulename resource, 64x64 icon) into
        /// DIR/modules and returns that folder
        /// </summary>
        private static string BuildTinyModule()
        {
            // The GUID in "N" format gives each run its own folder, so repeated runs never
            // collide.
            string dir = Path.Combine(Path.GetTempPath(), "shelltest-" + Guid.NewGuid().ToString("N"));
            string modules = Path.Combine(dir, "modules");
            Directory.CreateDirectory(modules);

            // The file names become the embedded resource names inside Tiny.dll, so they carry the
            // Tiny prefix.
            string resources = Path.Combine(dir, "Tiny.Properties.Resources.resources");
            using (ResourceWriter rw = new ResourceWriter(resources))
                rw.AddResource("modulename", "Tiny Test Module");
            string icon = Path.Combine(dir, "Tiny.Resources.tiny-icon-64x64.png");
            using (Bitmap bmp = new Bitmap(64, 64))
                bmp.Save(icon, ImageFormat.Png);
            // an assembly without a module lies beside it and is passed over
            File.WriteAllText(Path.Combine(modules, "NotAModule.dll"), "not an assembly");

            CompilerParameters cp = new CompilerParameters();
            cp.OutputAssembly = Path.Combine(modules, "Tiny.dll");
            cp.ReferencedAssemblies.Add(typeof(IMainControl).Assembly.Location);
            // TinyControl derives from FakeMainControl, so the test assembly is referenced as well
            // as the one that declares IMainControl.
            cp.ReferencedAssemblies.Add(typeof(FakeMainControl).Assembly.Location);
            cp.ReferencedAssemblies.Add("System.Drawing.dll");
            cp.ReferencedAssemblies.Add("System.Windows.Forms.dll");
            cp.EmbeddedResources.Add(resources);
            cp.EmbeddedResources.Add(icon);
            // The private constructor leaves the static Load as the only way to create a
            // TinyControl. Load stores the arguments in Args so that the test can read them back.
            string source = "namespace Tiny { public class TinyControl : oblavia.Tests.Shell.FakeMainControl {"
                + " private TinyControl() { }"
                + " public static TinyControl Load(string[] args) { TinyControl t = new TinyControl(); t.Args = args; return t; } } }";
            CompilerResults cr = new CSharpCodeProvider().CompileAssemblyFromSource(cp, source);
            // On failure, the assert message shows the first compiler error.
            Assert.False(cr.Errors.HasErrors, cr.Errors.Count > 0 ? cr.Errors[0].ToString() : "");
            return modules;
        }

        [Fact]
        public void ModuleFolderFillsThePickersTable()
        {
            string folder = BuildTinyModule();
            Hashtable modules;
            try
            {
                modules = cModule.FindModules(folder);
            }
            finally
            {
                // Deletes the parent temp folder and everything in it, even when FindModules
                // throws.
                Directory.Delete(Path.GetDirectoryName(folder), true);
            }

            // Only Tiny.dll counts, because the text file named NotAModule.dll is passed over.
            Assert.Single(modules);
            cModule module = (cModule)modules["Tiny Test Module"];
            Assert.Equal(new Size(64, 64), module.Icon.Size);

            // created through its static Load, with the program's arguments
            FakeMainControl mc = (FakeMainControl)module.Create(new string[] { "a.dlp" });
            Assert.Equal(new string[] { "a.dlp" }, mc.Args);

            // the picker takes the table; the module, named outside every category, is a tile
            using (frmSplash splash = new frmSplash(modules))
            {
                // lvModules is private to frmSplash, so it is read through reflection.
                ListView lv = (ListView)typeof(frmSplash).GetField("lvModules", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(splash);
                Assert.Contains(lv.Items.Cast<ListViewItem>(), item => item.Text == "Tiny Test Module");
            }
        }
    }
}
