/*
 * A Windows Forms dialog that keeps two Hashtables keyed by symbol name: available holds every
 * symbol in the left list and selection holds those moved to the right list. The constructors fill
 * the shared image list and both list views. The toolbar handlers move names between the lists and
 * keep each Hashtable in step with its list view, capped at m_MAX_IMG. Import renders chosen files
 * as SVG thumbnails, adds them to available, copies them into SymbolDir and records them for
 * NewSymbols. After the dialog closes, callers read Selection, which gives each symbol a rectangle
 * from frmNfpa by slot index, and NewSymbols.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace oblavia {
    /// <summary>
    /// Lets the user choose at most m_MAX_IMG symbols from the available set and import SVG files
    /// into the symbol folder.
    /// </summary>
    public class frmImagePickBox : Form {
        /// <summary>
        /// Returns null, not an empty array, when nothing is selected. Each read also resets the
        /// bounds of every selected symbol.
        /// </summary>
        public Symbol[] Selection {
            get {
                if (selection.Count == 0)
                    return null;

                // The array is sized from the count, so j stays in range. The Symbol objects are
                // stored by reference, so SetBounds changes the very instances the caller passed
                // in or that came from available.
                Symbol[] imgs = new Symbol[selection.Count];
                IDictionaryEnumerator symbols = selection.GetEnumerator();
                int j = 0;

                // Hashtable order is not insertion order. Slot j, and so its rectangle, follows
                // that order, not the list view's.
                while (symbols.MoveNext()) {
                    ((Symbol)symbols.Value).SetBounds(m_NfpaForm.getSymbolRect(j));
                    imgs[j++] = (Symbol)symbols.Value;
                }

                return imgs;
            }
        }

        /// <summary>
        /// Only btnImport_Click adds to this list, once per imported file whose key was new.
        /// </summary>
        private List<Symbol> m_NewSymbols = new List<Symbol>();
        public Symbol[] NewSymbols
        {
            get
            {
                // Unlike Selection, this returns an empty array, not null, when nothing was
                // imported.
                return m_NewSymbols.ToArray();
            }
        }

        /// <summary>
        /// Caption of the message box shown when Add Selected would pass the cap.
        /// </summary>
        private const string OP_CNCL = "Operation Canceled";

        #region FormData

        /// <summary>
        /// Maps a name to its Symbol and mirrors the items of lvSelected by name; a name is added
        /// to or removed from both together.
        /// </summary>
        private Hashtable selection;
        /// <summary>
        /// Maps a name to its Symbol for every item in lvAvailable, including imported ones. It is
        /// set to null when the form closes.
        /// </summary>
        private Hashtable available;
        /// <summary>
        /// Supplies the rectangle for each slot index and the SymbolDir that imports are copied
        /// into.
        /// </summary>
        private frmNfpa m_NfpaForm;
        /// <summary>
        /// Defaults to 8, which is the number the first constructor puts into its warning text.
        /// </summary>
        private int m_MAX_IMG = 8;
        /// <summary>
        /// Each constructor sets this before InitializeComponent, and the limit warning shows it.
        /// </summary>
        private string MAX_IMG_WARNING = String.Empty;

        #endregion

        /// <summary>
        /// When imgAvailable is null, nothing is loaded and imgSelected is ignored, so both lists
        /// start empty.
        /// </summary>
        public frmImagePickBox(Symbol[] imgSelected,
                               Symbol[] imgAvailable,
                               frmNfpa nfpaForm) {
            MAX_IMG_WARNING = "The maximum number of symbols per label is 8\n" +
                              "To add the selected symbol(s), first remove a symbol from the selection.";
            InitializeComponent();

            available = new Hashtable();
            selection = new Hashtable();
            this.m_NfpaForm = nfpaForm;

            if (imgAvailable != null) {
                LoadAvailableImages(imgAvailable);

                // Pre-selected symbols are loaded only when an available set is given. Duplicate
                // names are skipped, and a name with no image gets index -1.
                if (imgSelected != null) {
                    foreach (Symbol img in imgSelected) {
                        if (null != img && !selection.ContainsKey(img.Name)) {
                            lvSelected.Items.Add(img.Name, this.ilAvailable.Images.IndexOfKey(img.Name));
                            selection.Add(img.Name, img);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Hashtable.Add throws on a duplicate Name. Index j matches the image index only because
        /// the image list is empty when this runs.
        /// </summary>
        private void LoadAvailableImages(Symbol[] imgAvailable)
        {
          for (int j = 0; j < imgAvailable.Length; j++)
          {
            // The Hashtable add runs first, so a duplicate name throws before the image list or
            // list view change.
            available.Add(imgAvailable[j].Name, imgAvailable[j]);
            Image loadImg = (Image)imgAvailable[j].SymbolImage;
            // Metafiles are reduced to an image-list-sized thumbnail before they are stored.
            if (loadImg is Metafile)
            {
              // The thumbnail is drawn at the image list size, which InitializeComponent sets to
              // 30 by 30.
              loadImg = loadImg.GetThumbnailImage(ilAvailable.ImageSize.Width, ilAvailable.ImageSize.Height, null, IntPtr.Zero);
            }
            ilAvailable.Images.Add(imgAvailable[j].Name, loadImg);
            // lvAvailable sorts ascending, so display order can differ from j, but each item still
            // points at image j.
            lvAvailable.Items.Add(imgAvailable[j].Name, j);
          }
        }
        /// <summary>
        /// Same as the first constructor, but the cap comes from maxImageNumber. With a cap of 0,
        /// Add Selected only passes when nothing is highlighted, and Add All leaves the selection
        /// empty. Pre-selected symbols are not checked against the cap.
        /// </summary>
        public frmImagePickBox(Symbol[] imgSelected,
                               Symbol[] imgAvailable,
                               frmNfpa nfpaForm,
                               int maxImageNumber)
        {
          this.m_MAX_IMG = maxImageNumber;
          MAX_IMG_WARNING = "The maximum number of symbols per label is "+m_MAX_IMG+"\n" +
                            "To add the selected symbol(s), first remove a symbol from the selection.";
          InitializeComponent();

          available = new Hashtable();
          selection = new Hashtable();
          this.m_NfpaForm = nfpaForm;

          if (imgAvailable != null)
          {
            LoadAvailableImages(imgAvailable);
              
            if (imgSelected != null) {
              foreach (Symbol img in imgSelected) {
                if (null != img && !selection.ContainsKey(img.Name)) {
                  lvSelected.Items.Add(img.Name, this.ilAvailable.Images.IndexOfKey(img.Name));
                  selection.Add(img.Name, img);
                }
              }
            }
          }
        }

        private void btnOK_Click(object sender, EventArgs e) {
            // Setting DialogResult on a modal form closes it, and this raises FormClosed.
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e) {
            DialogResult = DialogResult.Cancel;
        }

        private void frmImagePickBox_Load(object sender, EventArgs e) {
        }

        private void btnAddSelected_Click(object sender, EventArgs e) {
            // The limit counts every highlighted item, including ones already selected. With 6
            // selected and 3 highlighted, 9 > 8 rejects the whole batch, even if one of the 3 is
            // already selected.
            if (selection.Count + lvAvailable.SelectedItems.Count <= m_MAX_IMG)
            {
                foreach (ListViewItem lvi in lvAvailable.SelectedItems)
                {
                    if (!selection.ContainsKey(lvi.Text))
                    {
                        // The item text and the Symbol's Name are the same key, because every item
                        // in lvAvailable was added under its symbol's name.
                        lvSelected.Items.Add((available[lvi.Text] as Symbol).Name,
                                             this.ilAvailable.Images.IndexOfKey(lvi.Text));
                        selection.Add(lvi.Text, available[lvi.Text]);
                    }
                }
            }
            else
                MessageBox.Show(MAX_IMG_WARNING,
                                OP_CNCL,
                                MessageBoxButtons.OK);
        }

        private void btnRemoveSelected_Click(object sender, EventArgs e) {
            foreach (ListViewItem lvi in lvSelected.SelectedItems) {
                selection.Remove(lvi.Text);
                lvSelected.Items.Remove(lvi);
            }

            lvSelected.Refresh();
        }

        /// <summary>
        /// Replaces the selection with the first m_MAX_IMG entries in Hashtable order, not display
        /// order.
        /// </summary>
        private void btnAddAll_Click(object sender, EventArgs e) {
            IDictionaryEnumerator symbols;
            lvSelected.Items.Clear();

            // A new Hashtable replaces the old one, so the selection starts empty before it is
            // refilled.
            selection = new Hashtable();
            int j = 0;

            symbols = available.GetEnumerator();

            // Example: with 12 available symbols and a cap of 8, eight entries are taken in
            // Hashtable order, and the rest are left out.
            while (symbols.MoveNext() && j < m_MAX_IMG) {

                // Keys in available are unique, so this Add cannot hit a duplicate.
                selection.Add((symbols.Value as Symbol).Name, symbols.Value);

                if (!lvSelected.Items.ContainsKey((symbols.Value as Symbol).Name))
                    lvSelected.Items.Add((symbols.Value as Symbol).Name, ilAvailable.Images.IndexOfKey((symbols.Value as Symbol).Name));

                j++;
            }
        }

        /// <summary>
        /// Unlike Add All, this empties the same Hashtable instead of making a new one.
        /// </summary>
        private void btnRemoveAll_Click(object sender, EventArgs e) {
            lvSelected.Items.Clear();
            selection.Clear();
        }

        /// <summary>
        /// The key is the file name without extension. A file whose key already exists is silently
        /// skipped.
        /// </summary>
        private void btnImport_Click(object sender, EventArgs e)
        {                                                 
            OpenFileDialog dialog = new OpenFileDialog();
            // The filter only limits which files the dialog offers. Every chosen file is still
            // loaded through SvgImage.
            if (MonoSupport.IsRunningOnMono)
            {
              dialog.Filter = ImageFormatFilters.AllCategoriesMono;
            }
            else
            {
              dialog.Filter = ImageFormatFilters.AllCategories;
            }
            dialog.Multiselect = true;

            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                String[] importFilesNamesList = dialog.FileNames;
                for (int i = 0; i < importFilesNamesList.Length; ++i)
                {
                    // Two files with the same name in different folders give the same key, so only
                    // the first of them is imported.
                    String sKey = System.IO.Path.GetFileNameWithoutExtension(importFilesNamesList[i]);

                    if (!available.ContainsKey(sKey))
                    {
                        // The index is read before the add, so it is the new image's slot and
                        // picks the new symbol's rectangle.
                        int iIndex = ilAvailable.Images.Count;
                        Size imageSize = ilAvailable.ImageSize;
                        // The width and height both come from ilAvailable.ImageSize, so the bitmap
                        // matches the list thumbnails.
                        Bitmap b = new Bitmap(imageSize.Width, ilAvailable.ImageSize.Height);
                        
                        Graphics graphics = Graphics.FromImage(b);
                        // Every chosen file is rendered as SVG onto a bitmap the size of the image
                        // list.
                        graphics.DrawImage(new SvgImage(importFilesNamesList[i]), 0, 0, ilAvailable.ImageSize.Width, ilAvailable.ImageSize.Height);
                        
                        ilAvailable.Images.Add(sKey, b);
                        // The second argument is an image key, so the item finds its image by name
                        // rather than by index.
                        lvAvailable.Items.Add(sKey, sKey);
                        // The available symbol keeps the original path. The symbol reported in
                        // NewSymbols points at the copy in SymbolDir.
                        available.Add(sKey, Symbol.SymbolFactory.CreateSymbol(sKey, importFilesNamesList[i], m_NfpaForm.getSymbolRect(iIndex)));
                        // Copy File to Symbol directory if it's not there.
                        if (!System.IO.File.Exists(System.IO.Path.Combine(m_NfpaForm.SymbolDir, System.IO.Path.GetFileName(importFilesNamesList[i]))))
                        {
                            // An existing file of the same name in SymbolDir is kept, not
                            // overwritten.
                            System.IO.File.Copy(importFilesNamesList[i], System.IO.Path.Combine(m_NfpaForm.SymbolDir, System.IO.Path.GetFileName(importFilesNamesList[i])));
                        }
                        // This overload gets no rectangle. Selection sets the bounds later if the
                        // symbol is picked from available.
                        m_NewSymbols.Add(Symbol.SymbolFactory.CreateSymbol(sKey,
                                             System.IO.Path.Combine(m_NfpaForm.SymbolDir, System.IO.Path.GetFileName(importFilesNamesList[i]))));
                    }
                }
            }
        }

        /// <summary>
        /// selection and m_NewSymbols are left intact, so callers can still read Selection and
        /// NewSymbols after closing.
        /// </summary>
        private void frmImagePickBox_FormClosed(object sender, FormClosedEventArgs e) {
            // The null check lets the handler run more than once without failing.
            if (available != null) {
                available.Clear();
                available = null;
            }            

            // ListView.Clear removes both items and columns.
            lvAvailable.Clear();
            lvSelected.Clear();
        }

        protected override void Dispose(bool disposing) {
            // components owns ilAvailable, because the image list was created with it, so
            // disposing it frees the thumbnails.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both list views use ilAvailable as LargeImageList, so an image index or key means the
        /// same image in either list.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmImagePickBox));
            this.btnCancel = new Button();
            this.btnOK = new Button();
            this.lvAvailable = new ListView();
            this.ilAvailable = new ImageList(this.components);
            this.lvSelected = new ListView();
            this.label1 = new Label();
            this.label2 = new Label();
            this.toolStrip1 = new ToolStrip();
            this.btnAddSelected = new ToolStripButton();
            this.btnRemoveSelected = new ToolStripButton();
            this.btnAddAll = new ToolStripButton();
            this.btnRemoveAll = new ToolStripButton();
            this.btnImport = new Button();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(397, 420);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(66, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(325, 420);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(66, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // lvAvailable
            // 
            this.lvAvailable.LargeImageList = this.ilAvailable;
            this.lvAvailable.Location = new Point(12, 35);
            this.lvAvailable.Name = "lvAvailable";
            this.lvAvailable.Size = new Size(263, 379);
            this.lvAvailable.Sorting = SortOrder.Ascending;
            this.lvAvailable.TabIndex = 4;
            this.lvAvailable.UseCompatibleStateImageBehavior = false;
            // 
            // ilAvailable
            // 
            this.ilAvailable.ColorDepth = ColorDepth.Depth8Bit;
            this.ilAvailable.ImageSize = new Size(30, 30);
            this.ilAvailable.TransparentColor = Color.Transparent;
            // 
            // lvSelected
            // 
            this.lvSelected.LargeImageList = this.ilAvailable;
            this.lvSelected.Location = new Point(305, 35);
            this.lvSelected.Name = "lvSelected";
            this.lvSelected.Size = new Size(158, 379);
            this.lvSelected.Sorting = SortOrder.Ascending;
            this.lvSelected.TabIndex = 5;
            this.lvSelected.UseCompatibleStateImageBehavior = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 19);
            this.label1.Name = "label1";
            this.label1.Size = new Size(54, 14);
            this.label1.TabIndex = 6;
            this.label1.Text = "Available:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(302, 19);
            this.label2.Name = "label2";
            this.label2.Size = new Size(52, 14);
            this.label2.TabIndex = 7;
            this.label2.Text = "Selected:";
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = DockStyle.None;
            this.toolStrip1.GripMargin = new Padding(0);
            this.toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
                this.btnAddSelected,
                this.btnRemoveSelected,
                this.btnAddAll,
                this.btnRemoveAll});
            this.toolStrip1.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
            this.toolStrip1.Location = new Point(278, 35);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = ToolStripRenderMode.Professional;
            this.toolStrip1.Size = new Size(24, 91);
            this.toolStrip1.TabIndex = 8;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnAddSelected
            // 
            this.btnAddSelected.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnAddSelected.Image = ((Image)(resources.GetObject("btnAddSelected.Image")));
            this.btnAddSelected.ImageTransparentColor = Color.Magenta;
            this.btnAddSelected.Margin = new Padding(0);
            this.btnAddSelected.Name = "btnAddSelected";
            this.btnAddSelected.Size = new Size(22, 20);
            this.btnAddSelected.Text = "toolStripButton1";
            this.btnAddSelected.ToolTipText = "Add To Selection";
            this.btnAddSelected.Click += new EventHandler(this.btnAddSelected_Click);
            // 
            // btnRemoveSelected
            // 
            this.btnRemoveSelected.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnRemoveSelected.Image = ((Image)(resources.GetObject("btnRemoveSelected.Image")));
            this.btnRemoveSelected.ImageTransparentColor = Color.Magenta;
            this.btnRemoveSelected.Name = "btnRemoveSelected";
            this.btnRemoveSelected.Size = new Size(22, 20);
            this.btnRemoveSelected.Text = "toolStripButton2";
            this.btnRemoveSelected.ToolTipText = "Remove From Selection";
            this.btnRemoveSelected.Click += new EventHandler(this.btnRemoveSelected_Click);
            // 
            // btnAddAll
            // 
            this.btnAddAll.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnAddAll.Image = ((Image)(resources.GetObject("btnAddAll.Image")));
            this.btnAddAll.ImageTransparentColor = Color.Magenta;
            this.btnAddAll.Name = "btnAddAll";
            this.btnAddAll.Size = new Size(22, 20);
            this.btnAddAll.Text = "toolStripButton1";
            this.btnAddAll.ToolTipText = "Add All";
            this.btnAddAll.Click += new EventHandler(this.btnAddAll_Click);
            // 
            // btnRemoveAll
            // 
            this.btnRemoveAll.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnRemoveAll.Image = ((Image)(resources.GetObject("btnRemoveAll.Image")));
            this.btnRemoveAll.ImageTransparentColor = Color.Magenta;
            this.btnRemoveAll.Name = "btnRemoveAll";
            this.btnRemoveAll.Size = new Size(22, 20);
            this.btnRemoveAll.Text = "toolStripButton1";
            this.btnRemoveAll.ToolTipText = "Remove All";
            this.btnRemoveAll.Click += new EventHandler(this.btnRemoveAll_Click);
            // 
            // btnImport
            // 
            this.btnImport.Location = new Point(209, 420);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new Size(66, 23);
            this.btnImport.TabIndex = 9;
            this.btnImport.Text = "Import";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new EventHandler(this.btnImport_Click);
            // 
            // frmImagePickBox
            // 
            this.AutoScaleDimensions = new SizeF(6F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(471, 467);
            this.Controls.Add(this.btnImport);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lvSelected);
            this.Controls.Add(this.lvAvailable);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "frmImagePickBox";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Symbol Selection";
            this.Load += new EventHandler(this.frmImagePickBox_Load);
            this.FormClosed += new FormClosedEventHandler(this.frmImagePickBox_FormClosed);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// This container is created in InitializeComponent and released in Dispose.
        /// </summary>
        private IContainer components = null;
        private Button btnCancel;
        private Button btnOK;
        private ListView lvAvailable;
        private ImageList ilAvailable;
        private ListView lvSelected;
        private Label label1;
        private Label label2;
        private ToolStrip toolStrip1;
        private ToolStripButton btnAddSelected;
        private ToolStripButton btnRemoveSelected;
        private ToolStripButton btnAddAll;
        private ToolStripButton btnRemoveAll;
        private Button btnImport;
    }
}
