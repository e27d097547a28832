using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace oblavia
{
    /// <summary>
    /// What the shell asks of a module. A module also offers a static Load(string[] args)
    /// or a public constructor, through which the shell creates it.
    /// </summary>
    public interface IMainControl
    {
        void Print();
        void QuickPrint();
        void PrintAll();
        void PrintSelection();
        void PrintCustom();
        void PrintPreview();
        void PrintSign();
        void PageSetup();
        /// <summary>False when the module refused to close.</summary>
        bool Close();

        string[] SearchDatabase(string srchStr, string srchType);
        void ClearSearchResults();
        void GoToFirstRecord();
        void GoToPreviousRecord();
        void GoToNextRecord();
        void GoToLastRecord();
        bool DeleteRecord();
        bool SaveRecord();
        bool SaveRecordAs();
        bool OpenRecord();
        bool SetMode(DisplayMode dm);
        void ShowImages();
        void HideImages();
        bool SetDatabaseFile(string file);

        string DefaultFont { get; set; }
        string DatabaseFile { get; set; }
        string[] DatabaseHistory { get; }
        string ModuleName { get; }
        Image ModuleIcon { get; }
        string RecordName { get; }
        Form MainForm { get; }
        bool DisplaySymbols { get; }
        string[] SearchTypes { get; }
        bool HasImages { get; set; }
        int RecordNumber { get; }
        int RecordTotal { get; }
        bool HasDB { get; }
        /// <summary>Command name → whether the module offers it.</summary>
        Hashtable GetFunctionalityList();
        int XOffset { get; set; }
        int YOffset { get; set; }

        bool Delete();
        bool Copy();
        bool Paste();
        bool Cut();
        bool Undo();
        bool Redo();
    }

    /// <summary>A module with a tab of its own in the shell's settings.</summary>
    public interface IMainControlEx
    {
        Control ModuleSettingsTab { get; }
    }

    /// <summary>A settings tab that stores its values when the settings dialog is accepted.</summary>
    public interface IAcceptSettings
    {
        void AcceptSettings();
    }

    /// <summary>A module whose records print onto die-cut sheets (frmPrintSheet).</summary>
    public interface IPrintDieCutSheets
    {
        void PrintDie(DataRecord record, Graphics g);
        Size DieSize { get; }
        RecordCollection Records { get; }
        string RecordNameMember { get; }
    }

    public enum DisplayMode
    {
        Display,
        Edit,
        New
    }

    /// <summary>What a module reports to the shell's status strip.</summary>
    public class ModuleArgs : System.EventArgs
    {
        public ModuleArgs(string status)
        {
            Status = status;
        }

        public ModuleArgs(int total, int index)
        {
            Total = total;
            Index = index;
        }

        public string Status { get; private set; }
        public int Total { get; private set; }
        public int Index { get; private set; }
    }
}
