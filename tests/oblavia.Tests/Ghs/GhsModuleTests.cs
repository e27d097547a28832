/*
 * Drives the GHS module's MainControl as the host shell does, each test over its own GhsTestDb and
 * with the module form hosted in an MDI window. Tests navigate, search, edit, save, delete,
 * export, preview and print, then check both the on-screen layout and what was stored. Modal
 * dialogs are answered by DialogDriver instances opened around the call that raises them, and
 * private members are reached through Priv. Printed output is checked by counting dark or red
 * pixels in the page regions computed by PageRect. Every test disposes MainForm in a finally
 * block, which also disposes the host form.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using cPanel = EditModule.cPanel;
using oblavia.Ghs.Core;
using oblavia.Ghs.Osha;
using oblavia.Ghs.Osha.Properties;
using oblavia.Tests.Print;
using Xunit;

namespace oblavia.Tests.Ghs
{
	/// <summary>
	/// The GHS module as the host drives it, on a copy of the shipped data.
	/// </summary>
	// Windows Forms under Mono is not safe to drive from parallel threads: these run one at a time.
	[Collection("Ghs")]
	public class GhsModuleTests
	{
		private static MainControl Load(GhsTestDb t)
		{
			// The database file setting is set to the test copy before Load is called.
			Settings.Default.DatabaseFile = t.FileName;
			MainControl mc = MainControl.Load(new string[0]);
			// As in the shell: the module's form is a child of an MDI window.
			Form host = new Form();
			host.IsMdiContainer = true;
			host.Size = new Size(1000, 900);
			mc.MainForm.MdiParent = host;
			// Disposing the module's form takes the host with it, so a test only has to dispose
			// MainForm.
			mc.MainForm.Disposed += delegate { host.Dispose(); };
			host.Show();
			mc.MainForm.Show();
			return mc;
		}

		/// <summary>
		/// Searches all descendants; Single throws when the name is missing or appears more than
		/// once.
		/// </summary>
		private static T Find<T>(Control parent, string name) where T : Control
		{
			return (T)parent.Controls.Find(name, true).Single();
		}

		private static ToolStripItem Tool(Form form, string name)
		{
			// Looks through every ToolStrip on the form, nested drop-down items included, for
			// exactly one item of that name.
			return form.Controls.OfType<ToolStrip>().SelectMany(ts => ts.Items.Find(name, true)).Single();
		}

		/// <summary>The layout shown in the form.</summary>
		private static cPanel ViewLabel(Form form)
		{
			// The displayed layout is the single cPanel placed inside the pbLabel picture box.
			return Find<PictureBox>(form, "pbLabel").Controls.OfType<cPanel>().Single();
		}

		[Fact]
		public void BrowsesTheProductsInNameOrder()
		{
			using (GhsTestDb t = new GhsTestDb())
			{
				MainControl mc = Load(t);
				try
				{
					Assert.Contains("ghs", mc.ModuleName.ToLower());
					// Two products in the copy, opened on the first by name; the signal word is
					// shown in capitals.
					Assert.Equal(2, mc.RecordTotal);
					Assert.Equal("Acetone", mc.RecordName);
					Assert.Equal("DANGER", ViewLabel(mc.MainForm).Controls["SignalWord"].Text);
					ModuleArgs shown = null;
					// SetRecordCount is static, so the handler is removed in finally to keep it
					// from outliving this test.
					MainControlBase.ModuleStatusHandler count = delegate(ModuleArgs ma) { shown = ma; };
					MainControlBase.SetRecordCount += count;
					try
					{
						mc.GoToNextRecord();
					}
					finally
					{
						MainControlBase.SetRecordCount -= count;
					}
					Assert.Equal("Methanol", mc.RecordName);
					Assert.Equal(2, shown.Total);
					// Index is zero-based: Methanol, the second of two records, is 1.
					Assert.Equal(1, shown.Index);
					// Moving next from the last record keeps it there, so RecordNumber stays 1.
					mc.GoToNextRecord();
					Assert.Equal(1, mc.RecordNumber);
					mc.GoToFirstRecord();
					Assert.Equal("Acetone", mc.RecordName);
				}
				finally
				{
					mc.MainForm.Dispose();
				}
			}
		}

		[Fact]
		public void SearchFiltersByPrefixAndClearingShowsAll()
		{
			using (GhsTestDb t = new GhsTestDb())
			{
				MainControl mc = Load(t);
				try
				{
					// A search returns the matched values of the searched field and moves to the
					// first match, narrowing RecordTotal to the matches.
					Assert.Equal(new[] { "Methanol" }, mc.SearchDatabase("Meth", mc.SearchTypes[0]));
					Assert.Equal("Methanol", mc.RecordName);
					Assert.Equal(1, mc.RecordTotal);
					// A CAS number search returns CAS numbers rather than names.
					Assert.Equal(new[] { "67-64-1" }, mc.SearchDatabase("67-64", "CAS Number"));
					Assert.Equal("Acetone", mc.RecordName);
					// A term with a quote returns no matches rather than failing.
					Assert.Empty(mc.SearchDatabase("O'Brien", "Product Name"));
					mc.ClearSearchResults();
					Assert.Equal(2, mc.RecordTotal);
				}
				finally
				{
					mc.MainForm.Dispose();
				}
			}
		}

		[Fact]
		public void ChoosingAStylePicksTheVariantForThePictogramCount()
		{
			using (GhsTestDb t = new GhsTestDb())
			{
				MainControl mc = Load(t);
				try
				{
					ToolStripDropDownButton styles = (ToolStripDropDownButton)Tool(mc.MainForm, "tsddbtnStyle");
					Assert.Equal("OSHA-4x6", styles.Text);
					// The layout name carries the pictogram count as its last part: Acetone has
					// two, so the 4x6 family gives its -2 variant.
					Assert.Equal("OSHA-4x6-2.dlpx", ViewLabel(mc.MainForm).Name);

					styles.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "OSHA-3x5").PerformClick();
					Assert.Equal("OSHA-3x5", styles.Text);
					// Choosing another style keeps the count and swaps the family: 3x5 with two
					// pictograms.
					Assert.Equal("OSHA-3x5-2.dlpx", ViewLabel(mc.MainForm).Name);

					// Methanol has three pictograms.
					mc.GoToNextRecord();
					Assert.Equal("OSHA-3x5-3.dlpx", ViewLabel(mc.MainForm).Name);
				}
				finally
				{
					mc.MainForm.Dispose();
				}
			}
		}

		[Fact]
		public void SwitchingLanguageRelabelsTheShownProduct()
		{
			using (GhsTestDb t = new GhsTestDb())
			{
				// The Spanish rows are added before Load so the language box lists Spanish second;
				// only the signal words, H225 and the statements header are translated.
				t.Execute("INSERT INTO Language (LanguageId, Name) VALUES (2, 'Español')");
				t.Execute("INSERT INTO SignalWordText (SignalWordId, LanguageId, Text) VALUES (1, 2, 'Peligro'), (2, 2, 'Atención')");
				t.Execute("INSERT INTO HazardStatementText (Code, LanguageId, Statement) VALUES ('H225', 2, 'Líquido y vapores muy inflamables.')");
				t.Execute("INSERT INTO Strings (LanguageId, StringName, Text) VALUES (2, 'HazardStatementsHeaderText', 'Indicaciones de peligro')");
				MainControl mc = Load(t);
				try
				{
					ToolStripComboBox languages = (ToolStripComboBox)Tool(mc.MainForm, "tscmbLanguages");
					languages.SelectedIndex = 1;

					cPanel view = ViewLabel(mc.MainForm);
					Assert.Equal("PELIGRO", view.Controls["SignalWord"].Text);
					Assert.StartsWith("Líquido y vapores muy inflamables.", view.Controls["HazardStatements"].Text);
					Assert.Equal("Indicaciones de peligro", view.Controls["HazardStatementsHeader"].Text);
					// No precautionary text in Spanish: the field is flagged with the languages that have one.
					Assert.Equal(string.Empty, view.Controls["PrecautionaryStatements"].Text);
				}
				finally
				{
					mc.MainForm.Dispose();
				}
			}
		}

		[Fact]
		public void NewLabelIsRefusedWithoutSupplierThenSaved()
		{
			using (GhsTestDb t = new GhsTestDb())
			{
				MainControl mc = Load(t);
				try
				{
					// New mode succeeds; the first save is refused with exactly one message box
					// because no supplier is chosen.
					Assert.True(mc.SetMode(DisplayMode.New));
					Find<TextBox>(mc.MainForm, "txtName").Text = "Toluene";
					Find<TextBox>(mc.MainForm, "txtCASNumber").Text = "108-88-3";
					using (DialogDriver answers = DialogDriver.MessageBoxes(DialogResult.OK))
					{
						Assert.False(mc.SaveRecord());
						Assert.Single(answers.Answered);
					}
					// A supplier added in the supplier dialog joins the form's list and is chosen.
					using (DialogDriver add = new DialogDriver("frmSupplierInfo", f =>
					{
						Find<Button>(f, "btnNew").PerformClick();
						f.Controls.Find("tlpFields", true).Single().Controls.OfType<TextBox>().First().Text = "Acme Solvents";
						Find<Button>(f, "btnSave").PerformClick();
						Find<Button>(f, "btnOK").PerformClick();
					}))
					{
						Find<Button>(mc.MainForm, "btnEditSuppliers").PerformClick();
						Assert.Null(add.Error);
					}
					ComboBox suppliers = Find<ComboBox>(mc.MainForm, "cmbSuppliers");
					// The existing supplier stays first and the new one follows it.
					Assert.Equal(new[] { "Example Chemical Supply Co.", "Acme Solvents" }, suppliers.Items.Cast<GhsSupplier>().Select(s => s.Name));
					Assert.Equal("Acme Solvents", suppliers.Text);
					Assert.True(mc.SaveRecord());
					Assert.True(mc.SetMode(DisplayMode.Display));

					// The saved product makes three and becomes the current record.
					Assert.Equal(3, mc.RecordTotal);
					Assert.Equal("Toluene", mc.RecordName);
					GhsLabel stored = t.Db.GetGhsLabel(t.ProductId("Toluene"), t.English);
					Assert.Equal("108-88-3", stored.CASNumber);
					Assert.Equal("Acme Solvents", stored.Supplier.Name);
				}
				finally
				{
					mc.MainForm.Dispose();
				}
			}
		}

		[Fact]
		public void EditingAnAdvancedLabelChangesItsSignalWord()
		{
			using (GhsTestDb t = new GhsTestDb())
			{
				MainControl mc = Load(t);
				try
				{
					mc.GoToLastRecord();
					// The last record is Methanol, an advanced label, which is why the signal word
					// box is visible in edit mode.
					Assert.True(mc.SetMode(DisplayMode.Edit));
					ComboBox signalWords = Find<ComboBox>(mc.MainForm, "cmbSignalWord");
					Assert.True(signalWords.Visible);
					// The index is looked up by text so that the test does not depend on the order
					// of the list.
					signalWords.SelectedIndex = signalWords.Items.Cast<GhsSignalWord>().ToList().FindIndex(w => w.SignalWord == "Warning");
					Assert.True(mc.SaveRecord());
					Assert.True(mc.SetMode(DisplayMode.Display));

					Assert.Equal("WARNING", ViewLabel(mc.MainForm).Controls["SignalWord"].Text);
					Assert.Equal("Warning", t.Db.GetGhsLabel(t.ProductId("Methanol"), t.English).SignalWord.SignalWord);
				}
				finally
				{
					mc.MainForm.Dispose();
				}
			}
		}

		[Fact]
		public void DeletingAsksThenRemovesTheProduct()
		{
			using (GhsTestDb t = new GhsTestDb())
			{
				MainControl mc = Load(t);
				try
				{
					// Answering No cancels the delete; answering Yes removes the current product,
					// Acetone.
					using (DialogDriver answers = DialogDriver.MessageBoxes(DialogResult.No))
					{
						Assert.False(mc.DeleteRecord());
					}
					using (DialogDriver answers = DialogDriver.MessageBoxes(DialogResult.Yes))
					{
						Assert.True(mc.DeleteRecord());
					}
					Assert.Equal(1, mc.RecordTotal);
					Assert.Equal("Methanol", mc.RecordName);
					Assert.Single(t.Db.GetProducts().Rows.Cast<DataRow>());
					// Print All counts the products left.
					string question = null;
					// Priv reads the text of Mono's message box from its msgbox_text field, and
					// answering No prints nothing.
					using (new DialogDriver("MessageBox", f => { question = Priv.Get<string>(f, "msgbox_text"); f.DialogResult = DialogResult.No; }))
					{
						mc.PrintAll();
					}
					Assert.EndsWith(" 1 labels?", question);
				}
				finally
				{
					mc.MainForm.Dispose();
				}
			}
		}

		[Fact]
		public void DieCutSheetDrawsEachRecordsLabel()
		{
			using (GhsTestDb t = new GhsTestDb())
			{
				MainControl mc = Load(t);
				try
				{
					Assert.Equal(new[] { "Acetone", "Methanol" }, mc.Records.Cast<GhsDataRecord>().Select(r => r.Name));
					Assert.Equal("Name", mc.RecordNameMember);
					// The die is 400 by 600, matching the exported print size and the bitmap drawn
					// into.
					Assert.Equal(new Size(400, 600), mc.DieSize);
					using (Bitmap bmp = new Bitmap(400, 600))
					using (Graphics g = Graphics.FromImage(bmp))
					{
						g.Clear(Color.White);
						// Draws Methanol's label; sampled counts are about a quarter of the dark
						// pixels, so 500 means a well-filled label.
						mc.PrintDie((DataRecord)mc.Records[1], g);
						Assert.True(CountInk(bmp) > 500);
						// m_PrintLabel is the layout the die was drawn with, so PageRect finds its
						// element boxes.
						cPanel label = Priv.Get<cPanel>(mc.MainForm, "m_PrintLabel");
						Rectangle name = PageRect(label, "ProductIdentifier");
						Assert.True(CountInk(bmp, name) > 100);
						Assert.True(CountInk(bmp, PageRect(label, "SignalWord")) > 50);

						// Both labels on the turned sheet, printed on a page at a printer's resolution.
						using (frmPrintSheet form = new frmPrintSheet(DieSheetCollection.Load(DieSheetTests.SheetFolder)) { Module = mc })
						{
							ComboBox models = Priv.Get<ComboBox>(form, "cmbModel");
							DieSheet turned = models.Items.Cast<DieSheet>().Single(s => s.Model.EndsWith("(turned)"));
							models.SelectedItem = turned;
							Priv.Get<RadioButton>(form, "rbAll").Checked = true;
							// Configuring the document is done here through Priv before printing,
							// since nothing in this test calls it otherwise.
							Priv.Call(form, "ConfigureDieSheetPrintDocument");
							PrinterPages printer = new PrinterPages();
							DieSheetPrintDocument document = Priv.Get<DieSheetPrintDocument>(form, "m_PrintDocument");
							document.PrintController = printer;
							document.Print();
							// A die turned by 90 degrees holds its label's x across the page from
							// its bottom up.
							foreach (Die die in turned.Dies)
							{
								// Worked: for a die turned 90 degrees a label point (x, y) lands
								// on page (die.X + y, die.Y - x), so the name box starts at die.X
								// + name.Y, die.Y - name.Right and swaps width and height. The
								// printer page is three times finer, so the box is scaled by 3 and
								// the threshold grows to 900.
								Rectangle onPage = new Rectangle((int)die.X + name.Y, (int)die.Y - name.Right, name.Height, name.Width);
								Assert.True(CountInk(printer.Page, new Rectangle(onPage.X * 3, onPage.Y * 3, onPage.Width * 3, onPage.Height * 3)) > 900);
							}
						}
					}
					// The label on screen stays.
					Assert.Equal("Acetone", mc.RecordName);
				}
				finally
				{
					mc.MainForm.Dispose();
				}
			}
		}

		[Fact]
		public void EditedHazardCategoriesBringTheirPictogramsAndLayout()
		{
			using (GhsTestDb t = new GhsTestDb())
			{
				MainControl mc = Load(t);
				try
				{
					Assert.True(mc.SetMode(DisplayMode.Edit));
					using (DialogDriver edit = new DialogDriver("frmGhsHazardCategories", f =>
					{
						ListView list = Find<ListView>(f, "lvCategories");
						// Each item's Tag holds its GhsHazardCategory; checking carcinogenicity
						// adds a third pictogram, so the layout switches to its -3 variant.
						list.Items.Cast<ListViewItem>().Single(i => ((GhsHazardCategory)i.Tag).Class.Code == "Carc").Checked = true;
						Find<Button>(f, "btnOK").PerformClick();
					}))
					{
						Find<Button>(mc.MainForm, "btnEditHazards").PerformClick();
						Assert.Null(edit.Error);
					}
					Assert.Contains("Suspected of causing cancer.", Find<TextBox>(mc.MainForm, "txtHazardStatements").Text);
					Assert.Equal("OSHA-4x6-3.dlpx", ViewLabel(mc.MainForm).Name);
					Assert.True(mc.SaveRecord());

					GhsLabel stored = t.Db.GetGhsLabel(t.ProductId("Acetone"), t.English);
					Assert.Equal(new[] { "Flame", "Exclamation mark", "Health hazard" }, stored.HazardSymbols.Select(s => s.Name));
				}
				finally
				{
					// Disposing a form with edits may raise message boxes; they are answered No.
					using (DialogDriver.MessageBoxes(DialogResult.No))
					{
						mc.MainForm.Dispose();
					}
				}
			}
		}

		[Fact]
		public void HazardCategoriesOpenWithASingleStyleTemplate()
		{
			using (GhsTestDb t = new GhsTestDb())
			{
				MainControl mc = Load(t);
				try
				{
					// A single style, as the form lists a "Single" template: it has no family.
					ToolStripDropDownButton styles = (ToolStripDropDownButton)Tool(mc.MainForm, "tsddbtnStyle");
					// The item is wired the way the form's own items are, through its private
					// ChooseStyle handler, with a template whose third argument is null.
					ToolStripMenuItem single = new ToolStripMenuItem("OSHA-Single-4x6", null, (s, e) => Priv.Call(mc.MainForm, "ChooseStyle", s, e));
					single.Tag = new GhsTemplate("OSHA-Single-4x6", "OSHA_4x6_2", null);
					styles.DropDownItems.Add(single);
					single.PerformClick();
					Assert.True(mc.SetMode(DisplayMode.Edit));
					int maximum = 0;
					using (DialogDriver edit = new DialogDriver("frmGhsHazardCategories", f =>
					{
						// MaximumSymbols is read while the dialog is open; Cancel then leaves the
						// label unchanged.
						maximum = ((frmGhsHazardCategories)f).MaximumSymbols;
						Find<Button>(f, "btnCancel").PerformClick();
					}))
					{
						Find<Button>(mc.MainForm, "btnEditHazards").PerformClick();
						Assert.Null(edit.Error);
					}
					// The template's two pictogram places limit the categories.
					Assert.Equal(2, maximum);
				}
				finally
				{
					using (DialogDriver.MessageBoxes(DialogResult.No))
					{
						mc.MainForm.Dispose();
					}
				}
			}
		}

		[Fact]
		public void ALabelWithElementsTheAuthorityLacksIsListedAndCannotBeEdited()
		{
			using (GhsTestDb t = new GhsTestDb())
			{
				GhsLabel foreign = new GhsLabel(t.English);
				foreign.ProductName = "Zinc oxide";
				foreign.Supplier = t.Db.GetSuppliers()[0];
				foreign.HazardCategories = new[] { t.Category("AquaticAcute", "Category 1") }.ToList();
				t.Db.SaveLabel(foreign);
				MainControl mc = Load(t);
				try
				{
					mc.GoToLastRecord();
					Assert.Equal("Zinc oxide", mc.RecordName);
					Assert.True(Find<Panel>(mc.MainForm, "pnlWarning").Visible);
					Assert.Equal(new[] { "Invalid Hazard Class: Hazardous to the aquatic environment, acute (AquaticAcute)", "Invalid Hazard Statement: H400 (Very toxic to aquatic life.)", "Invalid Hazard Symbol: Environment" },
						Find<ListBox>(mc.MainForm, "lbInvalids").Items.Cast<string>());
					using (DialogDriver answers = DialogDriver.MessageBoxes(DialogResult.OK))
					{
						// An invalid label cannot enter edit mode; one message box explains the
						// refusal.
						Assert.False(mc.SetMode(DisplayMode.Edit));
						Assert.Single(answers.Answered);
					}
				}
				finally
				{
					mc.MainForm.Dispose();
				}
			}
		}

		[Fact]
		public void ExportWritesALabelDesignerFile()
		{
			using (GhsTestDb t = new GhsTestDb())
			{
				// A unique name in the temp folder, deleted in finally whatever the outcome.
				string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "ghs-export-" + Guid.NewGuid().ToString("N") + ".dlpx");
				// Mono's file dialog opens on the Desktop when the folder it showed last is gone, and
				// saves nothing while that folder is missing too.
				System.IO.Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
				MainControl mc = Load(t);
				try
				{
					using (DialogDriver save = new DialogDriver("DialogForm", f =>
					{
						// In Mono's save dialog the editable combo box is the file name field.
						f.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
						f.Controls.OfType<Button>().Single(b => b.Text == "Save").PerformClick();
					}))
					{
						Tool(mc.MainForm, "tsbtnExport").PerformClick();
						Assert.Null(save.Error);
					}

					cPanel exported;
					using (System.Xml.XmlTextReader reader = new System.Xml.XmlTextReader(file))
					{
						reader.WhitespaceHandling = System.Xml.WhitespaceHandling.Significant;
						// The file is read back as a cPanel under the root element dlpx; only
						// significant whitespace is kept, so text values survive intact.
						exported = (cPanel)new System.Xml.Serialization.XmlSerializer(typeof(cPanel), new System.Xml.Serialization.XmlRootAttribute("dlpx")).Deserialize(reader);
					}
					Assert.Equal(System.IO.Path.GetFileName(file), exported.Name);
					Assert.Equal("Acetone", exported.Controls["ProductIdentifier"].Text);
					Assert.Equal("DANGER", exported.Controls["SignalWord"].Text);
					Assert.Equal(new Point(400, 600), exported.PrintSize);
					// Full colour: each pictogram comes with a border overlay of its own, and the
					// overlay leaves the pictogram beneath in sight.
					Assert.Equal(2, exported.Controls.Cast<Control>().Count(c => c.Name == "HazardBorder"));
					using (Bitmap bmp = new Bitmap(400, 600))
					using (Graphics g = Graphics.FromImage(bmp))
					{
						g.Clear(Color.White);
						// Scaling by 1/0.96 matches the division by 0.96 in PageRect, so element
						// boxes line up with what is drawn.
						g.ScaleTransform(1 / 0.96f, 1 / 0.96f);
						exported.Print(g);
						// Red pixels inside each pictogram box show the border overlay did not
						// cover the symbol.
						Assert.True(CountRed(bmp, PageRect(exported, "HazardSymbol1")) > 50);
						Assert.True(CountRed(bmp, PageRect(exported, "HazardSymbol2")) > 50);
					}
				}
				finally
				{
					mc.MainForm.Dispose();
					System.IO.File.Delete(file);
				}
			}
		}

		/// <summary>Prints the document through a PreviewPrintController; returns its pages.</summary>
		private static PreviewPageInfo[] PrintToPreview(PrintDocument doc)
		{
			// The preview controller keeps each printed page as an image for the caller.
			PreviewPrintController controller = new PreviewPrintController();
			doc.PrintController = controller;
			doc.Print();
			return controller.GetPreviewPageInfo();
		}

		[Fact]
		public void PreviewShowsOneFilledLabelPage()
		{
			using (GhsTestDb t = new GhsTestDb())
			{
				MainControl mc = Load(t);
				try
				{
					PreviewPageInfo[] pages = null;
					GhsPrintDocument doc = null;
					PreviewPrintController printed = new PreviewPrintController();
					// Mono has loaded the printer before, so these are not the run's first documents;
					// they still print at the queue's default 300 dpi, as the first does.
					new PrintDocument().Dispose();
					int printedDpi = 0;
					Bitmap shown = null;
					// Without an installed printer Mono's preview says so in a message box: answered, the test fails instead of waiting.
					using (DialogDriver.MessageBoxes(DialogResult.OK))
					using (DialogDriver preview = new DialogDriver("frmPrintPreview", f =>
					{
						doc = (GhsPrintDocument)((frmPrintPreview)f).Document;
						Priv.Call(f, "NumberOfPages");
						// The image is copied because the form's page infos go with the form once
						// it closes.
						shown = new Bitmap(Priv.Get<PreviewPageInfo[]>(((frmPrintPreview)f).PrintPreviewControl, "page_infos")[0].Image);
						// The preview's Print button prints the form's own copy of the document.
						Priv.Get<PrintDocument>(f, "m_PrintDocument").PrintController = printed;
						Priv.Get<PrintDocument>(f, "m_PrintDocument").PrintPage += (s, e) => printedDpi = e.PageSettings.PrinterResolution.X;
						Priv.Get<ToolStripButton>(f, "tsbtnPrint").PerformClick();
						f.Close();
					}))
					{
						mc.PrintPreview();
						Assert.Null(preview.Error);
					}
					// The document and the copy printed from the preview both use 300 dpi.
					Assert.Equal(300, doc.DefaultPageSettings.PrinterResolution.X);
					Assert.Equal(300, printedDpi);
					pages = PrintToPreview(doc);
					Assert.Equal("Acetone", doc.Label.ProductName);
					Assert.Equal(400, doc.DefaultPageSettings.PaperSize.Width);
					Assert.Single(pages);
					Bitmap page = (Bitmap)pages[0].Image;
					Assert.True(CountInk(page) > 300);
					// The name and the signal word, sized to fit their boxes, are on the page.
					cPanel label = Priv.Get<cPanel>(doc, "m_PrintLabel");
					Assert.True(CountInk(page, PageRect(label, "ProductIdentifier")) > 100);
					Assert.True(CountInk(page, PageRect(label, "SignalWord")) > 50);
					// The preview lays the supplier out as the printer does: the phone number ends its second line.
					Rectangle supplier = PageRect(label, "SupplierIdentification");
					// Worked: the area checked is the right seventh of the supplier box, lower
					// half; for a box 280 wide and 60 high that is 40 by 30 at its bottom-right
					// corner.
					Assert.True(CountInk(shown, new Rectangle(supplier.Right - supplier.Width / 7, supplier.Y + supplier.Height / 2, supplier.Width / 7, supplier.Height / 2)) > 0);
					// Printing through the preview's button draws the same amount of ink as
					// printing the document directly.
					Assert.Equal(CountInk(page), CountInk((Bitmap)printed.GetPreviewPageInfo().Single().Image));
				}
				finally
				{
					mc.MainForm.Dispose();
				}
			}
		}

		[Fact]
		public void PrintingIsStoppedWhenMainTextDoesNotFit()
		{
			using (GhsTestDb t = new GhsTestDb())
			{
				MainControl mc = Load(t);
				try
				{
					Assert.True(mc.SetMode(DisplayMode.Edit));
					// Sixty repetitions overflow the precaution field, so preview reports the
					// overflow and the document yields no pages.
					Find<TextBox>(mc.MainForm, "txtPrecaution").Text = string.Join(" ", Enumerable.Repeat("Keep container tightly closed.", 60));
					PrintDocument doc = null;
					using (DialogDriver answers = DialogDriver.MessageBoxes(DialogResult.OK))
					using (new DialogDriver("frmPrintPreview", f =>
					{
						doc = ((frmPrintPreview)f).Document;
						f.Close();
					}))
					{
						mc.PrintPreview();
						Assert.Contains(answers.Answered, a => a.Contains("Label elements too long"));
						Assert.Empty(PrintToPreview(doc));
					}
				}
				finally
				{
					using (DialogDriver.MessageBoxes(DialogResult.No))
					{
						mc.MainForm.Dispose();
					}
				}
			}
		}

		/// <summary>Takes a page as MonoPrintController draws it: a white bitmap at 300 dpi, in 1/100 inch.</summary>
		private class PrinterPages : PrintController
		{
			/// <summary>
			/// Replaced on each page; after printing it holds the last page.
			/// </summary>
			public Bitmap Page;

			public override Graphics OnStartPage(PrintDocument document, PrintPageEventArgs e)
			{
				// Page bounds are in 1/100 inch; times 3 gives pixels at 300 dpi, so a 400 by 600
				// page becomes 1200 by 1800.
				Page = new Bitmap(e.PageBounds.Width * 3, e.PageBounds.Height * 3);
				Page.SetResolution(300, 300);
				Graphics g = Graphics.FromImage(Page);
				g.Clear(Color.White);
				// Scaling by 3 lets the document keep drawing in 1/100 inch.
				g.ScaleTransform(3, 3);
				return g;
			}

			public override void OnEndPage(PrintDocument document, PrintPageEventArgs e)
			{
				// Only the Graphics is disposed; the Page bitmap stays for the test to inspect.
				e.Graphics.Dispose();
			}
		}

		/// <summary>Where a layout element lands on the printed page (1/100 inch).</summary>
		private static Rectangle PageRect(cPanel label, string name)
		{
			Rectangle r = ((EditModule.iPrintableControl)label.Controls[name]).ActualPosition;
			// Worked: an element at X 296 maps to (296 - 200) / 0.96 = 100 on the page, and sizes
			// are divided by 0.96 alike.
			return Rectangle.Round(new RectangleF((r.X - 200) / 0.96f, (r.Y - 200) / 0.96f, r.Width / 0.96f, r.Height / 0.96f));
		}

		private static int CountInk(Bitmap bmp)
		{
			return CountInk(bmp, new Rectangle(Point.Empty, bmp.Size));
		}

		private static int CountInk(Bitmap bmp, Rectangle area)
		{
			// A pixel counts as ink when its brightness is below half.
			return Count(bmp, area, c => c.GetBrightness() < 0.5f);
		}

		private static int CountRed(Bitmap bmp, Rectangle area)
		{
			// Only a strong red counts, so black outlines and white background do not.
			return Count(bmp, area, c => c.R > 200 && c.G < 80 && c.B < 80);
		}

		/// <summary>Every second pixel of every second row of the area that matches.</summary>
		private static int Count(Bitmap bmp, Rectangle area, Func<Color, bool> match)
		{
			int found = 0;
			// Stepping by 2 on both axes samples a quarter of the pixels; the area must lie inside
			// the bitmap or GetPixel throws.
			for (int y = area.Top; y < area.Bottom; y += 2)
			{
				for (int x = area.Left; x < area.Right; x += 2)
				{
					if (match(bmp.GetPixel(x, y)))
					{
						found++;
					}
				}
			}
			return found;
		}
	}
}
