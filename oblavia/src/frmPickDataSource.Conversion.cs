/*
 * Imports rows from a picked data source into arc flash equipment records, using form text boxes
 * that hold literal text or "[FieldName]" placeholders resolved per source row. A background
 * worker (convertArcFlash via buildNewArcFlashRecords and getRowValues) turns each row into a
 * record. Whenever a row needs a user decision, the worker posts a MissingEquipID,
 * DuplicateEquipID or InvalidDate object through ReportProgress and blocks on m_ImportConflict
 * until the UI-thread handler answers and calls Set. Finished rows are split into new records and
 * pairs of conflicting rows shown in two grids, and Finish starts the commit worker.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using DBManager;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;

namespace oblavia {

    public partial class frmPickDataSource : System.Windows.Forms.Form {

        /// <summary>
        /// Builds one record for source row recordIndex as an array that buildNewArcFlashRecords
        /// adds straight to a clone of the equipment table, so each position must follow that
        /// table's column order. Index 0 is left null for the caller to fill, 1 is the equipment ID
        /// and 16 is the date. Text values are cut to the target column's MaxLength.
        /// </summary>
        object[] getRowValues(int recordIndex) {
            List<object> resultList = new List<object>();
            resultList.Add(null);
            resultList.Add(getTextBoxValue(recordIndex, this.txtEquipmentid, m_AflDatabase.Columns["equipmentid"].MaxLength));
            resultList.Add(getTextBoxValue(recordIndex, this.txtCategory, m_AflDatabase.Columns["hazard_risk_category"].MaxLength));
            resultList.Add(getTextBoxValue(recordIndex, this.txtRating, m_AflDatabase.Columns["incident_energy"].MaxLength));
            resultList.Add(getTextBoxValue(recordIndex, this.txtBoundary, m_AflDatabase.Columns["arc_flash_protection_boundary"].MaxLength));
            // The txtVac value read as a check box decides both which voltage text fills the vac
            // column and the is_ac flag below. An empty txtVac counts as false, so txtVdc is used
            // and is_ac becomes 0.
            if (this.getCheckBoxValue(recordIndex, this.txtVac)) {
                resultList.Add(getTextBoxValue(recordIndex, this.txtVac, m_AflDatabase.Columns["vac"].MaxLength));
            } else {
                resultList.Add(getTextBoxValue(recordIndex, this.txtVdc, m_AflDatabase.Columns["vac"].MaxLength));
            }
            resultList.Add(getTextBoxValue(recordIndex, this.txtCondition, m_AflDatabase.Columns["vac_condition"].MaxLength));
            resultList.Add(getTextBoxValue(recordIndex, this.txtLimited, m_AflDatabase.Columns["limited"].MaxLength));
            resultList.Add(getTextBoxValue(recordIndex, this.txtRestricted, m_AflDatabase.Columns["restricted"].MaxLength));
            resultList.Add(getTextBoxValue(recordIndex, this.txtProhibited, m_AflDatabase.Columns["prohibited"].MaxLength));
            resultList.Add("");
            resultList.Add(getTextBoxValue(recordIndex, this.txtProject, m_AflDatabase.Columns["project"].MaxLength));
            // The language ID comes from the form's current language for every row, not from the
            // source data.
            resultList.Add(m_MainControl.GetLanguageID(m_CurrentLanguage));
            if (this.getCheckBoxValue(recordIndex, this.txtVac)) {
                resultList.Add(1);
            } else {
                resultList.Add(0);
            }
            resultList.Add(getTextBoxValue(recordIndex, this.txtPPECategory, m_AflDatabase.Columns["min_arc_rating_ppe"].MaxLength));
            resultList.Add(getTextBoxValue(recordIndex, this.txtWorkingDistance, m_AflDatabase.Columns["working_distance"].MaxLength));
            try {
                // A blank date template, or one whose placeholder resolves to nothing, gives null.
                // With m_DateFormat set, the text must match one of those formats in
                // m_DateCultureInfo; otherwise Convert.ToDateTime's general parsing is used.
                // Either way the stored value is a short date string, not a DateTime.
                if (String.IsNullOrEmpty(dtpDate.Text) || String.IsNullOrEmpty(getTextBoxValue(recordIndex, dtpDate, 40))) {
                    resultList.Add(null);
                } else if (m_DateFormat != null && m_DateFormat.GetLength(0) > 0) {
                    resultList.Add(DateTime.ParseExact(getTextBoxValue(recordIndex, dtpDate, 40), m_DateFormat, m_DateCultureInfo, DateTimeStyles.None).ToShortDateString());
                } else {
                    resultList.Add(Convert.ToDateTime(getTextBoxValue(recordIndex, dtpDate, 40)).ToShortDateString());
                }
            } catch (Exception ex) {
                // A date that fails to parse is stored as an empty string rather than stopping the
                // import; buildNewArcFlashRecords then sees the empty date while dtpDate holds
                // text and asks the user to correct it. Any other exception propagates.
                if (ex is InvalidCastException || ex is FormatException) {
                    resultList.Add(String.Empty);
                } else {
                    throw ex;
                }
            }
            // A numeric text is taken as-is, so "5" gives 5. Otherwise the text is compared
            // exactly and case-sensitively with the string table entries: the danger entry gives
            // 0, warning 1, caution 2, and anything else, including an empty cell, gives 3.
            int dangerLvl;
            if (!Int32.TryParse(getTextBoxValue(recordIndex, txtDangerLevel), out dangerLvl)) {

                if (String.Equals(getTextBoxValue(recordIndex, txtDangerLevel), m_MainControl.StringTable["danger"].ToString())) {
                    dangerLvl = 0;
                } else if (String.Equals(getTextBoxValue(recordIndex, txtDangerLevel), m_MainControl.StringTable["warning"].ToString())) {
                    dangerLvl = 1;
                } else if (String.Equals(getTextBoxValue(recordIndex, txtDangerLevel), m_MainControl.StringTable["caution"].ToString())) {
                    dangerLvl = 2;
                } else {
                    dangerLvl = 3;
                }
            }
            resultList.Add(dangerLvl);
            // show_category is 0 when the incident energy resolves to any text and 1 when it is
            // empty.
            if (!String.IsNullOrEmpty(getTextBoxValue(recordIndex, txtRating, m_AflDatabase.Columns["incident_energy"].MaxLength))) {
                resultList.Add(0);
            } else {
                resultList.Add(1);
            }
            return resultList.ToArray();
        }


        /// <summary>
        /// Fills m_InputData with records for source rows from start up to but not including end,
        /// settling missing and duplicate equipment IDs and bad dates with the user. It also
        /// records in m_NewRecords_Equipment_PPE which PPE each kept row uses. equipmentidList
        /// holds only IDs accepted in this run, so clashes with existing database rows are caught
        /// later in convertArcFlash, not here.
        /// </summary>
        void buildNewArcFlashRecords(int start, int end) {
            List<string> equipmentidList = new List<string>();
            // Clone copies the equipment table's columns, constraints and primary key without its
            // rows, so m_InputData starts empty with the same schema.
            m_InputData = m_AflDatabase.Clone();

            bool exclusion = false;
            // Loop through all rows in the data to import.
            for (int i = start; i < end && !bgwConvertAfl.CancellationPending && exclusion != true; i++) {
                // The percentage is of end, not of the range: i = 50 with end = 200 reports 25
                // even when start was 40.
                int reportI = (int)(((float)i / (float)end) * 100);
                bgwConvertAfl.ReportProgress(reportI, "(1/3) Building new Arc Flash records... " + i + " of " + end);

                // Convert the data and build a row to be inserted into the database.
                object[] parameters = getRowValues(i);
                // The source row index becomes the record's first column, the key of the cloned
                // table. The same index is stored as equipment_id in the PPE links, so the two can
                // be matched later.
                parameters[0] = i;

                // If equipmentid of imported data is equal to string.empty or previously recorded.
                if ((string)parameters[1] == string.Empty || equipmentidList.Contains((string)parameters[1])) {
                    // Only strings and booleans count as content; integers such as the row index,
                    // language ID and flags are ignored. A row with no ID and no other text keeps
                    // its empty ID and is skipped by the check below without a dialog.
                    bool isEmptyRow = true;

                    // Check if imported data row has any fields beside equipmentid filled out.
                    foreach (object o in parameters) {
                        if (o != null) {
                            if (o.GetType() == typeof(string)) {
                                if (o.ToString() != string.Empty && o != parameters[parameters.GetLength(0) - 1]) {
                                    isEmptyRow = false;
                                }
                            } else if (o.GetType() == typeof(bool)) {
                                if ((bool)o == true) {
                                    isEmptyRow = false;
                                }
                            }
                        }
                    }

                    // If this row isn't empty, pull up conflict resolution window.
                    if (!isEmptyRow) {
                        string equipmentid = (string)parameters[1];
                        if (equipmentid == string.Empty) {
                            // For a missing ID, the user is asked for one, and whatever text the
                            // dialog returns becomes the ID. An empty answer makes the row skipped
                            // below, and an abort sets ExcludeRemaining, which ends the loop.
                            MissingEquipID missingEquipID = new MissingEquipID();
                            missingEquipID.EquipID = equipmentid;
                            missingEquipID.Values = parameters;
                            // Reset comes before ReportProgress so WaitOne blocks until the UI
                            // handler calls Set for this dialog; a signal left over from an
                            // earlier dialog would otherwise let the worker read the answer before
                            // the user gives it.
                            m_ImportConflict.Reset();
                            bgwConvertAfl.ReportProgress(reportI, missingEquipID);
                            m_ImportConflict.WaitOne();
                            equipmentid = missingEquipID.EquipID;
                            // A true exclusion also keeps this row out, since the check below
                            // requires !exclusion.
                            exclusion = missingEquipID.ExcludeRemaining;
                        }
                        // equipmentid exists in previously imported rows.
                        else if (equipmentidList.Contains(equipmentid)) {
                            // The UI handler keeps asking until the ID is absent from
                            // equipmentidList or the user cancels or aborts. The list is passed so
                            // the handler can test each new ID against the IDs accepted so far.
                            DuplicateEquipID duplicateEquipID = new DuplicateEquipID();
                            duplicateEquipID.EquipID = equipmentid;
                            duplicateEquipID.Values = parameters;
                            duplicateEquipID.EquipmentIDList = equipmentidList;
                            m_ImportConflict.Reset();
                            bgwConvertAfl.ReportProgress(reportI, duplicateEquipID);
                            m_ImportConflict.WaitOne();
                            // A skipped duplicate leaves the ID empty, so the row is skipped
                            // like a cancelled missing ID.
                            equipmentid = duplicateEquipID.Exclude ? string.Empty : duplicateEquipID.EquipID;
                            exclusion = duplicateEquipID.ExcludeRemaining;
                        }
                        parameters[1] = equipmentid;
                    }
                }

                // equipmentid exists and is unique.
                if ((string)parameters[1] != string.Empty && !exclusion) {
                    // A fresh InvalidDate is made up front so the check below can read its flags
                    // even when no date dialog was needed.
                    InvalidDate invalidDate = new InvalidDate();
                    // Prompts when the date came out empty while a date template exists. Both a
                    // parse failure (stored as "") and a placeholder that resolved to nothing
                    // (stored as null) qualify, because Convert.ToString turns null into "".
                    if (String.IsNullOrEmpty(Convert.ToString(parameters[16])) && dtpDate.Text != String.Empty) {
                        invalidDate = new InvalidDate();
                        if (parameters[16] != null) {
                            invalidDate.Date = parameters[16].ToString();
                        }
                        invalidDate.Values = parameters;
                        m_ImportConflict.Reset();
                        bgwConvertAfl.ReportProgress(reportI, invalidDate);
                        m_ImportConflict.WaitOne();
                        // The text the user accepted replaces the date as typed, without
                        // conversion to the short date format.
                        parameters[16] = invalidDate.Date;
                    }

                    // Abort on the date dialog drops this row as well as stopping the loop through
                    // the exclusion set below.
                    if (invalidDate.Exclude == false && invalidDate.ExcludeRemaining == false) {

                        m_InputData.Rows.Add(parameters);
                        // The ID is recorded only after the row is added, so skipped rows do not
                        // block later rows from using the same ID.
                        equipmentidList.Add((string)parameters[1]);

                        // Which ppe are associated with this record?
                        foreach (cPPEControl c in m_PPEBoxes) {
                            // Each PPE box is read as a check box for the same source row. A true
                            // value links the record to the PPE whose name matches, looked up in
                            // m_PPE with a row filter in which quotes in the name are escaped
                            // (doubled, or by MonoSupport on Mono), so a name such as Arc 'A' hood
                            // does not break the expression. The first match's ppe_id is used.
                            if (this.getCheckBoxValue(i, c.PPEControl)) {
                                string filter = String.Format("ppe_name = '{0}'",
                                    MonoSupport.IsRunningOnMono ? MonoSupport.EscapeCharsForRowFilter(c.PPEName) : c.PPEName.Replace("'", "''"));
                                int ppeId = Convert.ToInt32(m_PPE.Select(filter)[0]["ppe_id"]);
                                m_NewRecords_Equipment_PPE.Rows.Add(new object[] { i, ppeId });
                            }
                        }

                    }
                    //skip the rest of the records
                    exclusion = invalidDate.ExcludeRemaining;
                }

            }
        }

        /// <summary>
        /// Joins values with " , " and turns null into an empty string through Convert.ToString. A
        /// separator is added only once summary has text, so leading empty values vanish: ["", "B",
        /// null] gives "B , ".
        /// </summary>
        string buildSummary(object[] values) {
            string summary = string.Empty;
            foreach (object s in values) {
                if (summary != string.Empty) {
                    summary += " , ";
                }
                summary += Convert.ToString(s);

            }

            return summary;
        }

        /// <summary>
        /// Grabs the values out of a datasource based on the "[FieldName]" convention
        /// </summary>
        /// <param name="recordIndex"></param>
        /// <param name="chkSource"></param>
        /// <returns></returns>
        bool getCheckBoxValue(int recordIndex, System.Windows.Forms.Control chkSource) {

            // Only the first "[...]" pair is used. A bool cell is returned directly, a string cell
            // is lowercased and passed to checkChkString, and DBNull gives false. Any other cell
            // type, a missing column, or text without brackets falls through to checkChkString on
            // the control's own text, so a template "[Flag]" over a numeric column counts as true,
            // and literal text such as "yes" applies to every row.
            if (chkSource.Text.Contains("[") && chkSource.Text.Contains("]")) {
                //figure out fieldname to replace in txtSource
                int fieldNameStart, fieldNameEnd;
                string fieldName;
                fieldNameStart = chkSource.Text.IndexOf("[") + 1;
                fieldNameEnd = chkSource.Text.IndexOf("]");
                fieldName = chkSource.Text.Substring(fieldNameStart, fieldNameEnd - fieldNameStart);
                if (m_DataSource.Data.Columns.IndexOf(fieldName) >= 0 && m_DataSource.Data.Rows[recordIndex][fieldName] != null) {
                    if (m_DataSource.Data.Rows[recordIndex][fieldName].GetType() == typeof(bool)) {
                        if ((bool)m_DataSource.Data.Rows[recordIndex][fieldName]) {
                            return true;
                        } else {
                            return false;
                        }
                    } else if (m_DataSource.Data.Rows[recordIndex][fieldName].GetType() == typeof(string)) {
                        string chkString = m_DataSource.Data.Rows[recordIndex][fieldName].ToString().ToLower();
                        return checkChkString(chkString);
                    } else if (m_DataSource.Data.Rows[recordIndex][fieldName] is System.DBNull) {
                        return false;
                    }
                }
            }

            return checkChkString(chkSource.Text);
        }

        /// <summary>
        /// Replaces the first "[FieldName]" in the template with that column's value for
        /// recordIndex, keeping the surrounding literal text: "Panel [Name]" with Name "A1" gives
        /// "Panel A1", and a DBNull cell gives "Panel ". If the name is not a source column, the
        /// template comes back unchanged with its brackets. Any exception, such as "]" before "["
        /// giving a negative Substring length, or a record index outside the table, returns the raw
        /// text.
        /// </summary>
        string getTextBoxValue(int recordIndex, System.Windows.Forms.TextBox txtSource) {
            try {
                string tempString;
                tempString = txtSource.Text;
                if (txtSource.Text.Contains("[") && txtSource.Text.Contains("]")) {
                    //figure out fieldname to replace in txtSource
                    int fieldNameStart, fieldNameEnd;
                    string fieldName;
                    fieldNameStart = txtSource.Text.IndexOf("[") + 1;
                    fieldNameEnd = txtSource.Text.IndexOf("]");
                    fieldName = txtSource.Text.Substring(fieldNameStart, fieldNameEnd - fieldNameStart);
                    if (m_DataSource.Data.Columns.IndexOf(fieldName) >= 0) {
                        if (m_DataSource.Data.Rows[recordIndex][fieldName] != null && !(m_DataSource.Data.Rows[recordIndex][fieldName] is System.DBNull)) {
                            tempString = txtSource.Text.Replace("[" + fieldName + "]", Convert.ToString(m_DataSource.Data.Rows[recordIndex][fieldName]));
                        } else {
                            tempString = txtSource.Text.Replace("[" + fieldName + "]", string.Empty);
                        }
                    }
                }
                return tempString;
            } catch {
                return txtSource.Text;
            }
        }

        /// <summary>
        /// Same resolution, cut to maxLen characters so the value fits its database column: maxLen
        /// 5 turns "ABCDEFG" into "ABCDE".
        /// </summary>
        string getTextBoxValue(int recordIndex, System.Windows.Forms.TextBox txtSource, int maxLen) {
            string tempString = getTextBoxValue(recordIndex, txtSource);
            if (tempString.Length > maxLen) {
                tempString = tempString.Substring(0, maxLen);
            }
            return tempString;
        }

        /// <summary>
        /// Treats empty text and the listed negative words (f, false, n, no, na, n/a, 0, ignoring
        /// case) as false, and every other text as true. So "Yes", "x" and "0.0" are true, while
        /// "N/A" is false.
        /// </summary>
        bool checkChkString(string chkString) {
            if (string.IsNullOrEmpty(chkString)) {
                return false;
            }
            if (chkString.Equals("f", StringComparison.CurrentCultureIgnoreCase)
                || chkString.Equals("false", StringComparison.CurrentCultureIgnoreCase)
                || chkString.Equals("n", StringComparison.CurrentCultureIgnoreCase)
                || chkString.Equals("no", StringComparison.CurrentCultureIgnoreCase)
                || chkString.Equals("na", StringComparison.CurrentCultureIgnoreCase)
                || chkString.Equals("n/a", StringComparison.CurrentCultureIgnoreCase)
                || chkString.Equals("0", StringComparison.CurrentCultureIgnoreCase)) {
                return false;
            } else {
                return true;
            }
        }

        void btnClear_Click(object sender, EventArgs e) {
            clearFields();
        }

        /// <summary>
        /// Clears every column template, including the date, and each control directly inside the
        /// PPE panel whose type is exactly TextBox; subclasses of TextBox are left untouched.
        /// </summary>
        void clearFields() {
            this.txtBoundary.Text = string.Empty;
            this.txtCategory.Text = string.Empty;
            this.txtCondition.Text = string.Empty;
            this.txtEquipmentid.Text = string.Empty;
            this.txtLimited.Text = string.Empty;
            this.txtProhibited.Text = string.Empty;
            this.txtProject.Text = string.Empty;
            this.txtRating.Text = string.Empty;
            this.txtWorkingDistance.Text = string.Empty;
            this.txtRestricted.Text = string.Empty;
            this.txtVac.Text = string.Empty;
            this.txtVdc.Text = string.Empty;
            this.txtPPECategory.Text = string.Empty;
            this.txtDangerLevel.Text = string.Empty;
            this.dtpDate.Text = string.Empty;

            foreach (Control c in this.pPPE.Controls) {
                if (c.GetType() == typeof(TextBox)) {
                    c.Text = string.Empty;
                }
            }
        }

        /// <summary>
        /// On the column-picking tab, an equipment ID template is required before moving on. The
        /// import range then defaults to the whole source, shown 1-based as 1 to the row count,
        /// which startConvertArcFlash turns back into a 0-based start.
        /// </summary>
        void btnNextTab_Click(object sender, EventArgs e) {
            // If "Pick Columns" tab is selected.
            if (tcAflImport.SelectedTab == this.tpPickColumns) {
                if (String.IsNullOrEmpty(txtEquipmentid.Text)) {
                    MessageBox.Show("You must specify a value for Equipment ID.", "Equipment ID",
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtEquipmentid.Select();
                    return;
                }
                // Set values of Start and End textboxes of records to import.
                txtStart.Text = "1";
                txtEnd.Text = m_DataSource.Data.Rows.Count.ToString();
                navigateFirst();
            }

            // The button itself is disabled on the last tab by tcAflImport_SelectedIndexChanged,
            // so this step does not run past the final tab through the button.
            tcAflImport.SelectedIndex += 1;
        }

        void tcAflImport_SelectedIndexChanged(object sender, EventArgs e) {
            // Previous Tab button is disabled when index counter is 0.
            btnPrevTab.Enabled = (tcAflImport.SelectedIndex > 0);
            // Next Tab button is disabled when index counter is maximum.
            btnNextTab.Enabled = (tcAflImport.SelectedIndex < tcAflImport.TabCount - 1);
            // Reaching the last tab disables cancel and both navigation buttons, leaving no way
            // back.
            if (tcAflImport.SelectedIndex == tcAflImport.TabCount - 1) {
                //abort
                btnCancel.Enabled = false;
                btnNextTab.Enabled = false;
                btnPrevTab.Enabled = false;
                return;
            }

            // Loads the equipment and PPE tables the first time the import tab is shown; the null
            // test keeps later visits from reloading and discarding them. The first column becomes
            // the primary key, which the clones used for imported rows inherit.
            if (tcAflImport.SelectedTab == this.tpImport) {
                if (m_AflDatabase == null) {
                    cQueryBuilder qb = new cAccessQueryBuilder();
                    qb.Clear();
                    qb.SelectAllColumns("equipment");
                    m_AflDatabase = m_MainControl.AflDataManager.MultiRowQueryDT(qb.ToString());
                    m_AflDatabase.PrimaryKey = new DataColumn[] { m_AflDatabase.Columns[0] };

                    qb.Clear();
                    qb.SelectAllColumns("ppe");
                    m_PPE = m_MainControl.AflDataManager.MultiRowQueryDT(qb.ToString());

                    qb.Clear();
                    qb.SelectAllColumns("equipment_ppe");
                    // The link table holds pairs of the source row index, filled in
                    // buildNewArcFlashRecords, and ppe_id.
                    m_NewRecords_Equipment_PPE = new DataTable();
                    m_NewRecords_Equipment_PPE.Columns.Add("equipment_id", typeof(int));
                    m_NewRecords_Equipment_PPE.Columns.Add("ppe_id", typeof(int));
                }
            }
        }

        void btnPrevTab_Click(object sender, EventArgs e) {
            if (tcAflImport.SelectedIndex > 0) {
                tcAflImport.SelectedIndex -= 1;
            }
        }
        /// <summary>
        /// Disables Finish before starting, then configures bgwCommitRecords to report progress and
        /// accept cancellation, attaches its handlers and starts it on a worker thread.
        /// </summary>
        void btnFinish_Click(object sender, EventArgs e) {

            btnFinish.Enabled = false;

            this.bgwCommitRecords.WorkerReportsProgress = true;
            this.bgwCommitRecords.WorkerSupportsCancellation = true;

            this.bgwCommitRecords.DoWork += new DoWorkEventHandler(bgwCommitRecords_DoWork);
            this.bgwCommitRecords.ProgressChanged += new ProgressChangedEventHandler(bgwCommitRecords_ProgressChanged);
            this.bgwCommitRecords.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgwCommitRecords_RunWorkerCompleted);


            this.bgwCommitRecords.RunWorkerAsync();
        }
        void addLog(string firstHalf, string name, string secondHalf, Color nameColor) { }

        /// <summary>
        /// Turns the 1-based Start and End boxes into a 0-based start index and an exclusive end
        /// for the worker: Start "1" and End "10" convert rows 0 to 9. A Start of 0 or below, or a
        /// non-numeric one, becomes 0. An End that is non-numeric or past the source's row count
        /// becomes the row count.
        /// </summary>
        void startConvertArcFlash() {

            tspbConflict.Value = 0;

            btnFinish.Enabled = false;

            //determine first and last records
            int firstRecord;
            if (Int32.TryParse(txtStart.Text, out firstRecord)) {
                firstRecord--;
                if (firstRecord < 0) {
                    firstRecord = 0;
                }
            } else {
                firstRecord = 0;
            }

            int lastRecord;
            if (Int32.TryParse(txtEnd.Text, out lastRecord)) {
                if (lastRecord > m_DataSource.Data.Rows.Count) {
                    lastRecord = m_DataSource.Data.Rows.Count;
                }
            } else {
                lastRecord = m_DataSource.Data.Rows.Count;
            }

            ConvertAflArgs conversionArgs = new ConvertAflArgs();
            conversionArgs.FirstRecord = firstRecord;
            conversionArgs.LastRecord = lastRecord;
            // The range travels in ConvertAflArgs because DoWork runs on a worker thread and reads
            // it from e.Argument.
            bgwConvertAfl.RunWorkerAsync(conversionArgs);
        }

        /// <summary>
        /// Runs on the worker thread; setting Cancel when cancellation was requested makes
        /// RunWorkerCompleted see Cancelled and close the form.
        /// </summary>
        void bgwConvertAfl_DoWork(object sender, DoWorkEventArgs e) {
            ConvertAflArgs conversionArgs = (ConvertAflArgs)e.Argument;
            convertArcFlash(conversionArgs.FirstRecord, conversionArgs.LastRecord);
            if (bgwConvertAfl.CancellationPending) {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Runs on the UI thread. The three conflict types carry a dialog request from the worker,
        /// which is blocked on m_ImportConflict with no timeout, so each branch must end with Set
        /// or the worker never resumes. Any other state is plain progress text.
        /// </summary>
        void bgwConvertAfl_ProgressChanged(object sender, ProgressChangedEventArgs e) {
            // if user state object is for equipmentid missing from a row.
            if (e.UserState is MissingEquipID) {
                MissingEquipID missingEquipID = (MissingEquipID)e.UserState;
                string equipID = ((MissingEquipID)e.UserState).EquipID;
                DialogResult userDecision = frmImportConflict.Show(this, missingEquipID.Values, "The equipmentid for this row is missing. Please input a value for equipmentid.", ref equipID);
                // Only Abort is checked; for any other result the ID written back through ref is
                // used, so an unchanged empty ID leads to the row being skipped.
                if (userDecision == DialogResult.Abort) { missingEquipID.ExcludeRemaining = true; }
                missingEquipID.EquipID = equipID;
                m_ImportConflict.Set();
            }
            // if user stat object is a duplicate equipmentid.
            else if (e.UserState is DuplicateEquipID) {
                DuplicateEquipID duplicateEquipID = (DuplicateEquipID)e.UserState;
                string equipID = ((DuplicateEquipID)e.UserState).EquipID;
                // Repeats the dialog while the ID still clashes with an accepted one. OK with a
                // unique ID ends it, Cancel excludes just this row, and Abort stops the import.
                while (duplicateEquipID.Exclude == false && duplicateEquipID.EquipmentIDList.Contains(equipID) && duplicateEquipID.ExcludeRemaining == false) {
                    // To show the earlier row beside the conflicting one, the last row of
                    // m_InputData with the same ID is taken. If none matches, an array of nulls
                    // sized to the columns is shown instead.
                    object[] values = new object[m_InputData.Columns.Count];
                    for (int i = m_InputData.Rows.Count - 1; i >= 0; i--) {
                        if (equipID == (string)m_InputData.Rows[i]["equipmentid"]) {
                            values = m_InputData.Rows[i].ItemArray;
                            break;
                        }
                    }
                    DialogResult userDecision = frmImportConflict.Show(this, values, duplicateEquipID.Values, "This equipmentid already exists. Please input an unique equipmentid for conflicting row.", ref equipID);
                    switch (userDecision) {
                        case DialogResult.Abort:
                            duplicateEquipID.ExcludeRemaining = true;
                            break;
                        case DialogResult.Cancel:
                            duplicateEquipID.Exclude = true;
                            break;
                        case DialogResult.OK:
                            duplicateEquipID.Values[1] = equipID;
                            break;
                    }
                }
                duplicateEquipID.EquipID = equipID;
                m_ImportConflict.Set();
            } else if (e.UserState is InvalidDate) {
                InvalidDate invalidDate = (InvalidDate)e.UserState;
                string date = invalidDate.Date;
                DateTime newDate = DateTime.MaxValue;
                // Repeats until the text parses as a date under the current culture, or the user
                // excludes the row or the rest. The test uses DateTime.TryParse, not m_DateFormat,
                // so any format the culture accepts passes.
                while (invalidDate.Exclude == false &&
                    invalidDate.ExcludeRemaining == false &&
                    (string.IsNullOrEmpty(date) || !DateTime.TryParse(date, out newDate))) {
                    //i will simply check if they're parseable as datetimes. i realize that this is a BAD way to test validity because the americans will log
                    // months first and the europeans will log days first, and none of them will log with a four digit year. but that's what we're doing for now
                    string validFormats = "The date of assessment for this record is invalid. Please correct it. ";
                    // Each configured format is followed by ": ", so formats dd/MM/yyyy and
                    // MM-dd-yy append "dd/MM/yyyy: MM-dd-yy: ".
                    if (m_DateFormat != null && m_DateFormat.GetLength(0) > 0) {
                        foreach (string format in m_DateFormat) {
                            validFormats += format + ": ";
                        }
                    }
                    DialogResult userDecision = frmImportConflict.Show(this, invalidDate.Values, validFormats, ref date);
                    switch (userDecision) {
                        case DialogResult.Abort:
                            invalidDate.ExcludeRemaining = true;
                            break;
                        case DialogResult.Cancel:
                            invalidDate.Exclude = true;
                            break;
                        case DialogResult.OK:
                            invalidDate.Values[16] = date;
                            break;
                    }
                }
                invalidDate.Date = date;
                m_ImportConflict.Set();
            }
            else {
                // Keeps the bar in range; a report of 100 with a maximum of 100 also lands on the
                // maximum.
                if (e.ProgressPercentage < tspbConflict.Maximum) {
                    tspbConflict.Value = e.ProgressPercentage;
                } else {
                    tspbConflict.Value = tspbConflict.Maximum;
                }
                if (e.UserState != null) {
                    tsslSteps.Text = e.UserState.ToString();
                }
            }
        }

        /// <summary>
        /// When not cancelled, binds the two conflict tables built by convertArcFlash to the
        /// side-by-side grids. Finish is enabled only when no imported conflict remains, and
        /// Rename, Overwrite and Ignore only when some do.
        /// </summary>
        void bgwConvertAfl_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
            if (e.Cancelled == false) {
                tspbConflict.Value = tspbConflict.Maximum;

                dgvExisting.DataSource = m_AflDatabaseConflicts;
                dgvImported.DataSource = m_InputDataConflicts;

                // Disable commit changes button to avoid inserting imported data until all conflicts are resolved.
                btnFinish.Enabled = dgvImported.Rows.Count <= 0;
                btnRename.Enabled = dgvImported.Rows.Count > 0;
                btnOverwrite.Enabled = dgvImported.Rows.Count > 0;
                btnIgnore.Enabled = dgvImported.Rows.Count > 0;

                // If count of data conflicts table is less or equal to zero, import is completed without any problems.
                if (m_AflDatabaseConflicts.Rows.Count > 0) {
                    MessageBox.Show("Your imported data conflicts with one or more records in the database.  To be imported, each record's equipmentid field must be unique.  Select a row, then use the Rename, Overwrite, or Ignore button to resolve conflicts.", "Conflicts detected", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    tsslSteps.Text = "(3/3) Resolve Conflicts - " + m_AflDatabaseConflicts.Rows.Count + " remaining";
                    // Shows the ratio of imported conflicts still listed to m_ConflictCount: 3 of
                    // 4 with a maximum of 100 gives 75.
                    tspbConflict.Value = (int)((float)m_InputDataConflicts.Rows.Count / (float)m_ConflictCount * (float)tspbConflict.Maximum);
                } else {
                    tsslSteps.Text = "Data imported and conflicts resolved. Click Finish to apply changes to the database.";
                    tspbConflict.Value = tspbConflict.Maximum;
                }
            } else {
                this.Close();
            }
        }

        /// <summary>
        /// Compares imported records with the database. IDs not in the database go to m_NewRecords
        /// marked "create". Clashing ones become a pair of rows sharing an ArcFlashConflictID: the
        /// database row in m_AflDatabaseConflicts and the imported row in m_InputDataConflicts.
        /// </summary>
        void convertArcFlash(int firstRecord, int lastRecord) {
            if (!bgwConvertAfl.CancellationPending) {
                List<string> equipmentidList = new List<string>();
                // equipmentidList keeps the same order as m_AflDatabase.Rows, so the position
                // IndexOf returns below is also the matching database row's index.
                foreach (DataRow dr in m_AflDatabase.Rows) {
                    equipmentidList.Add((string)dr["equipmentid"]);
                }

                m_InputDataConflicts = new DataTable("InputDataConflicts");
                m_AflDatabaseConflicts = new DataTable("AflDatabaseConflicts");

                // Both conflict tables start with their own integer ID column, which becomes the
                // primary key; the imported columns follow with the same types and lengths.
                m_InputDataConflicts.Columns.Add("ArcFlashConflictID", typeof(int));
                m_AflDatabaseConflicts.Columns.Add("ArcFlashConflictID", typeof(int));

                /**
                 * 1. Initialize New Input Data Table With Specific Range From Imported Table 
                 * 2. Check For Database Equipment ID conflict with Input Data Table and exclude empty rows 
                 */
                buildNewArcFlashRecords(firstRecord, lastRecord);

                foreach (DataColumn column in m_InputData.Columns) {
                    m_InputDataConflicts.Columns.Add(column.ColumnName, column.DataType);
                    m_AflDatabaseConflicts.Columns.Add(column.ColumnName, column.DataType);
                    m_InputDataConflicts.Columns[column.ColumnName].MaxLength = column.MaxLength;
                    m_AflDatabaseConflicts.Columns[column.ColumnName].MaxLength = column.MaxLength;
                }

                m_InputDataConflicts.PrimaryKey = new DataColumn[] { m_InputDataConflicts.Columns[0] };
                m_AflDatabaseConflicts.PrimaryKey = new DataColumn[] { m_AflDatabaseConflicts.Columns[0] };

                // Increment progress bar once for every 10% of the workload.
                // For this operation, 10% of the workload is 1/10 of the data to import.
                double incrementInterval = (double)m_InputData.Rows.Count / 10;
                int reportCounter = 1;

                int reportI = 1;
                m_NewRecords = m_AflDatabase.Clone();
                m_NewRecords.Columns.Add("action");

                // For every record in the imported data.
                // All records imported from Excel Document
                foreach (DataRow dr in m_InputData.Rows) {
                    if (bgwConvertAfl.CancellationPending) {
                        break;
                    }
                    // For example, record 3 of 12 reports 25.
                    int reportProgress = (int)(((float)reportI / (float)m_InputData.Rows.Count) * 100);
                    bgwConvertAfl.ReportProgress(reportProgress, "(2/3) Importing record " + reportI + " of " + m_InputData.Rows.Count);

                    // Increment reportProgress counter to increment progress bar at 10% multiples.
                    if (reportI++ >= incrementInterval * reportCounter) {
                        reportCounter++;
                    }

                    try {
                        // New record since no previous conflict with the same equipmentid recorded.
                        if (!equipmentidList.Contains((string)dr["equipmentid"])) {
                            // Add new imported data row
                            m_NewRecords.Rows.Add(dr.ItemArray);
                            // The extra action column marks how each row is to be applied;
                            // "create" means a new insert.
                            m_NewRecords.Rows[m_NewRecords.Rows.Count - 1]["action"] = "create";
                        }
                        // Duplicate record
                        else {
                            // Incrementing before use gives each conflict pair a distinct ID.
                            m_ConflictCount++;
                            DataRow temp = null;
                            // If old equipmentid data already exist in DB
                            if (m_AflDatabase.Rows.Count > 0 && m_AflDatabase.Rows[equipmentidList.IndexOf((string)dr["equipmentid"])] != null) {
                                temp = m_AflDatabase.Rows[equipmentidList.IndexOf((string)dr["equipmentid"])];
                            } else {
                                temp = m_InputData.Rows[equipmentidList.IndexOf((string)dr["equipmentid"])];
                            }
                            // Save data in array
                            object[] conflictObject = new object[temp.ItemArray.Length + 1];
                            conflictObject[0] = m_ConflictCount;
                            temp.ItemArray.CopyTo(conflictObject, 1);
                            // Add database record into conflict's table
                            m_AflDatabaseConflicts.Rows.Add(conflictObject);
                            // Add imported data record into conflict's table
                            dr.ItemArray.CopyTo(conflictObject, 1);
                            m_InputDataConflicts.Rows.Add(conflictObject);
                        }
                    } catch (Exception ex) {
                        // The message is shown on the UI thread through Invoke; the failing row is
                        // left out and the loop moves on.
                        this.Invoke(m_ShowMessageBox, new object[] { ex.Message });
                    }
                }
            }
            // The final stage label is sent only when the run was not cancelled.
            if (!bgwConvertAfl.CancellationPending) {
                bgwConvertAfl.ReportProgress(100, "(3/3) Resolve Conflicts");
            }
        }

        void ShowMessageBox(string message) {
            MessageBox.Show(message);
        }

        /// <summary>
        /// Fills parallel arrays in which colNames[k] is the equipment column for values[k]. Every
        /// value comes from the row except language_id, which comes from the current language. The
        /// builder is cleared and set up as a parameterized insert into equipment naming those
        /// columns, and the values are returned for the caller to bind.
        /// </summary>
        void buildArcFlashInsertionString(DataRow dr, cQueryBuilder myQueryBuilder, out string[] colNames, out object[] values) {
            colNames = new string[] { "equipmentid", "hazard_risk_category", "incident_energy", "arc_flash_protection_boundary", "vac",
                                "vac_condition", "limited", "restricted", "prohibited", "comments", "min_arc_rating_ppe", "project", "language_id", "is_ac", "working_distance", "date_of_assessment",  "danger_level" , "show_category"};
            values = new object[]{dr["equipmentid"], dr["hazard_risk_category"], dr["incident_energy"],
                dr["arc_flash_protection_boundary"],
                dr["vac"], dr["vac_condition"], dr["limited"], dr["restricted"], dr["prohibited"],
                dr["comments"], dr["min_arc_rating_ppe"], dr["project"], m_MainControl.GetLanguageID(m_CurrentLanguage),
                dr["is_ac"], dr["working_distance"], dr["date_of_assessment"],dr["danger_level"], dr["show_category"]};
            myQueryBuilder.Clear();
            myQueryBuilder.AddParameterizedInsert("equipment", colNames);
        }

        /// <summary>
        /// Links two existing rows in a transition table. It selects firstTableIdField from the
        /// first table and secondTableIdField from the second, where each table's key field equals
        /// the given key. If a row comes back, it inserts both IDs into transitionTableName; for
        /// example, key "EQ1" in equipment and "Gloves" in ppe yields one insert of their two IDs.
        /// </summary>
        void InsertIntoTransitionTable(string firstTableKey, string firstTableName, string firstTableIdField, string firstTableKeyField, string secondTableKey, string secondTableName, string secondTableIdField, string secondTableKeyField, string transitionTableName, cQueryBuilder myQueryBuilder, iDBManager manager) {
            myQueryBuilder.Clear();
            myQueryBuilder.AddColumn(firstTableName, firstTableIdField);
            myQueryBuilder.AddColumn(secondTableName, secondTableIdField);
            cQueryExpressionNode valueNode = new cQueryExpressionNode();
            valueNode.Symbol.Value = firstTableKey;
            valueNode.Symbol.Type = ExpressionType.etValue;
            cQueryExpression whereClause = new cQueryExpression();
            whereClause.Root = whereClause.BuildOperatorNode(cQueryBuilder.GetOperator("equals"), whereClause.BuildTableNode(firstTableName, firstTableKeyField), valueNode);
            myQueryBuilder.AddWhere("and", whereClause);

            valueNode = new cQueryExpressionNode();
            valueNode.Symbol.Type = ExpressionType.etValue;
            valueNode.Symbol.Value = secondTableKey;
            whereClause.Root = whereClause.BuildOperatorNode(cQueryBuilder.GetOperator("equals"), whereClause.BuildTableNode(secondTableName, secondTableKeyField), valueNode);
            myQueryBuilder.AddWhere("and", whereClause);
            try {
                // Any failure of the lookup or the insert is caught and ignored, and a lookup that
                // finds no row inserts nothing, so the caller gets no sign that the link is
                // missing.
                Hashtable id = manager.SingleRowQueryHT(myQueryBuilder.ToString());
                myQueryBuilder.Clear();
                if (id != null) {
                    myQueryBuilder.AddInsertField(transitionTableName, firstTableIdField, id[firstTableIdField]);
                    myQueryBuilder.AddInsertField(transitionTableName, secondTableIdField, id[secondTableIdField]);
                    manager.NonQuery(myQueryBuilder.ToString());
                }
            } catch { }
        }
    }
}
