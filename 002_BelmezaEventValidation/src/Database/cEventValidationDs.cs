/*
 * Loads activity events for a list of companies and a time window, labels each event with the
 * project, contract or service it belongs to, and builds a supplier valuation per company from
 * real-valued event attributes. fill runs a stored procedure into tActivityEvent, then resolves
 * parent names through three lookup helpers that fetch missing project, contract or service rows
 * on demand and keep them in this dataset's tables. createSupplierValuation first checks that the
 * company attribute types VALNUM, VALON and VALBY exist, then loads event and event-group
 * attribute values and averages them per company. For each company it writes the average, the
 * server time and the user name into tAddrAttribute. All database access goes through the one
 * helper created in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using Belmeza.Database;
using Belmeza.Utility;
using Belmeza.Utility.Attributes;
using Belmeza.Utility.Basics;
using Belmeza.Event.Validation.Ressources;

namespace Belmeza.Event.Validation.Database
{
    /// <summary>
    /// This Class represents the dataset of event validation.
    /// </summary>
    class cEventValidationDs : SchemaEventValidation
    {
        #region Fields

        /// <summary>
        /// Helper bound to this dataset and the warehouse database; it owns the table adapters and
        /// runs every query and command of this class.
        /// </summary>
        private readonly cDataSetHelper ds = null;

        #endregion Fields

        #region Constructor

        /// <summary>
        /// Initializes an instance of class
        /// </summary>
        internal cEventValidationDs()
        {
            // Created once per instance, so the adapter opened by fill is kept and reused for the
            // life of the dataset.
            this.ds = new Belmeza.Utility.Basics.cDataSetHelper(dw.whDb, this);
        }

        #endregion Constructor

        #region Methods

        /// <summary>
        /// Fills the table tActivityEvent
        /// </summary>
        /// <param name="strCompanyIdList">Id list of companies</param>
        /// <param name="dtStart">Start of time interval</param>
        /// <param name="dtEnd">End of time interval</param>
        internal void fill(string strCompanyIdList, DateTime dtStart, DateTime dtEnd)
        {
            // An empty list returns before any query, so tActivityEvent keeps whatever an earlier
            // call loaded; the list must not be null, as reading Length would throw.
            if (strCompanyIdList.Length.Equals(0)) return;

            // The adapter is built only on the first call; later calls reuse it and only set new
            // parameter values before filling.
            if (ds.adp(tActivityEvent) == null)
            {
                // The order of this array is the order the procedure parameters are read back by
                // index below, so adding or moving one means changing the index assignments too.
                var param = new OleDbParameter[]
                {
                    new OleDbParameter("companyIdList", OleDbType.VarChar, int.MaxValue),
                    new OleDbParameter("userRole", OleDbType.VarChar, int.MaxValue),
                    new OleDbParameter("dateStart", OleDbType.DBTimeStamp),
                    new OleDbParameter("dateEnd", OleDbType.DBTimeStamp)
                };

                this.ds.openTableSp(this.tActivityEvent, "sp_T_tActivityEventByCompanyId", param,
                    null, CommandType.StoredProcedure, true, true);
            }


            // Parameters are set by position, matching the array above: 0 company list, 1 user
            // role, 2 start, 3 end.
            OleDbParameterCollection oleDbCmdParameter = ds.adp(this.tActivityEvent).SelectCommand.Parameters;

            oleDbCmdParameter[0].Value = strCompanyIdList;
            oleDbCmdParameter[1].Value = rscEventValidationMessages.defaultUserRoleEvent;
            // DateTime.MinValue and DateTime.MaxValue mean no bound on that side and are sent as
            // database NULL instead of the extreme dates.
            oleDbCmdParameter[2].Value = (dtStart == DateTime.MinValue) ? DBNull.Value : (object)dtStart;
            oleDbCmdParameter[3].Value = (dtEnd == DateTime.MaxValue)   ? DBNull.Value : (object)dtEnd;

            this.ds.fillTable(this.tActivityEvent, true);



            // Runs after the fill so every loaded row gets a readable name for its parent object.
            foreach (SchemaEventValidation.tActivityEventRow arow in this.tActivityEvent)
            {
                // Rows with no parent type, or type -1, keep parentObjectTypeName as loaded.
                if (arow.IsparentObjectTypeNull() || arow.parentObjectType == -1) continue;

                // Only project, contract and service are resolved; any other parent type leaves
                // the name unchanged. A null parent id is passed as -1, which normally finds no
                // row and yields an empty name.
                switch ((objectT)arow.parentObjectType)
                {
                    case objectT.project:
                        arow.parentObjectTypeName = getProjectInfoById(arow.IsparentObjectIdNull() ? -1 : arow.parentObjectId);
                        break;

                    case objectT.contract:
                        arow.parentObjectTypeName = getContractInfoById(arow.IsparentObjectIdNull() ? -1 : arow.parentObjectId);
                        break;

                    case objectT.service:
                        arow.parentObjectTypeName = getServiceInfoById(arow.IsparentObjectIdNull() ? -1 : arow.parentObjectId);
                        break;
                }
            }
        }

        /// <summary>
        /// Returns "code name" for a service, using the cached tService row if present and
        /// otherwise loading that one row first. A null code gives a leading space, e.g. code null
        /// and name "Cleaning" returns " Cleaning".
        /// </summary>
        private string getServiceInfoById(int serviceId)
        {
            SchemaEventValidation.tServiceRow service = this.tService.FindByid(serviceId);
            if (service == null)
            {
                // Fetches only the requested id into tService, so a later call for the same id is
                // answered from the table while the row stays there.
                string sqlCmdGetData = string.Format("SELECT id, code, name FROM tService WHERE id = {0} ", serviceId);
                this.ds.fillTableOnly(sqlCmdGetData, this.tService, false);
            }
            else return (service.IscodeNull() ? "" : service.code) + " " + service.name;

            // Looks again after the load; an id with no row in the database yields an empty
            // string.
            service = this.tService.FindByid(serviceId);
            if (service == null) return "";
            else return (service.IscodeNull() ? "" : service.code) + " " + service.name;
        }

        /// <summary>
        /// Same cache-then-load pattern as getServiceInfoById, but here the code is used as is and
        /// a null name becomes empty, e.g. code "C-7" with null name returns "C-7 ".
        /// </summary>
        private string getContractInfoById(int contractId)
        {
            SchemaEventValidation.tContractRow contract = this.tContract.FindByid(contractId);
            if (contract == null)
            {
                string sqlCmdGetData = string.Format("SELECT id, code, name FROM tContract WHERE id = {0} ", contractId);
                this.ds.fillTableOnly(sqlCmdGetData, this.tContract, false);
            }
            else return contract.code + " " + (contract.IsnameNull() ? "" : contract.name);

            contract = this.tContract.FindByid(contractId);
            if (contract == null) return "";
            else return contract.code + " " + (contract.IsnameNull() ? "" : contract.name);
        }

        /// <summary>
        /// Same cache-then-load pattern for projects; both code and name may be null, so the worst
        /// case is a single space.
        /// </summary>
        private string getProjectInfoById(int projectId)
        {
            SchemaEventValidation.tProjectRow project = this.tProject.FindByid(projectId);
            if (project == null)
            {
                string sqlCmdGetData = string.Format("SELECT id, code, name FROM tProject WHERE id = {0} ", projectId);
                this.ds.fillTableOnly(sqlCmdGetData, this.tProject, false);
            }
            else return (project.IscodeNull() ? "" : project.code) + " " + (project.IsnameNull() ? "" : project.name);

            project = this.tProject.FindByid(projectId);
            if (project == null) return "";
            else return (project.IscodeNull() ? "" : project.code) + " " + (project.IsnameNull() ? "" : project.name);
        }
        
        /// <summary>
        /// Computes one valuation number per company from the given event ids and event-group ids
        /// (both comma-style lists passed to the database list functions) and stores it on the
        /// company. Each list may be empty but not null.
        /// </summary>
        internal void createSupplierValuation(string activityEventIdLst, string activityEventGroupIdLst, IWin32Window owner)
        {
            int attrIdValuationNumber;
            int attrIdValuatedOn;
            int attrIdValuatedBy;
            // Stops before touching any table if one of the three target attribute types is
            // missing; the helper has already shown the warning.
            if (!checkRequiredAttributes(owner, out attrIdValuationNumber, out attrIdValuatedOn, out attrIdValuatedBy)) return;

            // An empty id list skips the query for its table, which stays empty.
            tActivityEventAttribute.Clear();
            tActivityGroupEventAttribute.Clear();
            // Event attributes are read only when event ids were given; the query keeps real-typed
            // attributes with a code and takes the type's default vReal when the event has none.
            if (activityEventIdLst.Length > 0)
            {
                OleDbParameter[] param = new OleDbParameter[]
                {
                    cDb.newParam("activityEventIdLst", activityEventIdLst)
                };
                // The company comes from the activity the event belongs to, joined on the
                // activity's masterId.
                string sqlCmd = string.Format("SELECT " +
                    "tActivityEventAttribute.id, " +
                    "tActivityEventAttributeType.code AS attrCode, " +
                    "ISNULL(tActivityEventAttribute.vReal, tActivityEventAttributeType.vReal) as vReal, " +
                    "tActivity.companyId AS companyId " +
                    "FROM tActivityEventAttribute " +
                    "INNER JOIN tActivityEventAttributeType ON tActivityEventAttribute.attrId = tActivityEventAttributeType.id " +
                    "INNER JOIN tActivityEvent ON tActivityEventAttribute.parentId = tActivityEvent.id " +
                    "INNER JOIN dbo.tblFromListDistinct(?) tActivityEventId ON tActivityEvent.id = tActivityEventId.id " +
                    "INNER JOIN tActivity ON tActivityEvent.parentId = tActivity.masterId " +
                    "WHERE (tActivityEventAttributeType.dataType = {0}) " +
                    "AND (tActivityEventAttributeType.code is not null) " +
                    "AND ((tActivityEventAttribute.vReal is not null) or (tActivityEventAttributeType.vReal is not null)) "
                    , (int)objType.AttrReal);

                ds.fillTableOnly(tActivityEventAttribute, sqlCmd, param, true, CommandType.Text);
            }

            if (activityEventGroupIdLst.Length > 0)
            {
                OleDbParameter[] param = new OleDbParameter[]
                {
                    cDb.newParam("activityEventGroupIdList", activityEventGroupIdLst)
                };
                // Same selection for event-group attributes, with the company taken from the
                // activity group joined on its id.
                string sqlCmd = string.Format("SELECT " +
                        "tActivityGroupEventAttribute.id, " +
                        "tActivityEventAttributeType.code AS attrCode, " +
                        "ISNULL(tActivityGroupEventAttribute.vReal, tActivityEventAttributeType.vReal) as vReal, " +
                        "tActivityGroup.companyId AS companyId " +
                        "FROM tActivityGroupEventAttribute " +
                        "INNER JOIN tActivityEventAttributeType ON tActivityGroupEventAttribute.attrId = tActivityEventAttributeType.id " +
                        "INNER JOIN tActivityGroupEvent ON tActivityGroupEventAttribute.parentId = tActivityGroupEvent.id " +
                        "INNER JOIN dbo.tblFromListDistinct(?) tActivityGroupEventId ON tActivityGroupEvent.id = tActivityGroupEventId.id " +
                        "INNER JOIN tActivityGroup ON tActivityGroupEvent.parentId = tActivityGroup.id " +
                        "WHERE (tActivityEventAttributeType.dataType = {0}) " +
                        "AND (tActivityEventAttributeType.code is not null) " +
                        "AND ((tActivityGroupEventAttribute.vReal is not null) or (tActivityEventAttributeType.vReal is not null)) "
                        , (int)objType.AttrReal);

                ds.fillTableOnly(tActivityGroupEventAttribute, sqlCmd, param, true, CommandType.Text);
            }

            // store calculated factors to avoid replacing <$DWA_> multiple times for
            // the same attribute
            Dictionary<string, double> factorsHt = new Dictionary<string, double>();

            // calculate Factor in advance - this reduces the calls of <$DWA_> replace Attrib
            foreach (SchemaEventValidation.tActivityEventAttributeRow row in tActivityEventAttribute)
            {
                double factor;
                // The factor is looked up once per attribute code and reused for every later row
                // with that code.
                if (!factorsHt.TryGetValue(row.attrCode, out factor))
                {
                    // The attribute placeholder is built from the code and expanded by
                    // replaceAttribs; an unchanged string means no attribute value was found.
                    string pattern = "<$DWA_" + row.attrCode + ">";
                    string replaced = pattern.replaceAttribs();

                    // pattern could not be replaced if no attribute is found, moreover even with the same
                    // attribute existing more than once (once on project-, activity-, eventlevel) the wrong value
                    // because the highest precedence of a value (Event) gets considered.
                    if (pattern != replaced && double.TryParse(replaced, out factor))
                    {
                        factorsHt[row.attrCode] = factor;
                    }
                    else
                    {
                        // On failure the code is not cached and this row's factor stays unset, so
                        // the next row with the same code tries the expansion again.
                        continue; // go to next row
                    }
                }
                row.factor = factor;
            }
            // Same factor step for event-group rows, sharing the cache so a code resolved for
            // events is not expanded again.
            foreach (SchemaEventValidation.tActivityGroupEventAttributeRow row in tActivityGroupEventAttribute)
            {
                double factor;
                if (!factorsHt.TryGetValue(row.attrCode, out factor))
                {
                    string pattern = "<$DWA_" + row.attrCode + ">";
                    string replaced = pattern.replaceAttribs();

                    // pattern could not be replaced if no attribute is found, moreover even with the same
                    // attribute existing more than once (once on project-, activity-, eventlevel) the wrong value
                    // because the highest precedence of a value (Event) gets considered.
                    if (pattern != replaced && double.TryParse(replaced, out factor))
                    {
                        factorsHt[row.attrCode] = factor;
                    }
                    else
                    {
                        continue; // go to next row
                    }
                }
                row.factor = factor;
            }

            // Running totals for the company being processed; countActivityGroupEventAttributes
            // receives them by reference and resets them after each company.
            double sum = 0;
            int currentCompanyId = -1;
            int cntCompany = 0;
            int cnt = 0;
            int currentIndex = 0;


            // With event rows present, companies are handled in the order of their event rows;
            // otherwise only event-group companies remain.
            if (tActivityEventAttribute.Count > 0)
            {
                // companies with event validation data
                List<int> companyIdEventValidationLst = new List<int>();
                // Sorting by companyId puts all rows of one company together, so a change of
                // companyId marks the end of the previous company.
                foreach (tActivityEventAttributeRow row in tActivityEventAttribute.Select(null, this.tActivityEventAttribute.companyIdColumn.ColumnName))
                {
                    // company switch, if currentCompanyId == -1 then no switch
                    if (currentCompanyId != -1 && row.companyId != currentCompanyId)
                    {
                        // currentCompanyId has some event validation data
                        companyIdEventValidationLst.Add(currentCompanyId);
                        countActivityGroupEventAttributes(attrIdValuationNumber, attrIdValuatedOn, attrIdValuatedBy, ref sum, currentCompanyId, ref cntCompany, ref cnt);
                    }

                    // The current row is added only after the previous company was flushed, so it
                    // counts toward its own company. Example: company 5 with event values 2 and 4
                    // and one group value 3 gives sum 9 and cnt 3, stored as 3.
                    sum += row.value;
                    cnt++;
                    currentCompanyId = row.companyId;
                    currentIndex++;
                    // currentIndex counts the rows seen; on the last row there is no following
                    // company change, so the last company is flushed here.
                    if (currentIndex == tActivityEventAttribute.Count)
                    {
                        // last row of rows collection
                        companyIdEventValidationLst.Add(currentCompanyId);
                        countActivityGroupEventAttributes(attrIdValuationNumber, attrIdValuatedOn, attrIdValuatedBy, ref sum, currentCompanyId, ref cntCompany, ref cnt);
                    }
                }

                // determine event groups without event validation data
                currentCompanyId = -1;
                // Companies that appear only in event-group attributes still get a valuation,
                // built from their group values alone.
                foreach (int companyIdFromEventGroup in cIdList.unique(cIdList.array(this.tActivityGroupEventAttribute.companyIdColumn)))
                {
                    // company was already counted together with its event validation data
                    if (companyIdEventValidationLst.Contains(companyIdFromEventGroup)) continue;
                    // avoid using the same companyId more than once
                    if (currentCompanyId == companyIdFromEventGroup) continue;
                    countActivityGroupEventAttributes(attrIdValuationNumber, attrIdValuatedOn, attrIdValuatedBy, ref sum, companyIdFromEventGroup, ref cntCompany, ref cnt);
                    currentCompanyId = companyIdFromEventGroup;
                }
            }
            else
            {
                // No event rows: every company found in the event-group attributes is valued from
                // its group values only.
                currentCompanyId = -1;
                foreach (int companyIdFromEventGroup in cIdList.unique(cIdList.array(this.tActivityGroupEventAttribute.companyIdColumn)))
                {
                    // avoid using the same companyId more than once
                    if (currentCompanyId == companyIdFromEventGroup) continue;

                    countActivityGroupEventAttributes(attrIdValuationNumber, attrIdValuatedOn, attrIdValuatedBy, ref sum, companyIdFromEventGroup, ref cntCompany, ref cnt);
                    currentCompanyId = companyIdFromEventGroup;
                }
            }
            // Reports how many companies got a valuation, which can be zero when both lists yield
            // no rows.
            cDwMsg.info(owner, rscEventValidationMessages.cEventValidationDs_createSupplierValuation_success, cntCompany);
        }

        /// <summary>
        /// Adds the company's event-group values to the running sum and count, writes the rounded
        /// average plus timestamp and user, then counts the company and resets sum and cnt for the
        /// caller's next company.
        /// </summary>
        private void countActivityGroupEventAttributes(int attrIdValuationNumber, int attrIdValuatedOn, int attrIdValuatedBy, 
            ref double sum, int companyId, ref int cntCompany, ref int cnt)
        {
            // The filter selects only this company's group rows; the event rows were already
            // summed by the caller.
            foreach (SchemaEventValidation.tActivityGroupEventAttributeRow row in tActivityGroupEventAttribute.Select(this.tActivityGroupEventAttribute.companyIdColumn.ColumnName + " = " + companyId.ToString()))
            {
                sum += row.value;
                cnt++;
            }
            // Average rounded to 3 decimals, midpoint away from zero; the comma is replaced so
            // cultures with a decimal comma still produce a SQL number, e.g. 10 / 3 gives "3.333"
            // instead of "3,333".
            updateCompanyAttribute("vReal", Math.Round(sum / cnt, 3, MidpointRounding.AwayFromZero).ToString().Replace(',', '.'), companyId, attrIdValuationNumber);
            // The value is ignored for vDateTime; updateCompanyAttribute writes the server's
            // GETDATE() instead.
            updateCompanyAttribute("vDateTime", "", companyId, attrIdValuatedOn);
            updateCompanyAttribute("vString", dw.userName(), companyId, attrIdValuatedBy);

            cntCompany++;
            sum = 0;
            cnt = 0;
        }

        /// <summary>
        /// Writes one company attribute, updating the existing tAddrAttribute row for this
        /// attribute and company or inserting one. columnName is put into the SQL text as is and
        /// selects how the value is rendered.
        /// </summary>
        private void updateCompanyAttribute(string columnName, string value, int companyId, int attrId)
        {
            string strCmd = string.Format("SELECT id FROM tAddrAttribute WHERE attrId = {0} AND companyId = {1}", attrId, companyId);
            // -1 is the fallback when no row exists, which selects the insert branch.
            int addrAttributeId = (int)ds.database.dLookupSQL(strCmd, -1);
            if (addrAttributeId == -1)
            {
                // vDateTime becomes GETDATE(), vString is quoted with single quotes doubled and
                // null written as an empty string, and any other column gets the value verbatim,
                // so it must already be a valid SQL number.
                strCmd = string.Format("INSERT INTO tAddrAttribute ({0}, companyId, attrId) VALUES ({1}, {2}, {3}) ",
                    columnName, (columnName == "vDateTime") ? " GETDATE() " : (columnName == "vString") ? "'" + (value ?? "").Replace("'", "''") + "'" : value, companyId, attrId);
                this.ds.database.execute(strCmd);
            }
            else
            {
                // Same value rendering as the insert, applied to the found row id.
                strCmd = string.Format("UPDATE tAddrAttribute SET {0} = {1} WHERE id = {2} ",
                    columnName,
                    (columnName == "vDateTime") ? " GETDATE() " : (columnName == "vString") ? "'" + (value ?? "").Replace("'", "''") + "'" : value,
                    addrAttributeId);
                this.ds.database.execute(strCmd);
            }
        }

        /// <summary>
        /// Looks up the ids of the VALNUM (real), VALON (date-time) and VALBY (string) company
        /// attribute types and returns false at the first one missing, after a warning naming its
        /// code.
        /// </summary>
        private bool checkRequiredAttributes(IWin32Window owner, out int attrIdValuationNumber, out int attrIdValuatedOn, out int attrIdValuatedBy)
        {
            // Preset so every out parameter is assigned even on an early return; ids after the
            // missing one stay -1.
            attrIdValuatedOn = -1;
            attrIdValuatedBy = -1;

            string strCmd = "SELECT id FROM tAddrAttributeType WHERE code = 'VALNUM' AND dataType = " + (int)objType.AttrReal;
            // A type counts as found only when both code and data type match, so a VALNUM of
            // another data type is treated as missing.
            attrIdValuationNumber = (int)ds.database.dLookupSQL(strCmd, -1);
            if (attrIdValuationNumber == -1)
            {
                cDwMsg.warning(owner, rscEventValidationMessages.companyAttributeNotFound, "VALNUM");
                return false;
            }

            strCmd = "SELECT id FROM tAddrAttributeType WHERE code = 'VALON' AND dataType = " + (int)objType.AttrDateTime;
            attrIdValuatedOn = (int)ds.database.dLookupSQL(strCmd, -1);
            if (attrIdValuatedOn == -1)
            {
                cDwMsg.warning(owner, rscEventValidationMessages.companyAttributeNotFound, "VALON");
                return false;
            }

            strCmd = "SELECT id FROM tAddrAttributeType WHERE code = 'VALBY' AND dataType = " + (int)objType.AttrString;
            attrIdValuatedBy = (int)ds.database.dLookupSQL(strCmd, -1);
            if (attrIdValuatedBy == -1)
            {
                cDwMsg.warning(owner, rscEventValidationMessages.companyAttributeNotFound, "VALBY");
                return false;
            }
            return true;
        }

        #endregion Methods
    }
}
