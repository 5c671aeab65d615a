/*
 * Loads, license-filters, expands and saves the rows of the tPortalProgram table through the
 * stored procedure sp_tPortalProgram. The constructors call prepareDataset, which builds the
 * procedure's six positional parameters and hooks the RowChanged handler. The fill methods later
 * overwrite single parameters by index and reload. _skipRowChange is shared state: it is set
 * around every fill and save so that the handler only numbers rows that the user adds or edits.
 * copySeedRow records caption translations in _translationCopy, and save applies them inside the
 * same transaction as the table update.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using Belmeza.Database;
using Belmeza.Project;
using Belmeza.Project.Octacad;
using Belmeza.Utility;
using Belmeza.Utility.Basics;

namespace Belmeza.Main.Portal
{
    /// <summary>
    /// Anwendungen die vom Benutzer gestartet werden können
    /// </summary>
    public class cPortalProgramDs : SchemaPortalProgram
    {
        /// <summary>
        /// Values are compared with a row's applicationId in checkLic. Any value without a case
        /// there, such as MultiCSV or RscDownload, needs no license.
        /// </summary>
        public enum applicationT : int
        {
            Project = 1,
            Warehouse = 2,
            WarehouseProject = 3,
            Speedcalc = 4,
            SpeedcalcProject = 5,
            Address = 6,
            Event = 7,
            Activity = 8,
            FairInfo = 9,
            Accounting = 10,
            Building = 11,
            Contract = 12,
            OrderProcessing = 13,
            PurchaseProcessing = 14,
            Service = 15,
            PurchaseInvoice = 16,
            FinanceInterface = 17,
            PM = 18,
            WorkTimeVerify = 19,
            Reminder = 20,
            WorkTimeModel = 21,
            MultiCSV = 22,
            ImportPackage = 23,
            RolloutSeed = 24,
            MaterialReturn = 25,
            OCTAcad = 26,
            ManPower = 27,
            Payment = 28,
            PaymentControl = 29,
            RscDownload = 30,
            ShowProcessManualByCode = 31,
            PackageWizard = 32,
            PurchaseInvoiceWizard = 33,
            ScrapMaterial = 34
        }

        /// <summary>
        /// Stored as a byte in the programType column and sent as the programType parameter. All is
        /// never sent itself: prepareDataset turns it into DBNull, meaning no type filter.
        /// </summary>
        public enum programT
        {
            All = -1,
            Application = 0,
            // Programm ist ein Seed/Vorlage, Spalte seedFile enthält Template
            Template = 1,
            // Programm ist ein interne Aktivität, später aus Anwendung gerufen
            Internal = 2 
        }

        // für Referenzierung der Parameter nach Index!!
        private const int _paramIndexId = 2;

        private readonly cDataSetHelper ds;
        /// <summary>
        /// While true, the RowChanged handler does nothing. This keeps rows loaded by a fill or
        /// written by save from being given a new sequence.
        /// </summary>
        private bool _skipRowChange = false;
        /// <summary>
        /// Also sent as activeOnly, so a read-only instance loads only active rows. Only read-only
        /// instances translate name and tool tip after a fill.
        /// </summary>
        private readonly bool _readOnly;
        /// <summary>
        /// Created by copySeedRow on first use. save consumes it and clears it, but only after a
        /// successful commit.
        /// </summary>
        private ITranslationCopy _translationCopy;
        /// <summary>
        /// Decides in fillByParent whether the pmId filter and default are applied. That happens
        /// only when this is false.
        /// </summary>
        private bool _selectByUser = true;

        public cPortalProgramDs(cWhDb whDb, bool readOnly)
        {
            ds = new cDataSetHelper(whDb, this);
            _readOnly = readOnly;
            // Uses no admin mode and selects by user, so only the current user's application rows
            // are loaded. No column defaults are set.
            this.prepareDataset(cPortalProgramDs.programT.Application, false, false, true);
        }

        public cPortalProgramDs(cWhDb whDb, bool readOnly, cPortalProgramDs.programT programType, bool adminMode,
            bool ignoreCenterPanelOnly, bool selectByUser)
        {
            ds = new cDataSetHelper(whDb, this);
            // Assigned before prepareDataset, which opens the table read-only and sets the
            // activeOnly parameter from it.
            _readOnly = readOnly;
            prepareDataset(programType, adminMode, ignoreCenterPanelOnly, selectByUser);
            if (!readOnly)
            {
                // New rows inherit the program type the table was loaded for. With All this
                // default is -1.
                tPortalProgram.programTypeColumn.DefaultValue = (int)programType;
                // A new row is bound to the user only for a non-admin, per-user instance.
                // Otherwise userName keeps its column default.
                if (!adminMode & selectByUser)
                {
                    tPortalProgram.userNameColumn.DefaultValue = dw.userName();
                }
            }
        }

        /// <summary>
        /// Parameter für Holen der Programme festlegen und Selectcommand für Tabelle einrichten.
        /// </summary>
        /// <param name="programType">
        /// Nur ein bestimmter Typ? Mit All werden alle zurückgegeben, ohne Einschränkung nach Typ.
        /// </param>
        /// <param name="adminMode">
        /// NUR im Administrationsmodus: Alle Programme des Systems werden geholt.
        /// </param>
        private void prepareDataset(cPortalProgramDs.programT programType, bool adminMode, bool ignoreCenterPanelOnly,
            bool selectByUser)
        {
            // Must be stored before the array is built, because the userName parameter reads
            // _selectByUser.
            this._selectByUser = selectByUser;
            // userName is DBNull in admin mode or when not selecting by user, so no user filter
            // applies. activeOnly follows _readOnly.
            var parameters = new[] {
                cDb.newParam("programType", OleDbType.Integer),
                cDb.newParam("userName", OleDbType.VarWChar,50, adminMode || !_selectByUser ? Convert.DBNull : dw.userName()),
                cDb.newParam("id", OleDbType.Integer),
                cDb.newParam("ignoreCenterPanelOnly", ignoreCenterPanelOnly),
                cDb.newParam("pmId", OleDbType.Integer),
                cDb.newParam("activeOnly", _readOnly)
            };
            // Per-user loading filters on the requested type unless it is All. Otherwise only
            // Template is filtered. For example, Internal with selectByUser false sends DBNull and
            // loads every type.
            if (selectByUser)
            {
                if (programType == programT.All)
                {
                    parameters[0].Value = Convert.DBNull;
                }
                else
                {
                    parameters[0].Value = (byte)programType;
                }
            }
            else
            {
                if (programType == programT.Template)
                {
                    parameters[0].Value = (byte)programType;
                }
                else
                {
                    parameters[0].Value = Convert.DBNull;
                }
            }
            // The id column is passed as the key column. The table is opened read-only when
            // _readOnly is set.
            ds.openTableSp(tPortalProgram, "sp_tPortalProgram", parameters, tPortalProgram.idColumn.ColumnName,
                CommandType.StoredProcedure, _readOnly, true);
            // From here on, every row change outside a fill or save goes through the handler,
            // which assigns sequence numbers.
            tPortalProgram.tPortalProgramRowChanged += this.tPortalProgram_tPortalProgramRowChanged;
        }

        /// <summary>
        /// Overwrites all six parameters: the given type, no user, no id, ignoreCenterPanelOnly
        /// true, no pmId, active rows only. These values stay on the command for any later fill.
        /// Returns the number of rows loaded.
        /// </summary>
        public int fillInternalSeed(programT programType)
        {
            OleDbParameterCollection parameters = ds.adp(tPortalProgram).SelectCommand.Parameters;
            parameters[0].Value = (byte)programType;
            parameters[1].Value = Convert.DBNull;
            parameters[_paramIndexId].Value = Convert.DBNull;
            parameters[3].Value = true;
            parameters[4].Value = Convert.DBNull;
            parameters[5].Value = true;
            return this.fill();
        }
        /// <summary>
        /// Reloads for pmId and then switches off active internal rows whose license check fails.
        /// Returns the row count, including rows just deactivated.
        /// </summary>
        public int fillByParent(int pmId, bool includeInactive = false)
        {
            OleDbParameterCollection parameters = ds.adp(tPortalProgram).SelectCommand.Parameters;
            // The pmId filter and its default for new rows are applied only for instances not
            // selected by user.
            if (!_selectByUser)
            {
                parameters[4].Value = pmId;
                tPortalProgram.pmIdColumn.DefaultValue = pmId;
            }
            parameters[_paramIndexId].Value = Convert.DBNull;
            // activeOnly is cleared only for this fill when inactive rows are wanted. It is put
            // back afterwards so later fills keep the instance's own setting.
            var originalActiveVal = parameters[5].Value;
            if (includeInactive)
            {
                parameters[5].Value = false;
            }
            this.fill();
            parameters[5].Value = originalActiveVal;
            // Only active Internal rows with an applicationId are checked. Setting active to false
            // changes only the loaded row and leaves it Modified.
            foreach (tPortalProgramRow ppr in tPortalProgram.Where(ppr => ppr.active)
                .Where(ppr => ppr.programType == (byte)programT.Internal)
                .Where(ppr => !ppr.IsapplicationIdNull()))
            {
                if (!checkLic(ppr))
                {
                    ppr.active = false;
                }
            }
            return this.tPortalProgram.Count;
        }
        #region cPortalProgramDs members
        /// <summary>
        /// Replaces each active template whose seedFile ends in a file pattern with one row per
        /// matching file. The rows are built from the selected project's attributes.
        /// </summary>
        internal void expandTemplateWildcards()
        {
            // Without a project-id provider there is no project to expand against, so the table
            // stays unchanged.
            if (cSwitchPanel.GetSelectedProjectId == null) return;
            cFileRuleHandler fileRuleHandler = null;
            int projectId = cSwitchPanel.GetSelectedProjectId();
            try
            {
                //Templates mit Wildcards holen
                foreach (tPortalProgramRow ppr in tPortalProgram.Where(ppr => ppr.active).Where(ppr => ppr.programType == (byte)programT.Template)
                    .Where(ppr => !ppr.IsseedFileNull()).ToList())
                {
                    // A bad path or pattern is logged for that template only, and the loop goes on
                    // with the next one.
                    try
                    {
                        string uncSeedfile = ppr.seedFile.replaceAttribs(rowToText: true);
                        int lastIndex = uncSeedfile.LastIndexOf('\\');
                        // lastIndex > 0 requires a folder part before the last backslash. A bare
                        // name is left as it is.
                        if (lastIndex > 0)
                        {
                            bool originalRowIsStillValid = false;
                            string folder = uncSeedfile.Substring(0, lastIndex);
                            string wildcard = uncSeedfile.Substring(lastIndex + 1);
                            DirectoryInfo folderInfo = new DirectoryInfo(folder);
                            // The pattern is matched only in that folder. If nothing matches, no
                            // rows are added and the template row is removed below.
                            FileInfo[] fileList = folderInfo.GetFiles(wildcard, SearchOption.TopDirectoryOnly);
                            foreach (FileInfo fi in fileList)
                            {
                                // A file whose name equals the pattern (ignoring case) means the
                                // seedFile names a real file. The template row is kept and the
                                // rest of this folder's files are skipped.
                                if (fi.Name.ToLower() == wildcard.ToLower())
                                {
                                    originalRowIsStillValid = true;
                                    break;
                                }
                                // The handler and the project context push are created on the
                                // first file needing a copy only. The finally block pops and
                                // disposes them only in that case, so the push and the pop stay
                                // paired.
                                if (fileRuleHandler == null)
                                {
                                    fileRuleHandler = new cFileRuleHandler(projectId);
                                    dw.context.pushProjectId(projectId);
                                }
                                // Set to the current file before the copy's name and tool tip are
                                // expanded with replaceAttribs.
                                fileRuleHandler.fiSource = fi;

                                tPortalProgramRow newRow = tPortalProgram.NewtPortalProgramRow();
                                // The new row's own id is kept before ItemArray overwrites every
                                // column with the template's values, and it is restored
                                // afterwards. originalId then points back to the template.
                                int id = newRow.id;
                                newRow.ItemArray = ppr.ItemArray;
                                newRow.id = id;
                                newRow.originalId = ppr.id;
                                cDb.setStringValue(newRow, tPortalProgram.seedFileColumn, fi.FullName, false, false);
                                cDb.setStringValue(newRow, tPortalProgram.nameColumn, ppr.name.replaceAttribs(rowToText: true), false, false);
                                if (!ppr.IstoolTipNull())
                                {
                                    cDb.setStringValue(newRow, tPortalProgram.toolTipColumn, ppr.toolTip.replaceAttribs(rowToText: true), false, false);
                                }
                                tPortalProgram.AddtPortalProgramRow(newRow);
                            }
                            // For example, "C:\Seeds\*.docx" matching a.docx and b.docx leaves two
                            // new rows, and the pattern row itself is removed.
                            if (!originalRowIsStillValid)
                            {
                                tPortalProgram.RemovetPortalProgramRow(ppr);
                            }
                        }
                    }
                    catch (Exception exPath)
                    {
                        cDwMsg.writeLine("Error evaluating seed file pattern", exPath);
                    }
                }
            }
            catch (Exception e)
            {
                cDwMsg.warning("Cannot evaluate seed file pattern", e);
            }
            finally
            {
                if (fileRuleHandler != null)
                {
                    dw.context.popProjectId();
                    fileRuleHandler.Dispose();
                }
            }
        }
        /// <summary>
        /// Maps the row's applicationId to license flags and asks the user rights whether they are
        /// held. Returns true when no flags apply.
        /// </summary>
        internal bool checkLic(tPortalProgramRow portalProgramRow)
        {
            // Zero means no license is required. It stays zero for application ids without a case.
            licenseT license = (licenseT)0L;
            // Chooses between checkSiteLic and checkLic for the selected flags.
            bool useSitelicense = false;
            switch ((applicationT)portalProgramRow.applicationId)
            {
                case applicationT.Project:
                    license = licenseT.PROJECT_ADM | licenseT.PROJECT;
                    break;
                case applicationT.Warehouse:
                    license = licenseT.WAREHOUSE | licenseT.WAREHOUSE_BASE;
                    useSitelicense = true; // Demoversion aktiviert immer Lizenzen, die eine Warenwirtschaftslizenz benötigen in der Aktion / Im Menü
                    break;
                case applicationT.WarehouseProject:
                    license = licenseT.WAREHOUSE_PROJECT | licenseT.WAREHOUSE_PROJECT_BASE;
                    break;
                case applicationT.Speedcalc:
                case applicationT.SpeedcalcProject:
                    license = licenseT.SPEEDCALC;
                    break;
                case applicationT.Address:
                    license = licenseT.ADDRESS;
                    break;
                case applicationT.Event:
                    license = licenseT.EVENT;
                    useSitelicense = true;
                    break;
                case applicationT.Activity:
                    license = licenseT.ACTIVITY;
                    break;
                case applicationT.FairInfo:
                    license = licenseT.EVENT;
                    break;
                case applicationT.Accounting:
                    license = licenseT.CNT_ACCOUNTING | licenseT.ACCOUNTING;
                    break;
                case applicationT.Building:
                    license = licenseT.BUILDING;
                    useSitelicense = true;
                    break;
                case applicationT.Contract:
                    license = licenseT.CONTRACT;
                    useSitelicense = true;
                    break;
                case applicationT.Service:
                    license = licenseT.SERVICE;
                    useSitelicense = true;
                    break;
                case applicationT.OrderProcessing:
                    license = licenseT.ORDER_PROCESSING_CLIENT;
                    // For order processing, the site check is used only when budgetForFree is set.
                    useSitelicense = cOrderDocumentTypeRights.budgetForFree; //Kostenvoranschlag free, der Rest nicht
                    break;
                case applicationT.PurchaseProcessing:
                    license = licenseT.PURCHASE_PROCESSING_CLIENT;
                    useSitelicense = cOrderDocumentTypeRights.internalRequestForFree;//Info-Kaufz-Anfragen free, der Rest nicht
                    break;
                case applicationT.PurchaseInvoice:
                case applicationT.PurchaseInvoiceWizard:
                    license = licenseT.PURCHASE_PROCESSING_CLIENT;
                    break;
                case applicationT.FinanceInterface:
                    license = licenseT.FIM;
                    break;
                case applicationT.PM:
                    license = licenseT.CONTRACT_MANAGEMENT;
                    break;
                case applicationT.WorkTimeVerify:
                    license = licenseT.WORK_TIME_MODEL | licenseT.TIME_SHEET;
                    break;
                case applicationT.Reminder:
                    license = licenseT.REMINDER;
                    break;
                case applicationT.WorkTimeModel:
                    license = licenseT.WORK_TIME_MODEL;
                    break;
                case applicationT.MaterialReturn:
                case applicationT.PackageWizard:
                    license = licenseT.WAREHOUSE_BASE;
                    break;
                case applicationT.OCTAcad:
                    license = licenseT.OCA_OCTACAD;
                    // Sets the row's active flag from useOctacad as a side effect, whatever the
                    // license result is.
                    portalProgramRow.active = cOctacadConnect.useOctacad;
                    break;
                case applicationT.ManPower:
                    license = licenseT.MANPOWER;
                    break;
                case applicationT.Payment:
                case applicationT.PaymentControl:
                    license = licenseT.PAYMENT;
                    break;
                case applicationT.ScrapMaterial:
                    license = licenseT.WAREHOUSE | licenseT.SERVICE | licenseT.WAREHOUSE_BASE;
                    break;
            }
            if (license != 0)
            {
                IUserRights rechte = dw.userRights();
                // The combined flags are passed in one call to whichever check useSitelicense
                // selects.
                if ((useSitelicense && !rechte.checkSiteLic(license)) || (!useSitelicense && !rechte.checkLic(license)))
                {
                    // Address gets a second chance: a failed regular check still passes if the
                    // site license for ADDRESS is present.
                    if (portalProgramRow.applicationId == (int)applicationT.Address)
                    {
                        if (!rechte.checkSiteLic(licenseT.ADDRESS))
                            return false;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Reloads filtered by id. Every other parameter keeps its current value. The handler is
        /// suppressed during the load.
        /// </summary>
        public int fill(int id, bool translate)
        {
            OleDbParameterCollection parameters = ds.adp(0).SelectCommand.Parameters;
            parameters[_paramIndexId].Value = id;
            int countRows = 0;
            try
            {
                _skipRowChange = true;
                countRows = ds.fillTable(tPortalProgram, true);
                // Only the requested row is translated, and only when translation is asked for,
                // the instance is read-only and something was loaded.
                if (translate && _readOnly && countRows>0)
                {
                    tPortalProgramRow dataRow = tPortalProgram.FindByid(id);
                    if (dataRow != null)
                    {
                        ILocalization dwLocal = dw.dwLocalization();
                        dwLocal.translateColumn(new DataRow[] { dataRow },
                            new cTranslationRequest(localizationTextT.Portalprogramcaption, tPortalProgram.nameColumn.ColumnName,
                                tPortalProgram, tPortalProgram.idColumn.ColumnName, tPortalProgram.nameColumn.ColumnName),
                            new cTranslationRequest(localizationTextT.Portalprogramcaption, tPortalProgram.toolTipColumn.ColumnName,
                                tPortalProgram, tPortalProgram.idColumn.ColumnName, tPortalProgram.toolTipColumn.ColumnName));
                    }
                }
            }
            finally
            {
                _skipRowChange = false;
            }
            return countRows; 
        }
        /// <summary>
        /// Reloads with the current parameters. On a read-only instance it translates name and tool
        /// tip of all loaded rows.
        /// </summary>
        private int fill()
        {
            int countRows = 0;
            try
            {
                _skipRowChange = true;
                countRows = ds.fillTable(tPortalProgram, true);
                if (_readOnly && countRows > 0)
                {
                    ILocalization dwLocal = dw.dwLocalization();
                    dwLocal.translateColumn(
                        new cTranslationRequest(localizationTextT.Portalprogramcaption, tPortalProgram.nameColumn.ColumnName,
                                tPortalProgram, tPortalProgram.idColumn.ColumnName, tPortalProgram.nameColumn.ColumnName),
                        new cTranslationRequest(localizationTextT.Portalprogramcaption, tPortalProgram.toolTipColumn.ColumnName,
                                tPortalProgram, tPortalProgram.idColumn.ColumnName, tPortalProgram.toolTipColumn.ColumnName));
                }
            }
            finally
            {
                _skipRowChange = false;
            }
            return countRows;
        }

        /// <summary>
        /// Writes the table and any pending caption translation copies in one transaction. Any
        /// failure rolls both back and shows a warning instead of throwing.
        /// </summary>
        public void save(IWin32Window owner)
        {
            try
            {
                ds.beginTrans();
                // Stops the handler from touching rows while the update writes them back.
                _skipRowChange = true;
                // beforeUpdate and afterUpdate bracket the table update. copy then runs before the
                // commit, so the translations commit or roll back together with the rows.
                _translationCopy?.beforeUpdate(localizationTextT.Portalprogramcaption, this.tPortalProgram);
                ds.update(tPortalProgram);
                _translationCopy?.afterUpdate();
                _translationCopy?.copy();
                // Cleared only on success. After a rollback the recorded copies stay pending for
                // the next save.
                _translationCopy = null;
                ds.commit();
            }
            catch (Exception e)
            {
                ds.rollBack();
                cDwMsg.warning(owner, rscMessages.fProgramSetup_SaveTblChanges1, e);
            }
            finally
            {
                _skipRowChange = false;
            }
        }

        /// <summary>
        /// Appends a copy of the row with id seedId and records that its captions must be copied at
        /// save. Nothing is added if no such row is loaded.
        /// </summary>
        public void copySeedRow(int seedId)
        {
            // A second read-only instance is used. Its other filters keep the values the
            // two-argument constructor sets, so the seed must also match them.
            using (cPortalProgramDs seedDs = new cPortalProgramDs(ds.database, true))//readonly 
            {
                if (seedDs.fill(seedId, false) > 0)
                {
                    var seedValues = seedDs.tPortalProgram[0].ItemArray;
                    // A null item lets the new row take its generated id. DBNull sequence makes
                    // the handler assign the next number when the row is added.
                    seedValues[tPortalProgram.idColumn.Ordinal] = null;
                    seedValues[tPortalProgram.sequenceColumn.Ordinal] = Convert.DBNull;
                    // Owner and parent come from this instance's column defaults, as set by the
                    // constructor and fillByParent. The copy is always active.
                    seedValues[tPortalProgram.userNameColumn.Ordinal] = tPortalProgram.userNameColumn.DefaultValue;
                    seedValues[tPortalProgram.pmIdColumn.Ordinal] = tPortalProgram.pmIdColumn.DefaultValue;
                    seedValues[tPortalProgram.activeColumn.Ordinal] = true;
                    //Icon wird derzeit nicht über Filldefault beigelesen, Belmeza-5371
                    if (seedDs.tPortalProgram[0][tPortalProgram.iconColumn.Ordinal] != Convert.DBNull)
                        seedValues[tPortalProgram.iconColumn.Ordinal] = seedDs.tPortalProgram[0][tPortalProgram.iconColumn.Ordinal];
                    tPortalProgramRow nextPortalProgramRow = tPortalProgram.NewtPortalProgramRow();
                    nextPortalProgramRow.ItemArray = seedValues;
                    tPortalProgram.AddtPortalProgramRow(nextPortalProgramRow);
                    if (this._translationCopy == null)
                    {
                        this._translationCopy = dw.dwLocalization().getTranslationCopy(dw.whDb);
                    }
                    // Links the seed's captions to the new row's id. save applies the link.
                    this._translationCopy.add(localizationTextT.Portalprogramcaption, seedId, nextPortalProgramRow.id);
                }
            }
        }

        /// <summary>
        /// Numbers new or edited rows that have no sequence.
        /// </summary>
        private void tPortalProgram_tPortalProgramRowChanged(object sender, tPortalProgramRowChangeEvent e)
        {
            if (_skipRowChange) return;
            // Changes made while system columns are maintained are ignored.
            if (e.Row.inMaintainSystemColumns()) return;
            if ((e.Row.RowState & (DataRowState.Added | DataRowState.Modified)) != 0)
            {
                if (e.Row.IssequenceNull())
                {
                    try
                    {
                        _skipRowChange = true;
                        // Next number after the current column maximum, but never below 0. For
                        // example, a maximum of 7 gives 8. The flag is set because this assignment
                        // raises RowChanged again.
                        e.Row.sequence = Math.Max(cDb.dMax(tPortalProgram.sequenceColumn) + 1, 0);
                    }
                    finally
                    {
                        _skipRowChange = false;
                    }
                }
            }
        }

        /// <summary>
        /// Writes one row's active flag straight to the database, outside the adapter, the
        /// transaction and the loaded rows. Errors are only logged.
        /// </summary>
        internal void saveSingleActive(int id, bool active)
        {
            try
            {
                // OleDb binds ? placeholders by position, so this order must match the SET and
                // WHERE order in the statement.
                OleDbParameter[] plist = {
                cDb.newParam("active", active),
                cDb.newParam("id", id)
                };
                string stat = "UPDATE tPortalProgram SET active = ? WHERE id = ? ";
                ds.database.execute(stat, plist, CommandType.Text, null);
            }
            catch (Exception e)
            {
                cDwMsg.writeLine("activation change not saved", e);
            }
        }
        #endregion cPortalProgramDs members
    }
}
