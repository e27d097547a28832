using System;
using System.Text;
using oblavia;
using System.Reflection;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;

namespace EditModule
{
    public class MainControl : IMainControlEx, IMainControl, IPrintDieCutSheets
    {
        #region Variables
        /// <summary>
        /// Set only by a successful SaveRecord or SaveRecordAs, and read and reset by SetMode.
        /// </summary>
        private bool m_Saved;               // True if doc has been saved, false if not
        public static frmLabelDesigner m_Form;        // Form to be displayed, created in Load
        private DisplayMode m_CurrentMode;  //The current display mode

        protected Image m_ModuleIcon;
        protected String m_ModuleName;
        #endregion Variables
        
        /// <summary>
        /// Initialize object variables, load form
        /// </summary>
        #region Constructor/Load
        private MainControl()
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            // The manifest name must match the embedded resource exactly. If the stream comes back
            // null, FromStream throws and construction fails.
            m_ModuleIcon = System.Drawing.Image.FromStream(assembly.GetManifestResourceStream("EditModule.Resources.label-designer-icon-b-64x64.png"));
            System.Resources.ResourceManager rm = new System.Resources.ResourceManager("EditModule.Properties.Resources",
               assembly);
            // A missing resource set throws here, and the assembly name is used as the module name
            // instead.
            try
            {
              m_ModuleName = rm.GetString("modulename");
            }
            catch
            {
              m_ModuleName = assembly.GetName().Name;
            }
        }
        /// <summary>
        /// The constructor is private, so this is the only way to get an instance. m_Form is
        /// static, so each call replaces the form used by every instance.
        /// </summary>
        public static MainControl Load(string[] args)
        {
            MainControl temp = new MainControl();
            // The form is built after the control so it can be handed the finished instance.
            m_Form = new frmLabelDesigner(temp, args);
            return temp;
        }
        #endregion Constructor/Load

        #region IMainControl Members

        #region File operations
        /// <summary>
        /// Prints the current label through the main form.
        /// </summary>
        public void Print()
        {
            m_Form.Print();
        }
        /// <summary>
        /// Quick-prints the current label through the main form.
        /// </summary>
        public void QuickPrint()
        {
            m_Form.QuickPrint();
        }
        /// <summary>
        /// Not implemented, throws exception.
        /// </summary>
        public void PrintAll()
        {
            throw new Exception("The method or operation is not implemented.");
        }
        /// <summary>
        /// Not implemented, throws exception.
        /// </summary>
        public void PrintSelection()
       {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Not implemented.
        /// </summary>
        public void PrintCustom()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Opens the print preview of the main form.
        /// </summary>
        public void PrintPreview()
        {
            m_Form.PrintPreview();
        }

        public void PrintSign()
        {
            m_Form.PrintSign();
        }

        public void PageSetup()
        {
            //Not Implemented
        }
        /// <summary>
        /// Closes form
        /// </summary>
        /// <returns>False if form wont close</returns>
        public bool Close()
        {
            // Form.Close can be cancelled by the form's closing handlers. The form is disposed
            // only if the close actually went ahead.
            m_Form.Close();
            // A form that is still alive means the close was refused, and the host is told so.
            if (!m_Form.IsDisposed)
            {
                return false;
            }
            return true;
        }
        #endregion
        #region Database controls
        /// <summary>
        /// Since we don't use a database, returns null.
        /// </summary>
        /// <param name="srchStr">Input string</param>
        /// <param name="srchType">Input search type</param>
        /// <returns>Nothing</returns>
        public string[] SearchDatabase(string srchStr, string srchType)
        {
            return null;
        }
        /// <summary>
        /// Since we don't use a database, does nothing.
        /// </summary>
        public void ClearSearchResults()
        {
        }
        /// <summary>
        /// Calls function to update text boxes in main form.
        /// </summary>
        public void GoToFirstRecord()
        {
            // Record navigation moves the index of the selected data-bound controls rather than a
            // database cursor.
            m_Form.SetSelectedControlIndeciesToFirst();
        }
        /// <summary>
        /// Calls function to update text boxes in main form.
        /// </summary>
        public void GoToPreviousRecord()
        {
            m_Form.DecrementSelectedControls();
        }
        /// <summary>
        /// Calls function to update text boxes in main form.
        /// </summary>
        public void GoToNextRecord()
        {
            m_Form.IncrementSelectedControls();
        }
        /// <summary>
        /// Calls function to update text boxes in main form.
        /// </summary>
        public void GoToLastRecord()
        {
            m_Form.SetSelectedControlIndeciesToLast();
        }
        /// <summary>
        /// Deletes object from doc
        /// </summary>
        /// <returns>False if object wasn't deleted</returns>
        public bool DeleteRecord()
        {
            return m_Form.DeleteControls();
        }
        /// <summary>
        /// Calls "Save label" method in main form for saving.
        /// </summary>
        /// <returns>False if user cancelled saving</returns>
        public bool SaveRecord()
        {
            // m_Saved changes only on OK. A cancelled or failed save leaves the flag as it was.
            if (m_Form.Save() == 1)
            {
                m_Saved = true;
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Calls "Save label as" method in main form for saving.
        /// </summary>
        /// <returns>False if user cancelled saving</returns>
        public bool SaveRecordAs()
        {
            if (m_Form.SaveAs() == 1)
            {
                m_Saved = true;
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Calls "Open label" method in main form.
        /// </summary>
        /// <returns>False if user cancelled opening</returns>
        public virtual bool OpenRecord()
        {
            return m_Form.Open();
        }
        /// <summary>
        /// Changes main form's functionality based on the mode accessible in the toolbar.
        /// </summary>
        /// <param name="dm">Input mode</param>
        /// <returns>Returns true for success</returns>
        public bool SetMode(DisplayMode dm)
        {
            bool bRetVal = true;

            switch (dm)
            {
                case DisplayMode.Display:

                    // In the unsaved path, a new label is created only when leaving NEW mode. From
                    // EDIT, this just switches input off.
                    if (!m_Saved)
                    {
                        if (m_CurrentMode == DisplayMode.New)
                        {
                            bRetVal = m_Form.CreateNewLabel();
                        }
                        if (bRetVal)
                        {
                            m_Form.SetInputMode(false);
                        }
                    }
                    else
                    {
                        // A save since the last mode change clears the flag and switches input off.
                        // The next VIEW request goes through the unsaved path.
                        m_Saved = false;
                        m_Form.SetInputMode(false);
                    }
                    break;

                case DisplayMode.Edit:

                    // Entering edit mode discards the saved flag, so a later VIEW request takes
                    // the unsaved path.
                    m_Saved = false;
                    m_Form.SetInputMode(true);
                    break;

                case DisplayMode.New:

                    m_Saved = false;
                    bRetVal = m_Form.CreateNewLabel();
                    // Input is switched off even when CreateNewLabel returned false, but the mode
                    // is not recorded in that case.
                    m_Form.SetInputMode(false);
                    break;
            }

            //If all went well change m_CurrentMode
            if (bRetVal)
            {
                // The mode is recorded only on success, so a cancelled CreateNewLabel leaves the
                // previous mode in place. Values not handled by the switch still reach here with
                // true and are recorded without touching the form.
                m_CurrentMode = dm;
            }
            return bRetVal;
        }

        /// <summary>
        /// Not implemented
        /// </summary>
        public void ShowImages()
        {
            // Not implemented.
        }
        /// <summary>
        /// Not implemented
        /// </summary>
        public void HideImages()
        {
            // Not implemented.
        }
        /// <summary>
        /// Not implemented
        /// </summary>
        /// <param name="file">Input file</param>
        /// <returns>Returns false</returns>
        public bool SetDatabaseFile(string file)
        {
            return false;
        }
        #endregion Database controls
        #region Properties
        /// <summary>
        /// Font that shows up on window initially.
        /// </summary>
        public string DefaultFont
        {
            get
            {
                return EditModule.Properties.Settings.Default.defaultFont;
            }
            set
            {
                Properties.Settings.Default.defaultFont = value;
                // The setting is persisted on every assignment. Under Mono the module's own
                // SaveMono is used in place of Save.
                if (oblavia.MonoSupport.IsRunningOnMono == true)
                {
                    Properties.Settings.Default.SaveMono();
                }
                else
                {
                    Properties.Settings.Default.Save();
                }
            }
        }
        /// <summary>
        /// Simply returns string.Empty. Used to deal with non existent Database.
        /// </summary>
        public string DatabaseFile
        {
            get
            {
                return (string.Empty);
            }
            set
            {
                throw new Exception("The method or operation is not implemented.");
            }
        }
        /// <summary>
        /// Since there is no database, it will always return no history
        /// </summary>
        public virtual string[] DatabaseHistory
        {
            get
            {
                return (null);
            }
        }
        /// <summary>
        /// The name of this module. (Turns up in drop-down list.)
        /// </summary>
        public string ModuleName
        {
            get
            {
                return m_ModuleName;             
            }
        }
        /// <summary>
        /// The icon that appears at the corners of the main window
        /// </summary>
        public System.Drawing.Image ModuleIcon
        {
            get
            {
                return m_ModuleIcon;
            }
        }
        /// <summary>
        /// Used by the main control to get the name of the current label.
        /// </summary>
        public string RecordName
        {
            get
            {
                return m_Form.CurrentLabelName;
            }
        }
        /// <summary>
        /// Gets main form so its accessible by main control program
        /// </summary>
        public Form MainForm
        {
            get
            {
                return m_Form;
            }
        }
        /// <summary>
        /// Not used.
        /// </summary>
        public bool DisplaySymbols
        {
            get
            {
                return false;
            }
        }
        /// <summary>
        /// Since programs use an empty list for search types when none are applicable, return an empty list.
        /// </summary>
        public string[] SearchTypes
        {
            get
            {
                // A new empty array is returned on each call. DatabaseHistory returns null
                // instead, so callers must handle both forms of "nothing".
                return (new string[0]);
            }
        }
        /// <summary>
        /// This always false
        /// </summary>
        public bool HasImages
        {
            get
            {
                return false;
            }
            set
            {
            }
        }
        /// <summary>
        /// This always -1
        /// </summary>
        public int RecordNumber
        {
            get
            {
                // Both RecordNumber and RecordTotal report -1, because this module exposes no
                // record position to the host.
                return -1;
            }
        }

        /// <summary>
        /// This always -1
        /// </summary>
        public int RecordTotal
        {
            get
            {
                return -1;
            }
        }

        /// <summary>
        /// This always false
        /// </summary>
        public bool HasDB
        {
            get
            {
                return false;
            }
        }
        /// <summary>
        /// Returns a hashtable of the functions provided by the module.
        /// Used to disable certain buttons on the main window, like next record, previous record, and edit mode/new mode functions.
        /// </summary>
        /// <returns>Returns the hashtable</returns>
        public Hashtable GetFunctionalityList()
        {
            // The host uses these flags to enable or disable its commands. Hashtable.Add throws on
            // a repeated key, so each name may appear only once.
            Hashtable temp = new Hashtable();
            temp.Add("Print", true);
            temp.Add("QuickPrint", true);
            // PrintAll, PrintSelection and PrintCustom throw when called, so they must stay marked
            // false.
            temp.Add("PrintAll", false);
            temp.Add("PrintSelection", false);
            temp.Add("PrintCustom", false);
            temp.Add("PrintDieCutSheet", true);
            temp.Add("PrintPreview", true);
            temp.Add("Close", true);
            temp.Add("OpenRecord", true);
            temp.Add("SearchDatabase", false);
            temp.Add("ClearSearchResults", false);
            temp.Add("GoToFirstRecord", true);
            temp.Add("GoToPreviousRecord", true);
            temp.Add("GoToNextRecord", true);
            temp.Add("GoToLastRecord", true);
            temp.Add("DeleteRecord", false);
            temp.Add("SaveRecord", true);
            temp.Add("SaveRecordAs", true);
            temp.Add("SetNewMode", true);
            temp.Add("SetEditMode", true);
            temp.Add("ShowImages", false);
            temp.Add("HideImages", false);
            temp.Add("SetDatabaseFile", false);
            temp.Add("DefaultFont", true);
            temp.Add("DatabaseFile", false);
            temp.Add("ModuleName", true);
            temp.Add("RecordName", true);
            temp.Add("Delete", true);
            temp.Add("Cut", true);
            temp.Add("Copy", true);
            temp.Add("Paste", true);
            temp.Add("Undo", true);
            temp.Add("Redo", true);
            temp.Add("PrintSign", true);
            temp.Add("PageSetup", true);
            temp.Add("XOffset", false);
            temp.Add("YOffset", false);
            temp.Add("FullColorPrint", false);

            return temp;
        }
        #endregion Properties

        public int XOffset
        {
            get
            {
                // The offsets are fixed at zero, and assignments are ignored. They are listed as
                // false in GetFunctionalityList.
                return 0;
            }
            set
            {
            }
        }

        public int YOffset
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }

        #region Edit operations
        /// <summary>
        /// Delete the currently selected controls
        /// </summary>
        public bool Delete()
        {
            return m_Form.DeleteControls();
        }
        /// <summary>
        /// Copies selected control(s) to internal clipboard.
        /// </summary>
        /// <returns></returns>
        public bool Copy()
        {
            return m_Form.CopyControls();
        }
        /// <summary>
        /// Pastes control(s) in clipboard.
        /// </summary>
        /// <returns></returns>
        public bool Paste()
        {
            return m_Form.EditMenuPasteControls();
        }
        /// <summary>
        /// Cut selected control(s).
        /// </summary>
        /// <returns></returns>
        public bool Cut()
        {
            return m_Form.CutControls();
        }
        /// <summary>
        /// Undo last action if possible.
        /// </summary>
        /// <returns></returns>
        public bool Undo()
        {
            return m_Form.Undo();
        }
        /// <summary>
        /// Redo action if possible.
        /// </summary>
        /// <returns></returns>
        public bool Redo()
        {
            return m_Form.Redo();
        }

        #endregion

        #region IMainControlEx Members

        public Control ModuleSettingsTab
        {
            get
            {
                // Each read builds a new settings control bound to the current form. Callers that
                // read this twice get two separate controls.
                return (new LabelDesignerSettings(m_Form));
            }
        }

        #endregion

        #region IPrintDieCutSheets Members

        public void PrintDie(DataRecord record, Graphics g)
        {
            m_Form.PrintDie(record, g);
        }

        public Size DieSize
        {
            get 
            {
                return m_Form.DieSize;
            }
        }

        /// <summary>
        /// No record collection or name member is exposed for die-cut printing. PrintDie receives
        /// its record directly from the caller.
        /// </summary>
        public RecordCollection Records { get { return null; } }

        public string RecordNameMember { get { return null; } }

        #endregion
    }
    #endregion
}
