/*
 * Implements IMainControl with members that do nothing and return null, false, zero or empty
 * values. The print commands, Close, the database file members and GetFunctionalityList are
 * virtual, so a test subclass can override just those to record calls or return data. The other
 * members are fixed. Args is a public field a subclass or test may fill.
 */
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace oblavia.Tests.Shell
{
    /// <summary>
    /// A module that does nothing, for the shell's tests. Abstract, so module discovery never
    /// takes it for a module of the test assembly itself.
    /// </summary>
    public abstract class FakeMainControl : IMainControl
    {
        public string[] Args;
        /// <summary>
        /// The virtual print commands do nothing until a test subclass overrides them.
        /// </summary>
        public virtual void Print() { }
        public virtual void QuickPrint() { }
        public virtual void PrintAll() { }
        public virtual void PrintSelection() { }
        public virtual void PrintCustom() { }
        public virtual void PrintPreview() { }
        public virtual void PrintSign() { }
        public virtual void PageSetup() { }
        /// <summary>
        /// The base reports every close as allowed.
        /// </summary>
        public virtual bool Close() { return true; }
        public string[] SearchDatabase(string srchStr, string srchType) { return null; }
        public void ClearSearchResults() { }
        public void GoToFirstRecord() { }
        public void GoToPreviousRecord() { }
        public void GoToNextRecord() { }
        public void GoToLastRecord() { }
        public bool DeleteRecord() { return false; }
        public bool SaveRecord() { return false; }
        public bool SaveRecordAs() { return false; }
        public bool OpenRecord() { return false; }
        public bool SetMode(DisplayMode dm) { return false; }
        public void ShowImages() { }
        public void HideImages() { }
        public virtual bool SetDatabaseFile(string file) { return false; }
        public string DefaultFont { get; set; }
        public virtual string DatabaseFile { get; set; }
        /// <summary>
        /// No history unless a subclass supplies one.
        /// </summary>
        public virtual string[] DatabaseHistory { get { return null; } }
        public string ModuleName { get { return "Fake"; } }
        public Image ModuleIcon { get { return null; } }
        public string RecordName { get { return null; } }
        public Form MainForm { get { return null; } }
        public bool DisplaySymbols { get { return false; } }
        public string[] SearchTypes { get { return null; } }
        public bool HasImages { get; set; }
        public int RecordNumber { get { return 0; } }
        public int RecordTotal { get { return 0; } }
        public bool HasDB { get { return false; } }
        /// <summary>
        /// A new empty table on each call; a subclass can override it to return entries.
        /// </summary>
        public virtual Hashtable GetFunctionalityList() { return new Hashtable(); }
        public int XOffset { get; set; }
        public int YOffset { get; set; }
        public bool Delete() { return false; }
        public bool Copy() { return false; }
        public bool Paste() { return false; }
        public bool Cut() { return false; }
        public bool Undo() { return false; }
        public bool Redo() { return false; }
    }
}
