using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using EditModule;
using Xunit;

namespace oblavia.Tests.LabelDesigner
{
    /// <summary>The designer's tests share one module (MainControl.m_Form is static) and run alone.</summary>
    [CollectionDefinition("LabelDesigner", DisableParallelization = true)]
    public class LabelDesignerCollection
    {
    }

    /// <summary>
    /// The Label Designer module as the shell starts it: MainControl.Load makes the designer form
    /// (MainControl.m_Form), which opens a new label when shown.
    /// </summary>
    [Collection("LabelDesigner")]
    public class LabelDesignerTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        private static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, Private).GetValue(o);
        }

        private static object Call(object o, string name, params object[] args)
        {
            foreach (MethodInfo m in o.GetType().GetMethods(Private | BindingFlags.Public))
            {
                if (m.Name == name && m.GetParameters().Length == args.Length)
                {
                    return m.Invoke(o, args);
                }
            }
            throw new MissingMethodException(name);
        }

        private static MainControl StartModule(string[] args)
        {
            MainControl module = MainControl.Load(args);
            MainControl.m_Form.Show();
            Application.DoEvents();
            return module;
        }

        private static cPanel Label(frmLabelDesigner form)
        {
            return Field<cPanel>(form, "m_CurrentLabel");
        }

        private static Control AddItem(frmLabelDesigner form, DragTool.DragToolType type, int x, int y, int w, int h)
        {
            Control c = (Control)Call(form, "CreateNewControl", type, x, y, w, h);
            Label(form).Controls.Add(c);
            return c;
        }

        [Fact]
        public void DesignLabel_AddItemsCopyPasteUndoRedo()
        {
            MainControl module = StartModule(null);
            frmLabelDesigner form = MainControl.m_Form;
            try
            {
                Assert.Equal("Label Designer", module.ModuleName);
                Assert.NotNull(module.ModuleIcon);
                cPanel label = Label(form);
                Assert.NotNull(label);

                foreach (DragTool.DragToolType type in new[] { DragTool.DragToolType.TextLabel, DragTool.DragToolType.TextBox,
                    DragTool.DragToolType.SelectionBox, DragTool.DragToolType.DatePicker, DragTool.DragToolType.NumericUpDown,
                    DragTool.DragToolType.Image, DragTool.DragToolType.Shape, DragTool.DragToolType.Polygon })
                {
                    Call(form, "SaveAction");
                    AddItem(form, type, 220, 220, 60, 30);
                }
                int items = CountItems(label);
                Assert.Equal(8, items);

                Control first = label.Controls[label.Controls.Count - 1];
                Call(form, "SelectControl", first);
                Assert.Single(label.SelectedControls);
                Assert.True(label.pHighlight.Bounds.Contains(first.Bounds));

                Assert.True(module.Copy());
                Assert.True(form.PasteControls(new Point(250, 250)));
                label = Label(form);
                Assert.Equal(items + 1, CountItems(label));

                Assert.True(module.Undo());
                Assert.Equal(items, CountItems(Label(form)));
                Assert.True(module.Redo());
                Assert.Equal(items + 1, CountItems(Label(form)));
            }
            finally
            {
                form.Dispose();
            }
        }

        private static int CountItems(cPanel label)
        {
            int n = 0;
            foreach (Control c in label.Controls)
            {
                if (c is iPrintableControl && c.GetType() != typeof(cTransparentPanel) && !(c is cPanel))
                {
                    n++;
                }
            }
            return n;
        }

        [Fact]
        public void SaveAndOpen_RoundTripsTheLabel()
        {
            string path = Path.Combine(Path.GetTempPath(), "ld-" + Guid.NewGuid().ToString("N") + ".dlpx");
            MainControl.Load(null);
            frmLabelDesigner form = MainControl.m_Form;
            form.Show();
            Application.DoEvents();
            try
            {
                cPanel label = Label(form);
                label.PrintSize = new Point(500, 300);
                cTransparentLabel text = (cTransparentLabel)AddItem(form, DragTool.DragToolType.TextLabel, 230, 230, 80, 30);
                text.AddItems(new[] { "one", "two" });
                Call(form, "serializeControl", typeof(cPanel), label, path);

                // Opened again from the command line.
                StartModule(new[] { path });
                frmLabelDesigner opened = MainControl.m_Form;
                try
                {
                    cPanel back = Label(opened);
                    Assert.Equal(Path.GetFileName(path), back.Name);
                    Assert.Equal(new Point(500, 300), back.PrintSize);
                    Assert.Equal(1, CountItems(back));
                    Assert.Equal(new Size(500, 300), opened.DieSize);
                }
                finally
                {
                    opened.Dispose();
                }
            }
            finally
            {
                form.Dispose();
                File.Delete(path);
            }
        }
            [Fact]
        public void DroppedLabelFile_IsOpened()
        {
            string path = Path.Combine(Path.GetTempPath(), "ld-" + Guid.NewGuid().ToString("N") + ".dlpx");
            StartModule(null);
            frmLabelDesigner form = MainControl.m_Form;
            try
            {
                cPanel label = Label(form);
                label.PrintSize = new Point(250, 125);
                Call(form, "serializeControl", typeof(cPanel), label, path);
                Call(form, "CreateNewLabel");

                DataObject data = new DataObject(DataFormats.FileDrop, new[] { path });
                DragEventArgs drop = new DragEventArgs(data, 0, 10, 10, DragDropEffects.All, DragDropEffects.All);
                Call(form, "pScrollWindow_DragDrop", form, drop);

                Assert.Equal(Path.GetFileName(path), form.CurrentLabelName);
                Assert.Equal(new Point(250, 125), Label(form).PrintSize);
            }
            finally
            {
                form.Dispose();
                File.Delete(path);
            }
        }
    }
}
