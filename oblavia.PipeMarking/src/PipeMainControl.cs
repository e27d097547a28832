using System;
using System.Collections;
using System.Configuration;
using System.Drawing;
using System.Windows.Forms;
using oblavia;

namespace oblavia.PipeMarking
{
    /// <summary>
    /// What the pipe modules' main forms (this module's and the Ammonia module's) do for the shell.
    /// </summary>
    public interface IPipeMarkerForm
    {
        void Print();
        void QuickPrint();
        void PrintPreview();
        void PrintSign();
        bool Save();
        bool SaveAs();
        bool Open();
        Font CurrentFont { set; }
    }

    /// <summary>
    /// The shell's handle on a pipe module: every command is passed through to the module's main
    /// form. Each module's MainControl makes the form in its Load and names its settings.
    /// </summary>
    public abstract class PipeMainControl<TForm> : IMainControl where TForm : Form, IPipeMarkerForm
    {
        #region Variables
        protected TForm m_Form;             // Form to be displayed, created in Load

        protected Image m_ModuleIcon;
        protected String m_ModuleName;
        #endregion Variables

        /// <summary>
        /// The module's own settings: defaultFont and the calibration offsets.
        /// </summary>
        protected abstract ApplicationSettingsBase ModuleSettings { get; }

        /// <summary>
        /// Whether the host's Open, Save and Save As commands are offered.
        /// </summary>
        protected virtual bool OpensFiles
        {
            get
            {
                return true;
            }
        }

        #region IMainControl Members

        #region File operations
        /// <summary>
        /// Prints the current marker through the main form.
        /// </summary>
        public void Print()
        {
            m_Form.Print();
        }

        /// <summary>
        /// Quick-prints the current marker through the main form.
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
        /// Not implemented, throws exception.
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

        /// <summary>
        /// Prints the marker as a sign over several tiles.
        /// </summary>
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
        /// There are no records, does nothing.
        /// </summary>
        public void GoToFirstRecord()
        {
        }

        public void GoToPreviousRecord()
        {
        }

        public void GoToNextRecord()
        {
        }

        public void GoToLastRecord()
        {
        }

        /// <summary>
        /// There are no records, returns false.
        /// </summary>
        public bool DeleteRecord()
        {
            return false;
        }

        /// <summary>
        /// Calls the "Save" method of the main form.
        /// </summary>
        /// <returns>False if the marker was not saved</returns>
        public bool SaveRecord()
        {
            return m_Form.Save();
        }

        /// <summary>
        /// Calls the "Save As" method of the main form.
        /// </summary>
        /// <returns>False if the marker was not saved</returns>
        public bool SaveRecordAs()
        {
            return m_Form.SaveAs();
        }

        /// <summary>
        /// Calls the "Open" method of the main form.
        /// </summary>
        /// <returns>False if nothing was opened</returns>
        public bool OpenRecord()
        {
            return m_Form.Open();
        }

        /// <summary>
        /// The module has no display, edit or new modes, so nothing changes.
        /// </summary>
        public bool SetMode(DisplayMode dm)
        {
            return false;
        }

        /// <summary>
        /// Not implemented
        /// </summary>
        public void ShowImages()
        {
        }

        /// <summary>
        /// Not implemented
        /// </summary>
        public void HideImages()
        {
        }

        /// <summary>
        /// Not implemented
        /// </summary>
        /// <returns>Returns false</returns>
        public bool SetDatabaseFile(string file)
        {
            return false;
        }
        #endregion Database controls

        #region Properties
        /// <summary>
        /// Font that shows up on window initially. Setting it hands the family to the form, which
        /// stores it in the settings and redraws the marker.
        /// </summary>
        public string DefaultFont
        {
            get
            {
                return (string)ModuleSettings["defaultFont"];
            }
            set
            {
                m_Form.CurrentFont = new Font(value, 10);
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
        public string[] DatabaseHistory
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
        /// The form keeps no record name for the host.
        /// </summary>
        public string RecordName
        {
            get
            {
                return string.Empty;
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
        /// No search types apply, so an empty list is returned.
        /// </summary>
        public string[] SearchTypes
        {
            get
            {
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
        /// Used to disable the host's commands the module does not offer.
        /// </summary>
        /// <returns>Returns the hashtable</returns>
        public Hashtable GetFunctionalityList()
        {
            Hashtable temp = new Hashtable();
            temp.Add("Print", true);
            temp.Add("QuickPrint", true);
            temp.Add("PrintAll", false);
            temp.Add("PrintSelection", false);
            temp.Add("PrintCustom", false);
            temp.Add("PrintDieCutSheet", false);
            temp.Add("PrintPreview", true);
            temp.Add("Close", true);
            temp.Add("OpenRecord", OpensFiles);
            temp.Add("SearchDatabase", false);
            temp.Add("ClearSearchResults", false);
            temp.Add("GoToFirstRecord", false);
            temp.Add("GoToPreviousRecord", false);
            temp.Add("GoToNextRecord", false);
            temp.Add("GoToLastRecord", false);
            temp.Add("DeleteRecord", false);
            temp.Add("SaveRecord", OpensFiles);
            temp.Add("SaveRecordAs", OpensFiles);
            temp.Add("SetNewMode", false);
            temp.Add("SetEditMode", false);
            temp.Add("ShowImages", false);
            temp.Add("HideImages", false);
            temp.Add("SetDatabaseFile", false);
            temp.Add("DefaultFont", true);
            temp.Add("DatabaseFile", false);
            temp.Add("ModuleName", true);
            temp.Add("RecordName", false);
            temp.Add("Delete", false);
            temp.Add("Cut", false);
            temp.Add("Copy", false);
            temp.Add("Paste", false);
            temp.Add("Undo", false);
            temp.Add("Redo", false);
            temp.Add("PrintSign", true);
            temp.Add("PageSetup", false);
            temp.Add("XOffset", true);
            temp.Add("YOffset", true);
            temp.Add("FullColorPrint", true);

            return temp;
        }

        /// <summary>
        /// The printer calibration offsets, in hundredths of an inch, kept in the module's
        /// settings. The form adds them to every printed page.
        /// </summary>
        public int XOffset
        {
            get
            {
                return (int)ModuleSettings["xcalibrationoffset"];
            }
            set
            {
                ModuleSettings["xcalibrationoffset"] = value;
                SaveSettings();
            }
        }

        public int YOffset
        {
            get
            {
                return (int)ModuleSettings["ycalibrationoffset"];
            }
            set
            {
                ModuleSettings["ycalibrationoffset"] = value;
                SaveSettings();
            }
        }
        #endregion Properties

        #region Edit operations
        /// <summary>
        /// The module has no edit operations; each returns false.
        /// </summary>
        public bool Delete()
        {
            return false;
        }

        public bool Copy()
        {
            return false;
        }

        public bool Paste()
        {
            return false;
        }

        public bool Cut()
        {
            return false;
        }

        public bool Undo()
        {
            return false;
        }

        public bool Redo()
        {
            return false;
        }
        #endregion

        #endregion

        /// <summary>
        /// Under Mono the settings are saved through SaveMono in place of Save.
        /// </summary>
        private void SaveSettings()
        {
            if (MonoSupport.IsRunningOnMono)
            {
                ModuleSettings.SaveMono();
            }
            else
            {
                ModuleSettings.Save();
            }
        }
    }
}
