/*
 * Loads portal data into typed datasets through a data-set helper bound to the warehouse database,
 * with one class per data area. The contact class fills contacts for a portal project or for the
 * current user through stored procedures. It then translates the contact type names and appends
 * each row's suffix, either as stored or as a name looked up by code in one of three tables. The
 * other classes read and save the portal settings table, read and save the current user's project
 * visibility rows, fill project info by an active filter, group projects by a chosen property and
 * cache project type icons. Each class opens its adapter once, in the constructor or on the first
 * fill, and later calls only rebind parameter values before filling again.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using Belmeza.Utility;
using Belmeza.Utility.Basics;
using Belmeza.Db;
using Belmeza.Database;
using System.IO;
using System.Linq;

namespace Belmeza.Main.Portal
{
    /// <summary>
    /// Contacts of portal user and portal project
    /// </summary>
    public class cPortalContactDs : SchemaPortalContact
    {
        /// <summary>
        /// Chooses the link the contacts come from; None makes the constructor open no adapter and
        /// skip the contact type lookups.
        /// </summary>
        public enum portalContactT
        {
            None,
            Project,
            User
        }

        public enum contactDisplayT
        {
            None,
            Long,
            Short,
            ShortAndGrouped
        }

        private readonly cDataSetHelper ds;
        private readonly portalContactT _portalContactType;
        /// <summary>
        /// Ids of the three contact types whose suffix is resolved through a lookup table, in the
        /// order of the codes LBDIN, LBVE and ECLASS, each looked up with -1 passed as the default.
        /// </summary>
        private readonly int[] _contactTypeId = new int[3];

        public cPortalContactDs(portalContactT portalContactType)
        {
            _portalContactType = portalContactType;
            ds = new cDataSetHelper(dw.whDb, this);

            // For Project the parameter value stays unset here, and fillContact binds it before
            // each fill. For User the current user id is bound once, so the set stays tied to the
            // user known at construction.
            switch (_portalContactType)
            {
                case portalContactT.Project:
                    OleDbParameter[] prms0 = [new OleDbParameter("portalProjectId", OleDbType.Integer)];
                    // Preparing the select once lets later fills only swap the parameter value.
                    ds.openTableSp(tContact, "sp_addrPersonByPortalProject", prms0).adp.SelectCommand.Prepare();
                    break;
                case portalContactT.User:
                    OleDbParameter[] prms1 =
                    [
                        new OleDbParameter("userId", OleDbType.Integer)
                        {
                            Value = dw.userId()
                        }
                    ];
                    ds.openTableSp(tContact, "sp_addrPersonByPortalUser", prms1).adp.SelectCommand.Prepare();
                    break;
                default:
                    // Returning here leaves all three contact type ids at 0.
                    return;
            }

            // setContactTypeName compares each row's contact type id against these three values to
            // choose the lookup table.
            _contactTypeId[0] = (int)dw.whDb.dLookupSQL(tAddrContactType.idColumn.ColumnName, tAddrContactType.TableName, "code = 'LBDIN'", -1);
            _contactTypeId[1] = (int)dw.whDb.dLookupSQL(tAddrContactType.idColumn.ColumnName, tAddrContactType.TableName, "code = 'LBVE'", -1);
            _contactTypeId[2] = (int)dw.whDb.dLookupSQL(tAddrContactType.idColumn.ColumnName, tAddrContactType.TableName, "code = 'ECLASS'", -1);
        }

        /// <summary>
        /// Returns the link table behind the current contact source, or null for None.
        /// </summary>
        public string sourceTableName
        {
            get
            {
                return _portalContactType switch
                {
                    portalContactT.Project => tPortalProjectContact.TableName,
                    portalContactT.User => tPortalUserContact.TableName,
                    _ => null
                };
            }
        }

        /// <summary>
        /// For Project, finds the portal project row for projectId that is either common (null user
        /// name) or owned by the current user, and passes that row's id to the stored procedure.
        /// For User, projectId and isCommon are not read, and the procedure runs with the user id
        /// bound at construction.
        /// </summary>
        public void fillContact(int projectId, bool isCommon)
        {
            try
            {
                if (_portalContactType == portalContactT.Project)
                {
                    System.Text.StringBuilder criteria = new System.Text.StringBuilder(50);
                    // With projectId 7 and isCommon true the criteria read "(<projectId column> =
                    // 7) AND (<userName column> is null)".
                    criteria.Append($"({tPortalProject.projectIdColumn.ColumnName} = {projectId})");
                    criteria.AppendFormat(" AND ({0} ", tPortalProject.userNameColumn.ColumnName);
                    if (isCommon)
                    {
                        criteria.Append("is null)");
                    }
                    else
                    {
                        criteria.AppendFormat("= '{0}')", dw.sqlString(dw.userName(), true));
                    }
                    int hpId = (int)ds.database.dLookupSQL(tPortalProject.idColumn.ColumnName, tPortalProject.TableName, criteria.ToString(), -1);
                    // With no matching portal project row the contact table is emptied, so it
                    // never keeps rows from a previous fill.
                    if (hpId == -1)
                    {
                        tContact.Clear();
                        return;
                    }
                    else
                    {
                        // Parameter 0 is the portalProjectId parameter declared in the
                        // constructor.
                        ds.adp(tContact).SelectCommand.Parameters[0].Value = hpId;
                    }
                }

                _ = ds.fillTable(tContact);
                // Translation writes the group and contact type text from the contact type id
                // first; setContactTypeName then appends to that text, so running it earlier would
                // let the translation overwrite the suffixes.
                dw.dwLocalization().translateColumn([
                    new cTranslationRequest(localizationTextT.AddressContactType, "groupName", tContact.contactTypeIdColumn, tContact.contactGroupColumn),
                    new cTranslationRequest(localizationTextT.AddressContactType, "name", tContact.contactTypeIdColumn, tContact.contactTypeColumn)]);
                setContactTypeName();
            }
            catch (Exception ex)
            {
                // The error is shown and swallowed, so the caller gets no exception.
                cDwMsg.error(rscPortalPIMessages.cPortalContactDs_FillContact1, ex);
            }
        }

        /// <summary>
        /// Changes only rows that carry a suffix. With the suffix option at 0, "Supplier" with
        /// suffix "A1" becomes "Supplier!A1". Otherwise only rows of the three lookup types change,
        /// getting a looked-up name after the "!", and suffixed rows of other types stay as they
        /// are.
        /// </summary>
        private void setContactTypeName()
        {
            DataRow[] rows = tContact.Select("not (" + tContact.contactTypeSuffixColumn.ColumnName + " is null)");
            if (rows.Length == 0)
            {
                return;
            }
            if (dw.dwSetting.Int(settingT.ContactTypeSuffixOption) == 0)
            {
                foreach (tContactRow r in rows)
                {
                    r.contactType = r.contactType + "!" + r.contactTypeSuffix;
                }
            }
            else
            {
                // Each helper is created only when a row of its type appears, so each lookup table
                // is queried at most once per call.
                cCtNameInfo ctNameLbDin = null;
                cCtNameInfo ctNameLbVe = null;
                cCtNameInfo ctNameEClass = null;
                foreach (tContactRow r in rows)
                {
                    int id = r.contactTypeId;
                    if (id == _contactTypeId[0])
                    { //"LBDIN"
                        if (ctNameLbDin == null)
                        {
                            ctNameLbDin = new cCtNameInfo(ds, tLbDin, "LBDIN");
                        }
                        ctNameLbDin.addContactRow(r);
                    }
                    else if (id == _contactTypeId[1])
                    { //"LBVE"
                        if (ctNameLbVe == null)
                        {
                            // The code expression joins LB and VE with a slash when VE is set, so
                            // LB 'A' and VE 'B' compare as 'A/B'. It serves as both the select
                            // column and the IN filter.
                            ctNameLbVe = new cCtNameInfo(ds, tLbVe, "LB + CASE WHEN VE IS NULL THEN '' ELSE '/' + VE END");
                        }
                        ctNameLbVe.addContactRow(r);
                    }
                    else if (id == _contactTypeId[2])
                    { //"ECLASS"
                        if (ctNameEClass == null)
                        {
                            ctNameEClass = new cCtNameInfo(ds, tEClass, "codedName");
                        }
                        ctNameEClass.addContactRow(r);
                    }
                }
                // Helpers never created had no matching rows and need no query.
                if (ctNameLbDin != null)
                {
                    ctNameLbDin.mergeContactTypeName();
                }
                if (ctNameLbVe != null)
                {
                    ctNameLbVe.mergeContactTypeName();
                }
                if (ctNameEClass != null)
                {
                    ctNameEClass.mergeContactTypeName();
                }
            }
        }

        /// <summary>
        /// Collects contact rows by suffix for one lookup table and builds a quoted IN list of the
        /// distinct suffixes. One query then resolves those codes to names, which are appended to
        /// every row that shares each code.
        /// </summary>
        private class cCtNameInfo
        {
            private readonly Dictionary<string, List<tContactRow>> _htSuffix;
            private readonly System.Text.StringBuilder _nameList;
            private readonly DataTable _tProductGroup;
            private readonly cDataSetHelper ds;
            /// <summary>
            /// A column name or SQL expression that yields the code compared against the suffixes.
            /// </summary>
            private readonly string _codeFieldName;

            public cCtNameInfo(cDataSetHelper ds, DataTable tProductGroup, string codeFieldName)
            {
                this.ds = ds;
                _tProductGroup = tProductGroup;
                // The database compares the codes without case and trailing blanks, and so does the lookup.
                _htSuffix = new Dictionary<string, List<tContactRow>>(StringComparer.OrdinalIgnoreCase);
                _nameList = new System.Text.StringBuilder(100);
                _codeFieldName = codeFieldName;
            }

            public void addContactRow(tContactRow contactRow)
            {
                // Trimming makes "A1  " and "A1" one key and one IN list entry.
                string contactTypeSuffix = contactRow.contactTypeSuffix.TrimEnd();
                if (_htSuffix.ContainsKey(contactTypeSuffix))
                {
                    _htSuffix[contactTypeSuffix].Add(contactRow);
                }
                else
                {
                    List<tContactRow> rows = [contactRow];
                    _htSuffix.Add(contactTypeSuffix, rows);
                    // Only the first row with a suffix adds it to the list, with quotes doubled
                    // for the SQL literal; suffixes A1 and O'B give "'A1','O''B',".
                    _nameList.AppendFormat("'{0}',", contactTypeSuffix.Replace("'", "''"));
                }
            }

            public void mergeContactTypeName()
            {
                if (_nameList.Length > 0)
                {
                    // Drops the trailing comma left by addContactRow.
                    _nameList.Length--;
                    // With codeFieldName "codedName" and suffixes A1 and B2 this gives "SELECT
                    // codedName AS code, name FROM <table> WHERE codedName IN ('A1','B2')".
                    string sql = string.Format("SELECT {0} AS code, {1} FROM {2} WHERE {0} IN ({3})",
                        _codeFieldName, "name", _tProductGroup.TableName, _nameList);
                    _ = ds.fillTableOnly(sql, _tProductGroup, true);
                    // The loop reads by position, so it relies on the filled table having code and
                    // name as its first two columns, as in the select list.
                    int codeIndex = 0;
                    int nameIndex = 1;
                    foreach (DataRow r in _tProductGroup.Rows)
                    {
                        if (r.IsNull(codeIndex))
                        {
                            continue;
                        }
                        // The query keeps only codes that match the IN list, so each code read back,
                        // without its trailing blanks, is a key already in _htSuffix.
                        string suffix = r[codeIndex].ToString().TrimEnd();
                        List<tContactRow> contactRows = _htSuffix[suffix]; //Probably all contactRows share the same suffix
                        if (!r.IsNull(nameIndex))
                        {
                            // A null name leaves the code itself as the text appended. A row
                            // "Type" whose code A1 maps to "Steel" becomes "Type!Steel".
                            suffix = r[nameIndex].ToString();
                        }
                        foreach (tContactRow cr in contactRows)
                        {
                            cr.contactType = string.Format("{0}!{1}", cr.contactType, suffix);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Empties the three phone tables; nothing in this class refills them.
        /// </summary>
        public void clearPhone()
        {
            tPhone.Clear();
            tPhone1.Clear();
            tPhone2.Clear();
        }
    }

    /// <summary>
    /// Portal settings
    /// </summary>
    public class cPortalDs : SchemaPortal
    {
        private readonly cDataSetHelper _dataSetHelper;
        /// <summary>
        /// Exposes the same helper held in _dataSetHelper.
        /// </summary>
        public readonly cDataSetHelper ds;

        public cPortalDs(cWhDb whDb)
        {
            _dataSetHelper = new cDataSetHelper(whDb, this);
            ds = _dataSetHelper;
        }

        public void fill(bool readOnly)
        {
            try
            {
                // The adapter is opened only on the first fill, so readOnly takes effect only on
                // that call and later fills reuse the adapter.
                if (ds.adp(tPortal) == null)
                {
                    string sqlSource = "SELECT * FROM " + tPortal.TableName + " ";
                    _ = ds.openTableSp(tPortal, sqlSource, null, null, CommandType.Text, readOnly);
                }
                _ = ds.fillTable(tPortal);
            }
            catch (Exception ex)
            {
                cDwMsg.error(rscPortalPIMessages.cPortalDs_Fill1, ex);
            }
        }

        /// <summary>
        /// Writes the pending changes of tPortal back through the adapter opened in fill.
        /// </summary>
        public void save()
        {
            _ = ds.update(tPortal);
        }
    }

    /// <summary>
    /// Which project is visible for portal user
    /// </summary>
    internal class cPortalProjectVisibleDs : SchemaPortalProjectVisible
    {
        internal readonly cDataSetHelper ds;

        internal cPortalProjectVisibleDs()
        {
            ds = new cDataSetHelper(dw.whDb, this);
        }

        /// <returns>Count of active records</returns>
        internal int fill(int[] projectIds)
        {
            try
            {
                if (ds.adp(tPortalProject) == null)
                {
                    // The positional ? markers bind in order: user name, project id list, output
                    // count. The code relies on index 1 being the list and index 2 the count.
                    OleDbParameter[] prms =
                        [
                        cDb.newParam("userName", OleDbType.VarWChar, 50, dw.userName()),
                        new OleDbParameter("projectIdList", OleDbType.VarChar, int.MaxValue),
                        cDb.newOutParam("cntActive", OleDbType.Integer)];
                    // The first statement writes the active count into the output parameter; the
                    // second returns the user's rows whose project id is in the list.
                    string sql = string.Format("DECLARE @userName nvarchar(50) = ?; "
                            + "DECLARE @projectIdList varchar(max) = ?; "
                            + "SELECT ? = count({1}) FROM {0} WHERE ({2} = @userName) AND ({3} = 1); "
                            + "SELECT * FROM {0} WHERE ({2} = @userName) AND ({4} IN (SELECT id FROM tblFromListDistinct(@projectIdList))) ",
                            tPortalProject.TableName, tPortalProject.idColumn.ColumnName, tPortalProject.userNameColumn.ColumnName, tPortalProject.activeColumn.ColumnName, tPortalProject.projectIdColumn.ColumnName);
                    _ = ds.openTableSp(tPortalProject, sql, prms, tPortalProject.idColumn.ColumnName, CommandType.Text, false);
                }
                OleDbParameterCollection prms1 = ds.adp(tPortalProject).SelectCommand.Parameters;
                // Only the id list is rebound on each call; the user name stays as bound when the
                // adapter was first opened.
                prms1[1].Value = cIdList.list(projectIds);
                _ = ds.fillTable(tPortalProject);
                // New rows added to the table then get the current user name by default.
                tPortalProject.userNameColumn.DefaultValue = dw.userName();
                return (int)prms1[2].Value;
            }
            catch (Exception ex)
            {
                cDwMsg.error(rscPortalPIMessages.cPortalProjectVisibleDs_fill1, ex);
            }
            return 0;
        }

        internal int maxSequence()
        {
            // Highest sequence among the current user's rows in the database, with 0 passed as the
            // lookup default.
            return (int)ds.database.dMaxSQL(tPortalProject.sequenceColumn.ColumnName, tPortalProject.TableName, tPortalProject.userNameColumn.ColumnName + " = '" + dw.sqlString(dw.userName(), true) + "'", 0, false);
        }

        internal void save()
        {
            ds.update(tPortalProject);
        }
    }

    internal class cPortalProjectInfoDs : SchemaPortalProjectInfo
    {
        private readonly cDataSetHelper ds;
        private SortedList<int, Bitmap> _projectTypeIcon;

        internal cPortalProjectInfoDs()
        {
            ds = new cDataSetHelper(dw.whDb, this);
            // includeCommon is bound once from the user's edit right 5001; active starts false and
            // fill rebinds it on each call.
            OleDbParameter[] prms =
                [
                    cDb.newParam("userName", OleDbType.VarWChar, 50, dw.userName()),
                    cDb.newParam("includeCommon", OleDbType.Boolean, dw.userRights().hasUserRight(5001, rightsT.edit)),
                    cDb.newParam("active", OleDbType.Boolean, false)];
            _ = ds.openTableSp(tProjectInfo, "sp_portalProjectInfo", prms, null, CommandType.StoredProcedure, true, false);
        }

        /// <summary>
        /// True and False pass as booleans, and any other Tristate value passes as DBNull. Names
        /// are translated only when rows came back, and the row count is returned.
        /// </summary>
        internal int fill(Tristate active)
        {
            ds.adp(tProjectInfo).SelectCommand.Parameters[2].Value = active switch
            {
                Tristate.True => true,
                Tristate.False => false,
                _ => DBNull.Value
            };
            int recordCount = ds.fillTable(this.tProjectInfo);
            if (recordCount > 0)
            {
                dw.dwLocalization().translateColumn([
                    new cTranslationRequest(localizationTextT.ProjectInfoTurnOverStatus, "name", tProjectInfo.statusIdColumn, tProjectInfo.statusNameColumn),
                    new cTranslationRequest(localizationTextT.ProjectType, "name", tProjectInfo.projectTypeIdColumn, tProjectInfo.projectTypeNameColumn)
                ]);
            }
            return recordCount;
        }

        internal class cPropertyInfo
        {
            internal int propertyId;
            internal List<int> projectIds;

            internal cPropertyInfo(int propertyId, List<int> projectIds)
            {
                this.propertyId = propertyId;
                this.projectIds = projectIds;
            }
        }

        /// <summary>
        /// Skips common rows and rows with a null property id, groups the rest by property id and
        /// takes each name from the group's first row, sorted by name. Rows 3 and 5 with property
        /// 10 "B" and row 4 with property 2 "A" give ("A", 2, [4]) then ("B", 10, [3, 5]).
        /// </summary>
        internal List<(string propertyName, cPropertyInfo info)> getIds(DataColumn colPropertyId, DataColumn colPropertyName)
        {
            List<(string propertyName, cPropertyInfo info)> lPropertyInfo = [];
            foreach (IGrouping<int, SchemaPortalProjectInfo.tProjectInfoRow> g in tProjectInfo.Where(hpr => !hpr.isCommon)
                .Where(hpr => hpr[colPropertyId] != DBNull.Value)
                .GroupBy(hpr => (int)hpr[colPropertyId]))
            {
                lPropertyInfo.Add((g.First()[colPropertyName].ToString(),
                    new cPropertyInfo((int)g.First()[colPropertyId], g.Select(hpr => hpr.id).ToList())));
            }
            return lPropertyInfo.OrderBy(n => n.propertyName).ToList();
        }

        /// <summary>
        /// On a cache miss, reloads every project type and rebuilds the whole cache. A type with no
        /// icon or an unreadable one is cached as null, so later requests for it hit the cache and
        /// return null without another query. An id missing from the table causes a reload on each
        /// request and returns null.
        /// </summary>
        internal Image getTypeIcon(int projectTypeId)
        {
            if (_projectTypeIcon == null)
            {
                _projectTypeIcon = [];
            }
            Bitmap projectIcon;
            if (!_projectTypeIcon.TryGetValue(projectTypeId, out projectIcon))
            {
                string sql = string.Format("SELECT {0}, {1} FROM {2} ",
                    tProjectType.idColumn.ColumnName, tProjectType.iconColumn.ColumnName, tProjectType.TableName);

                _ = ds.fillTableOnly(sql, tProjectType, true);

                _projectTypeIcon.Clear();
                foreach (tProjectTypeRow r in tProjectType)
                {
                    Bitmap typeIcon = null;
                    if (!r.IsiconNull())
                    {
                        try
                        {
                            // The bitmap reads from its stream while it lives, so the stream stays open.
                            typeIcon = new Bitmap(new MemoryStream(r.icon));
                        }
                        catch { }
                    }
                    // Null entries are stored as well, so the TryGetValue above finds such types
                    // without reloading.
                    _projectTypeIcon.Add(r.id, typeIcon);
                }
                // The table is emptied after reading; the icons live only in the cache.
                tProjectType.Clear();
                _projectTypeIcon.TryGetValue(projectTypeId, out projectIcon);
            }
            return projectIcon;
        }
    }
}
