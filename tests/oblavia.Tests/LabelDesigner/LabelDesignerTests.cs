/*
 * Tests the label designer module by starting it as the shell does and reaching its private fields
 * and handlers through reflection. The tests cover adding items, copy and paste with undo and
 * redo, zoom, rejected image files, line width checks, QR code widening, the drop-down editor,
 * mode switching, saving and opening. StartModule puts the form in the static MainControl.m_Form,
 * which each test reads after starting and disposes in a finally block. AddItem builds items with
 * the form's own factory and puts them on the panel that Label returns. CountItems then counts the
 * printable items on that panel.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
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
        /// <summary>
        /// Instance | NonPublic matches private and protected instance members only, so Field
        /// cannot reach public or static fields.
        /// </summary>
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        private static T Field<T>(object o, string name)
        {
            // GetField with these flags does not return private fields that a base class declares,
            // and a name it cannot find gives null, so GetValue then throws
            // NullReferenceException.
            return (T)o.GetType().GetField(name, Private).GetValue(o);
        }

        private static object Call(object o, string name, params object[] args)
        {
            // Public methods are searched as well, and the first method whose name and parameter
            // count match is invoked, so overloads with the same count are not told apart by
            // argument type.
            foreach (MethodInfo m in o.GetType().GetMethods(Private | BindingFlags.Public))
            {
                if (m.Name == name && m.GetParameters().Length == args.Length)
                {
                    // Anything the invoked method throws reaches the test wrapped in
                    // TargetInvocationException.
                    return m.Invoke(o, args);
                }
            }
            throw new MissingMethodException(name);
        }

        /// <summary>
        /// A null args means no file is given; an array holding a path opens that label file as a
        /// command-line argument would.
        /// </summary>
        private static MainControl StartModule(string[] args)
        {
            MainControl module = MainControl.Load(args);
            MainControl.m_Form.Show();
            // DoEvents runs the queued messages from Show, so the new label opened when the form
            // is shown exists before a test reads m_CurrentLabel.
            Application.DoEvents();
            return module;
        }

        private static cPanel Label(frmLabelDesigner form)
        {
            // The field is read fresh on each call, which is why the tests call Label again after
            // paste, undo and redo instead of keeping the earlier panel.
            return Field<cPanel>(form, "m_CurrentLabel");
        }

        private static Control AddItem(frmLabelDesigner form, DragTool.DragToolType type, int x, int y, int w, int h)
        {
            // CreateNewControl only builds the item, so the helper adds it to the current label
            // itself; no undo step is recorded here.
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
                    // SaveAction runs before each add, so every item has its own undo step.
                    Call(form, "SaveAction");
                    AddItem(form, type, 220, 220, 60, 30);
                }
                int items = CountItems(label);
                // Eight item types were added once each, so eight printable items are expected;
                // the label's panels are not counted.
                Assert.Equal(8, items);

                // Takes the control at the last index of the label's Controls collection.
                Control first = label.Controls[label.Controls.Count - 1];
                Call(form, "SelectControl", first);
                Assert.Single(label.SelectedControls);
                // The highlight panel must enclose the selected item's bounds.
                Assert.True(label.pHighlight.Bounds.Contains(first.Bounds));

                Assert.True(module.Copy());
                Assert.True(form.PasteControls(new Point(250, 250)));
                label = Label(form);
                // Pasting the one copied item at (250, 250) makes nine items out of eight.
                Assert.Equal(items + 1, CountItems(label));

                Assert.True(module.Undo());
                // Undo goes back to eight items, and redo then restores the ninth.
                Assert.Equal(items, CountItems(Label(form)));
                Assert.True(module.Redo());
                Assert.Equal(items + 1, CountItems(Label(form)));
            }
            finally
            {
                form.Dispose();
            }
        }

        [Fact]
        public void CopiedPicture_StillPrintsWhenTheOriginalIsDisposed()
        {
            // The explicit cast turns the 20 by 10 bitmap into the SvgImage that cPictureBox.Image
            // takes.
            cPictureBox original = new cPictureBox();
            original.Image = (SvgImage)new Bitmap(20, 10);
            using (cPictureBox copy = (cPictureBox)original.Clone())
            using (Bitmap page = new Bitmap(200, 200))
            using (Graphics g = Graphics.FromImage(page))
            {
                // The original is disposed before the copy is used, so the copy must not depend on
                // the original's image to report its size or to print.
                original.Dispose();
                Assert.Equal(new Size(20, 10), new Size(copy.Image.Width, copy.Image.Height));
                // The copy prints onto a 200 by 200 page bitmap, and the test passes if no
                // exception is thrown.
                copy.Print(g);
            }
        }

        [Fact]
        public void ZoomScalesLabelAndRulers_BackgroundClearsAndUndoes()
        {
            StartModule(null);
            frmLabelDesigner form = MainControl.m_Form;
            try
            {
                int width = Label(form).Width;
                TrackBar zoom = (TrackBar)typeof(frmLabelDesigner).GetField("tbZoom", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                zoom.Value = 1000;
                // Setting Value in code does not raise Scroll, so the handler is invoked directly.
                Call(form, "tbZoom_Scroll", zoom, EventArgs.Empty);
                // The tolerance of two pixels allows for rounding; a label 400 wide must become
                // 798 to 802.
                Assert.InRange(Label(form).Width, width * 2 - 2, width * 2 + 2);
                object top = typeof(frmLabelDesigner).GetField("rlrTop", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                // The top ruler must follow the same zoom factor as the label.
                Assert.Equal(2f, top.GetType().GetProperty("ZoomLevel").GetValue(top, null));

                Label(form).EditingSurfaceBackgroundImage = new Bitmap(20, 10);
                // Clearing the background must record an undo step, which the Undo call then
                // replays to bring the image back.
                Call(form, "clearBackgroundToolStripMenuItem_Click", form, EventArgs.Empty);
                Assert.Null(Label(form).EditingSurfaceBackgroundImage);
                Assert.True(MainControl.m_Form.Undo());
                Assert.NotNull(Label(form).EditingSurfaceBackgroundImage);
            }
            finally
            {
                form.Dispose();
            }
        }

        [Fact]
        public void AFileThatIsNotAnImage_IsNamedWithTheImageTypes_AndTheBackgroundAndPictureStay()
        {
            StartModule(null);
            frmLabelDesigner form = MainControl.m_Form;
            string file = Path.Combine(Path.GetTempPath(), "notimage.png");
            // The .png name looks like an image file, but the content is plain text, so loading it
            // as an image fails.
            File.WriteAllText(file, "This is text.");
            try
            {
                Label(form).EditingSurfaceBackgroundImage = new Bitmap(20, 10);
                Control picture = AddItem(form, DragTool.DragToolType.Image, 220, 220, 60, 30);
                Rectangle bounds = ((cPictureBox)picture).ActualPosition;
                Call(form, "SelectControl", picture);
                List<string> messages = new List<string>();
                // Mono's file dialog takes the name typed into it; the message box is read and closed.
                using (Ghs.DialogDriver driver = new Ghs.DialogDriver("System.Windows.Forms.", f =>
                {
                    // Message boxes have their text recorded and are closed with OK. Any other
                    // form is taken to be the file dialog.
                    if (f.GetType().Name == "MessageBoxForm")
                    {
                        messages.Add(Print.Priv.Get<string>(f, "msgbox_text"));
                        f.DialogResult = DialogResult.OK;
                        return;
                    }
                    // The path is typed into the dialog's one editable combo box, and its accept
                    // button is clicked.
                    f.Controls.OfType<ComboBox>().Single(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
                    ((Button)f.AcceptButton).PerformClick();
                }))
                {
                    foreach (string item in new[] { "setBackgroundToolStripMenuItem", "setImageToolStripMenuItem", "tsbImage" })
                    {
                        // Each of the three menu and toolbar handlers opens the file dialog for
                        // its own target: the background, the selected picture, or a new picture.
                        Call(form, item + "_Click", Field<ToolStripItem>(form, item), EventArgs.Empty);
                    }
                    // A non-null Error means the driver's handler failed on a form it met.
                    Assert.Null(driver.Error);
                }
                // Each of the three attempts must produce exactly one warning.
                Assert.Equal(3, messages.Count);
                Assert.All(messages, m => Assert.Contains("\"" + file + "\" is not an image", m));
                Assert.All(messages, m => Assert.Contains("svg, png, jpg", m));
                // The rejected file must leave the earlier 20 by 10 background in place.
                Assert.Equal(new Size(20, 10), Label(form).EditingSurfaceBackgroundImage.Size);
                // The picture added earlier must stay the only picture on the label, at its first
                // position.
                Assert.Equal(bounds, Label(form).Controls.OfType<cPictureBox>().Single().ActualPosition);
            }
            finally
            {
                form.Dispose();
                File.Delete(file);
            }
        }

        [Fact]
        public void LineWidth_NotANumber_IsWarnedAndTheDialogStays()
        {
            StartModule(null);
            frmLabelDesigner form = MainControl.m_Form;
            try
            {
                cTransparentShape shape = (cTransparentShape)AddItem(form, DragTool.DragToolType.Shape, 220, 220, 60, 30);
                // The width is kept so the test can check that rejected input leaves it unchanged.
                int width = shape.LineWidth;
                Call(form, "SelectControl", shape);
                List<string> messages = new List<string>();
                bool stayed = false;
                using (Ghs.DialogDriver driver = new Ghs.DialogDriver("frmTextInputDLG", f =>
                {
                    ((frmTextInputDLG)f).Input = "abc";
                    // The warning opens from the OK click, so a second driver reads and closes it.
                    using (new Ghs.DialogDriver("MessageBoxForm", m =>
                    {
                        // Records the warning text and closes the warning with OK.
                        messages.Add(Print.Priv.Get<string>(m, "msgbox_text"));
                        m.DialogResult = DialogResult.OK;
                    }))
                    {
                        Print.Priv.Get<Button>(f, "btnOK").PerformClick();
                    }
                    // The dialog has stayed open only if it is still visible and no result has
                    // been set. In that case it is cancelled so that the handler's modal call
                    // returns.
                    stayed = f.Visible && f.DialogResult == DialogResult.None;
                    if (stayed)
                    {
                        f.DialogResult = DialogResult.Cancel;
                    }
                }))
                {
                    // Opens the line width dialog for the selected shape.
                    Call(form, "tsbLineWidth_Click", form, EventArgs.Empty);
                    Assert.Null(driver.Error);
                }
                Assert.True(stayed, "the line width dialog closed on \"abc\"");
                Assert.Equal(new[] { "Please enter a number." }, messages);
                Assert.Equal(width, shape.LineWidth);
            }
            finally
            {
                form.Dispose();
            }
        }

        [Fact]
        public void SmallQrCode_WidenedByDragging_Grows()
        {
            cBarcode barcode = new cBarcode();
            barcode.Barcode.BarcodeType = TECIT.TBarCode.BarcodeType.QRCode;
            barcode.Refresh();
            int width = barcode.ActualPosition.Width;
            // The designer hands the dragged width to SetScaledWidth; a hang fails the wait.
            System.Threading.Tasks.Task drag = System.Threading.Tasks.Task.Run(() => barcode.SetScaledWidth(1f, width + 60));
            Assert.True(drag.Wait(5000), "widening the QR code hung");
            // The failure message gives the old width, the new width and the minimum barcode size.
            Assert.True(barcode.ActualPosition.Width > width, "width " + width + " became " + barcode.ActualPosition.Width + ", min " + barcode.MinimumBarcodeSize);
        }

        [Fact]
        public void DropDownEditor_CtrlXOnTheEmptyNewRow_LeavesTheItems()
        {
            using (frmDropDownEditorDLG dlg = new frmDropDownEditorDLG())
            {
                dlg.Items = new[] { "one", "two" };
                dlg.Show();
                DataGridView data = Print.Priv.Get<DataGridView>(dlg, "dgvData");
                // Selects the first cell of the last row, the grid's empty row for new entries,
                // without starting an edit.
                data.CurrentCell = data.Rows[data.Rows.Count - 1].Cells[0];
                Assert.False(data.CurrentCell.IsInEditMode);
                // Ctrl+X must be handled, since ProcessDialogKey returns true, yet it must not
                // remove or change the two items.
                Assert.True((bool)Print.Priv.Call(dlg, "ProcessDialogKey", Keys.Control | Keys.X));
                Assert.Equal(new[] { "one", "two" }, dlg.Items);
                dlg.Close();
            }
        }

        [Fact]
        public void SaveInEditMode_ThenDisplay_SwitchesInputOff()
        {
            // The "N" format gives 32 hex digits without hyphens, so each run writes its own
            // temporary file.
            string path = Path.Combine(Path.GetTempPath(), "ld-" + Guid.NewGuid().ToString("N") + ".dlpx");
            StartModule(null);
            frmLabelDesigner form = MainControl.m_Form;
            // The blank label is saved and the form disposed, and the module is started again with
            // that file so that the save has a file to write to.
            Call(form, "serializeControl", typeof(cPanel), Label(form), path);
            form.Dispose();
            MainControl module = StartModule(new[] { path });
            form = MainControl.m_Form;
            try
            {
                Assert.True(module.SetMode(DisplayMode.Edit));
                // Changing the print size gives the save something to write.
                Label(form).PrintSize = new Point(300, 150);
                Assert.True(module.SaveRecord());
                // The shell asks for the display mode right after a save.
                Assert.True(module.SetMode(DisplayMode.Display));
                // Both the label's input flag and the form's own m_InputMode field must be off
                // after the switch.
                Assert.False(Label(form).InputMode);
                Assert.False(Field<bool>(form, "m_InputMode"));
            }
            finally
            {
                form.Dispose();
                File.Delete(path);
            }
        }

        private static int CountItems(cPanel label)
        {
            int n = 0;
            foreach (Control c in label.Controls)
            {
                // The check is on the exact type for cTransparentPanel, so its subclasses still
                // count, while cPanel and all its subclasses are left out. Only direct children
                // are counted.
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
            // These steps are the same as StartModule; the first form is kept in form and disposed
            // at the end.
            MainControl.Load(null);
            frmLabelDesigner form = MainControl.m_Form;
            form.Show();
            Application.DoEvents();
            try
            {
                cPanel label = Label(form);
                label.PrintSize = new Point(500, 300);
                cTransparentLabel text = (cTransparentLabel)AddItem(form, DragTool.DragToolType.TextLabel, 230, 230, 80, 30);
                // The text label gets two items to save with it.
                text.AddItems(new[] { "one", "two" });
                Call(form, "serializeControl", typeof(cPanel), label, path);

                // Opened again from the command line.
                StartModule(new[] { path });
                // Starting the module again puts the new form in m_Form, while form still holds
                // the first one.
                frmLabelDesigner opened = MainControl.m_Form;
                try
                {
                    cPanel back = Label(opened);
                    // The opened label is named after its file name without the folder.
                    Assert.Equal(Path.GetFileName(path), back.Name);
                    Assert.Equal(new Point(500, 300), back.PrintSize);
                    Assert.Equal(1, CountItems(back));
                    // The die size follows the saved print size, 500 by 300.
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
                // A fresh label replaces the saved one before the drop, so the values checked
                // afterwards can only come from the dropped file.
                Call(form, "CreateNewLabel");

                DataObject data = new DataObject(DataFormats.FileDrop, new[] { path });
                // The drop carries the path as a file list, with no modifier keys, at point (10,
                // 10).
                DragEventArgs drop = new DragEventArgs(data, 0, 10, 10, DragDropEffects.All, DragDropEffects.All);
                // The drop handler is invoked directly with the form as sender.
                Call(form, "pScrollWindow_DragDrop", form, drop);

                // The current label takes the dropped file's name and its print size of 250 by
                // 125.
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
