#region Using Directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Reflection;
using System.Windows.Forms;

#endregion

namespace oblavia.DraleZo
{
    public partial class frmSplash : Form
    {
        #region Variables

        /// <summary>
        /// Holds null until a module tile is clicked.
        /// </summary>
        private string m_ModuleName = null;									// used to return the selected module to the caller
        private Hashtable m_Modules = null;									// list of available modules
        private List<string> m_SortedModules = null;

        // icon image lists
        private ImageList m_LargeIcons = null;

        private ListViewItem m_LastHit = null;								// used to restore normal text when mouse moves away from button

        #endregion

        #region Constructors/Destructor

        /// <summary>
        /// default constructor
        /// </summary>
        public frmSplash()
        {
            // No modules are loaded here. m_Modules and m_SortedModules stay null.
            InitializeComponent();
        }

        /// <summary>
        /// constructor
        /// 
        /// loads the modules available in this build and displays them in the form
        /// </summary>
        /// <param name="modules">prepared list of available builds</param>
        public frmSplash(Hashtable modules)
        {
            // prepare the image lists
            m_LargeIcons = new ImageList();
            m_LargeIcons.ImageSize = new Size(64, 64);
            m_LargeIcons.TransparentColor = Color.Transparent;
            m_LargeIcons.ColorDepth = ColorDepth.Depth32Bit;
            // Icons are keyed by module name, so each tile added with its name as image key finds
            // its icon. Every value in the table must be a cModule.
            foreach (string moduleKey in modules.Keys)
                m_LargeIcons.Images.Add(moduleKey, (modules[moduleKey] as cModule).Icon);
            Assembly thisEXE = Assembly.GetExecutingAssembly();
            m_LargeIcons.Images.Add("Arc Flash", Image.FromStream(thisEXE.GetManifestResourceStream("oblavia.DraleZo.Resources.arc-flash-module-button-64x64.png")));
            m_LargeIcons.Images.Add("NFPA Diamond", Image.FromStream(thisEXE.GetManifestResourceStream("oblavia.DraleZo.Resources.nfpa-module-button-64x64.png")));
            m_LargeIcons.Images.Add("RTK Color Bar", Image.FromStream(thisEXE.GetManifestResourceStream("oblavia.DraleZo.Resources.rtk-module-button-64x64.png")));
            m_LargeIcons.Images.Add("Back", Image.FromStream(thisEXE.GetManifestResourceStream("oblavia.DraleZo.Resources.back-button-64x64.png")));
            m_LargeIcons.Images.Add("Pipe Markers", Image.FromStream(thisEXE.GetManifestResourceStream("oblavia.DraleZo.Resources.pipe-marking-module-button-64x64.png")));
            m_LargeIcons.Images.Add("GHS", Image.FromStream(thisEXE.GetManifestResourceStream("oblavia.DraleZo.Resources.ghs-module-button-64x64.png")));
            m_Modules = modules;

            // sort our list
            m_SortedModules = new List<string>();
            foreach (string key in m_Modules.Keys)
                m_SortedModules.Add(key);
            // Sub-lists show modules in this sorted order. The main list follows the Hashtable's
            // own key order.
            m_SortedModules.Sort();

            // initialize the form
            InitializeComponent();
            // This must run after InitializeComponent, which creates lvModules.
            loadList();
        }

        /// <summary>
        /// loads the ListView with main modules
        /// </summary>
        private void loadList()
        {
            // setup our module grid
            lvModules.LargeImageList = m_LargeIcons;

            // clear anything that is there
            lvModules.Items.Clear();

            // load main modules 
            lvModules.Items.Add("Arc Flash", "Arc Flash");
            lvModules.Items.Add("NFPA Diamond", "NFPA Diamond");
            lvModules.Items.Add("RTK Color Bar", "RTK Color Bar");
            lvModules.Items.Add("Pipe Markers", "Pipe Markers");
            // The text must match the "Globally Harmonized System" case in lvModules_Click. The
            // image key "GHS" must match the icon key added in the constructor.
            lvModules.Items.Add("Globally Harmonized System", "GHS");
            foreach (string module in m_Modules.Keys)
            {
                // A module whose lower-cased name contains any category keyword is left off the
                // main list. It appears only in that category's sub-list, so this filter must stay
                // in step with the keywords tested in lvModules_Click.
                if (!module.ToLower().Contains("arc") && !module.ToLower().Contains("nfpa") &&
                    !module.ToLower().Contains("color bar") && !module.ToLower().Contains("pipe") &&
                    !module.ToLower().Contains("ghs") && !module.ToLower().Contains("hcs"))
                {
                    lvModules.Items.Add(module, module);
                }
            }
        }

        #endregion

        #region Form Events

        /// <summary>
        /// closes the form
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // m_ModuleName is left unchanged, which is null unless the ModuleName setter was used.
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// used to highlight an item with an underlined blue font when mouse passes over
        /// </summary>
        private void lvModules_MouseMove(object sender, MouseEventArgs e)
        {
            // check to see if the mouse is in the client area of the ListView
            if (e.X >= 0 && e.Y >= 0)
            {
                // locate the item that the mouse pointer is over
                ListViewHitTestInfo hit = lvModules.HitTest(e.X, e.Y);

                // check for a hit
                if (hit != null)
                {
                    // use reference to current item to reduce cross calls
                    ListViewItem item = hit.Item;

                    // highlight current item
                    if (item != null && item.ForeColor != Color.Blue)
                    {
                        // The colour check means the underlined font is only created once while
                        // the pointer stays on the same tile.
                        item.Font = new Font(item.Font, FontStyle.Underline);
                        item.ForeColor = Color.Blue;
                    }

                    // remove highlight from last item
                    if (m_LastHit != null && m_LastHit != item)
                    {
                        m_LastHit.ForeColor = Color.Black;
                        m_LastHit.Font = new Font(m_LastHit.Font, FontStyle.Regular);
                    }

                    // save this item for future reference
                    m_LastHit = item;
                }
            }
        }

        /// <summary>
        /// turns blue highlight off when mouse leaves ListView
        /// </summary>
        private void lvModules_MouseLeave(object sender, EventArgs e)
        {
            // remove highlight from last item
            if (m_LastHit != null && m_LastHit.ForeColor != Color.Black)
            {
                m_LastHit.ForeColor = Color.Black;
                m_LastHit.Font = new Font(m_LastHit.Font, FontStyle.Regular);
            }

            // clear the last one hit class member so that it will not be referenced again
            m_LastHit = null;
        }

        #endregion

        /// <summary>
        /// select a module and return to caller
        /// </summary>
        private void lvModules_Click(object sender, EventArgs e)
        {
            // Click carries no coordinates, so the cursor position is mapped into the list's
            // client area to find the tile under it.
            Point p = lvModules.PointToClient(Cursor.Position);
            ListViewItem item = lvModules.GetItemAt(p.X, p.Y);
            // Clicks on empty space or on a tile other than the selected one are ignored.
            if (item != null && lvModules.SelectedItems.Count > 0 && item == lvModules.SelectedItems[0])
            {
                // Navigation is decided by tile text alone. A module whose name equals a category
                // caption or "Back" would navigate instead of being returned.
                switch (item.Text)
                {
                    case "Arc Flash":
                        lvModules.Items.Clear();
                        // Each category view starts with a Back tile, followed by the matching
                        // modules.
                        lvModules.Items.Add("Back", "Back");
                        foreach (string it in m_SortedModules)
                        {
                            if (it.ToLower().Contains("arc"))
                                lvModules.Items.Add(it, it);
                        }
                        break;
                    case "NFPA Diamond":
                        lvModules.Items.Clear();
                        lvModules.Items.Add("Back", "Back");
                        foreach (string it in m_SortedModules)
                        {
                            if (it.ToLower().Contains("nfpa"))
                                lvModules.Items.Add(it, it);
                        }
                        break;
                    case "RTK Color Bar":
                        lvModules.Items.Clear();
                        lvModules.Items.Add("Back", "Back");
                        foreach (string it in m_SortedModules)
                        {
                            if (it.ToLower().Contains("color bar"))
                                lvModules.Items.Add(it, it);
                        }
                        break;
                    case "Pipe Markers":
                        lvModules.Items.Clear();
                        lvModules.Items.Add("Back", "Back");
                        foreach (string it in m_SortedModules)
                        {
                            if (it.ToLower().Contains("pipe"))
                                lvModules.Items.Add(it, it);
                        }
                        break;
                    case "Globally Harmonized System":
                        lvModules.Items.Clear();
                        lvModules.Items.Add("Back", "Back");
                        foreach (string it in m_SortedModules)
                        {
                            // The GHS view gathers both "ghs" and "hcs" names, matching the two
                            // keywords excluded from the main list.
                            if (it.ToLower().Contains("ghs") || it.ToLower().Contains("hcs"))
                                lvModules.Items.Add(it, it);
                        }
                        break;
                    case "Back":
                        loadList();
                        break;
                    // Any other tile is a module key. Setting OK closes the dialog when it is
                    // shown modally.
                    default:
                        m_ModuleName = item.Text;
                        DialogResult = DialogResult.OK;
                        break;
                }
            }
        }

        /// <summary>
        /// property to get the string name of the module that was selected by user
        /// </summary>
        public string ModuleName
        {
            get { return m_ModuleName; }
            set { m_ModuleName = value; }
        }
    }
}
