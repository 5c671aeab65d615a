/*
 * Loads portal project rows into the typed dataset it derives from, using one stored procedure per
 * display type. Data adapters are kept in a cDataSetHelper, so each is built once and then
 * refilled on later calls. fill removes the tProject adapter whenever the display type changes, so
 * the fill method opens a new one with current settings. In Custom mode a second table,
 * tProjectCustomDetail, is filled from SQL text stored in tPortalPostItQuery, limited to the ids
 * left in tProject after secret projects are deleted. fillQueries loads the list of selectable
 * queries.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using Belmeza.Utility.Basics;

using Belmeza.Utility;

namespace Belmeza.Main.Portal
{
    internal class cPortalProjectDs : SchemaPortalProject
    {
        internal cPortalProjectDs(Belmeza.Database.cWhDb whDb)
        {
            this.ds = new Belmeza.Utility.Basics.cDataSetHelper(whDb, this);
        }

        /// <summary>
        /// Resetting the type to None makes the next fill see a change and drop the tProject
        /// adapter. The custom detail adapter is dropped only if the configured query id then
        /// differs from -1, so with that setting at -1 it is kept.
        /// </summary>
        internal void forceReloadQueries()
        {
            // beim nächsten Mal Projekte aus der Datenbank holen
            this._projectDisplayType = projectDisplayT.None;
            this._customQueryId = -1;
        }
        internal void fill(projectDisplayT projectDisplayType)
        {
            // The custom query id is read from settings only in Custom mode, with "-1" as the
            // default. A value that is not a number makes Convert.ToInt32 throw here, outside the
            // try blocks of the fill methods.
            int customQueryId = projectDisplayType == projectDisplayT.Custom ? Convert.ToInt32(dw.dwSetting.getValue2(settingT.portal_customProjectQuery, (-1).ToString())) : -1;

            // Example: going from Event to EventNoLogo removes the adapter, and fillProjectEvent
            // then opens sp_portalPostItProjectEvent again with its parameters read afresh.
            if (this._projectDisplayType != projectDisplayType)
            {
                this.ds.removeAdp(this.tProject);
                this._projectDisplayType = projectDisplayType;
            }

            if (this._projectDisplayType == projectDisplayT.Custom)
            {
                // The same id as last time keeps the detail adapter and its columns. A new id
                // drops both, so the new query's result shape can be loaded.
                if (customQueryId != this._customQueryId)
                {
                    // Query hat sich geändert -->> alle Spalten entfernen
                    this.ds.removeAdp(this.tProjectCustomDetail);

                    // Columns from the previous query's result are removed, while column 0 is projectId
                    // and stays. Rows are cleared first, and the loop runs backwards so indexes
                    // stay valid. This is skipped while there are no columns besides projectId.
                    if (this.tProjectCustomDetail.Columns.Count > 1)
                    {
                        this.tProjectCustomDetail.Clear();
                        for (int i = this.tProjectCustomDetail.Columns.Count - 1; i >= 1; i--)
                            this.tProjectCustomDetail.Columns.RemoveAt(i);
                    }
                    this._customQueryId = customQueryId;
                }
            }

            // None has no case here, so tProject is left as it is, though the secret-object
            // removal below still runs.
            switch (projectDisplayType)
            {
                case projectDisplayT.Custom:
                    this.fillProjectCustom();
                    break;
                case projectDisplayT.Event:
                case projectDisplayT.EventNoLogo:
                    this.fillProjectEvent();
                    break;
                case projectDisplayT.BuildingByProject:
                    this.fillProjectBuildingByProject();
                    break;
                case projectDisplayT.BuildingNoLogo:
                    this.fillProjectBuilding();
                    break;
                case projectDisplayT.BuildingSelvelin:
                    this.fillProjectBuildingSelvelin();
                    break;
            }

            // Jetzt noch alle geheimen Projekte entfernen
            dw.userRights().deleteSecretObjects(this.tProject.idColumn, objectT.project, rightsT.rRead);

            // The detail fill comes after secret projects are removed, so its id list holds only
            // the projects still in tProject.
            if (this._projectDisplayType == projectDisplayT.Custom)
                this.fillProjectCustomDetail();
        }

        /// <summary>
        /// Builds the Custom adapter only once, with the current user name; later calls refill with
        /// that same value until the adapter is removed. Errors are reported through cDwMsg and not
        /// rethrown.
        /// </summary>
        private void fillProjectCustom()
        {
            try
            {
                if (this.ds.adp(this.tProject) == null)
                {
                    System.Data.OleDb.OleDbParameter[] pars = new System.Data.OleDb.OleDbParameter[]{
                        new System.Data.OleDb.OleDbParameter("userName", OleDbType.VarWChar, 50)
                    };
                    pars[0].Value = dw.userName();

                    this.ds.openTableSp(this.tProject, "sp_portalPostItProjectCustom", pars);
                }
                this.ds.fillTable(this.tProject);
            }
            catch (System.Exception x)
            {
                cDwMsg.error(rscPortalPIMessages.cPortalProjectDs_FillProjectCustom, x);
            }
        }
        private void fillProjectCustomDetail()
        {
            // Spalten -->> this.tProject
            // DS die Daten nachladen
            // erste Spalte ist id
            try
            {
                if (this.ds.adp(this.tProjectCustomDetail) == null)
                {
                    // A missing row yields DBNull, whose ToString is empty, and the next line
                    // turns that into an exception caught below.
                    String sqlBasic = dw.whDb.dLookupSQL("sqlSource", "tPortalPostItQuery", String.Format("(id = {0}) and (class = 0)", this._customQueryId), System.Convert.DBNull).ToString();
                    if (sqlBasic == String.Empty) throw cDwMsg.dwException(rscPortalPIMessages.cPortalProjectDs_fillProjectCustomDetail1);
                    // The appended WHERE requires the stored SQL to reference tProject and to end
                    // where a WHERE clause may follow. The single ? is an OleDb positional
                    // placeholder, bound to the id list parameter.
                    sqlBasic += " WHERE (tProject.id IN (SELECT id FROM tblFromListDistinct(?)))";

                    System.Data.OleDb.OleDbParameter[] pars = new System.Data.OleDb.OleDbParameter[]{
                        new System.Data.OleDb.OleDbParameter("projectIdList", OleDbType.VarChar, Int32.MaxValue)
                    };
                    this.ds.openTableSp(this.tProjectCustomDetail, sqlBasic, pars, null, CommandType.Text);
                }

                // The id list is set on the cached command on every call because tProject may hold
                // different projects each time.
                String projectList = cIdList.list(this.tProject.idColumn, true);
                // With no projects, no query is sent and the detail table is only emptied.
                if (projectList.Length == 0)
                    // kein Projekt vorhanden
                    this.tProjectCustomDetail.Clear();
                else
                {
                    this.ds.adp(this.tProjectCustomDetail).SelectCommand.Parameters[0].Value = projectList;
                    this.ds.fillTable(this.tProjectCustomDetail);
                }
            }
            catch (System.Exception x)
            {
                // The query name is looked up only to enrich the error message. If that lookup
                // fails too, o stays null and the message is shown without it.
                Object o = null;
                try
                {
                    o = dw.whDb.dLookupSQL("name", "tPortalPostItQuery", "id = " + this._customQueryId.ToString(), System.Convert.DBNull);
                }
                catch { }
                cDwMsg.error(rscPortalPIMessages.cPortalProjectDs_FillProjectCustomDetail2, x, o);
            }
        }
        /// <summary>
        /// The seven parameters are filled only when the adapter is built. Attribute codes and
        /// appointment type codes from settings are converted to ids, with -1 for an empty setting.
        /// Changed settings take effect only after the adapter is removed by a type change or
        /// forceReloadQueries. EventNoLogo uses this same procedure.
        /// </summary>
        private void fillProjectEvent()
        {
            try
            {
                if (this.ds.adp(this.tProject) == null)
                {
                    System.Data.OleDb.OleDbParameter[] pars = new System.Data.OleDb.OleDbParameter[]{
                        new System.Data.OleDb.OleDbParameter("userName", OleDbType.VarWChar, 50),
                        new System.Data.OleDb.OleDbParameter("floorSizeAttrId", OleDbType.Integer),
                        new System.Data.OleDb.OleDbParameter("hallAttrId", OleDbType.Integer),
                        new System.Data.OleDb.OleDbParameter("boothAttrId", OleDbType.Integer),
                        new System.Data.OleDb.OleDbParameter("@startAppTypeId", OleDbType.Integer),
                        new System.Data.OleDb.OleDbParameter("@endAppTypeId", OleDbType.Integer),
                        new System.Data.OleDb.OleDbParameter("@startConstructionAppTypeId", OleDbType.Integer)
                    };
                    pars[0].Value = dw.userName();
                    pars[1].Value = this.attrIdFromSetting(settingT.portal_floorSizeAttrCode);
                    pars[2].Value = this.attrIdFromSetting(settingT.portal_hallAttrCode);
                    pars[3].Value = this.attrIdFromSetting(settingT.portal_boothAttrCode);
                    pars[4].Value = this.appTypeIdFromSetting(settingT.portal_showPostItAppTypeStart);
                    pars[5].Value = this.appTypeIdFromSetting(settingT.portal_showPostItAppTypeEnd);
                    pars[6].Value = this.appTypeIdFromSetting(settingT.portal_showPostItAppTypeStartConstr);


                    this.ds.openTableSp(this.tProject, "sp_portalPostItProjectEvent", pars);
                }
                this.ds.fillTable(this.tProject);
            }
            catch (System.Exception x)
            {
                cDwMsg.error(rscPortalPIMessages.cPortalProjectDs_FillProjectEvent1, x);
            }
        }
        /// <summary>
        /// Used for BuildingNoLogo: the start and end appointment types are resolved to ids before
        /// they are passed.
        /// </summary>
        private void fillProjectBuilding()
        {
            try
            {
                if (this.ds.adp(this.tProject) == null)
                {
                    System.Data.OleDb.OleDbParameter[] pars = new System.Data.OleDb.OleDbParameter[]{
                        new System.Data.OleDb.OleDbParameter("userName", OleDbType.VarWChar, 50),
                        new System.Data.OleDb.OleDbParameter("@startAppTypeId", OleDbType.Integer),
                        new System.Data.OleDb.OleDbParameter("@endAppTypeId", OleDbType.Integer)
                    };
                    pars[0].Value = dw.userName();
                    pars[1].Value = this.appTypeIdFromSetting(settingT.portal_showPostItAppTypeStartBuilding);
                    pars[2].Value = this.appTypeIdFromSetting(settingT.portal_showPostItAppTypeEndBuilding);

                    this.ds.openTableSp(this.tProject, "sp_portalPostItProjectBuilding2", pars);

                }
                this.ds.fillTable(this.tProject);
            }
            catch (System.Exception x)
            {
                cDwMsg.error(rscPortalPIMessages.cPortalProjectDs_FillProjectBuilding1, x);
            }
        }
        /// <summary>
        /// Unlike fillProjectBuilding, the contact and appointment type codes from settings are
        /// passed as strings rather than looked up as ids. The error message is shared with
        /// fillProjectBuilding.
        /// </summary>
        private void fillProjectBuildingSelvelin()
        {
            try
            {
                if (this.ds.adp(this.tProject) == null)
                {
                    System.Data.OleDb.OleDbParameter[] pars = new System.Data.OleDb.OleDbParameter[]{
                        new System.Data.OleDb.OleDbParameter("userName", OleDbType.VarWChar, 50),
                        new System.Data.OleDb.OleDbParameter("@contactTypeCode1", OleDbType.VarWChar, 10),
                        new System.Data.OleDb.OleDbParameter("@contactTypeCode2", OleDbType.VarWChar, 10),
                        new System.Data.OleDb.OleDbParameter("@startAppTypeCode", OleDbType.VarWChar, 10),
                        new System.Data.OleDb.OleDbParameter("@endAppTypeCode", OleDbType.VarWChar, 10)
                    };
                    pars[0].Value = dw.userName();
                    pars[1].Value = dw.dwSetting.s(settingT.portal_contactTypeCodeBuildingSelvelin1);
                    pars[2].Value = dw.dwSetting.s(settingT.portal_contactTypeCodeBuildingSelvelin2);
                    pars[3].Value = dw.dwSetting.s(settingT.portal_showPostItAppTypeStartBuilding);
                    pars[4].Value = dw.dwSetting.s(settingT.portal_showPostItAppTypeEndBuilding);

                    this.ds.openTableSp(this.tProject, "sp_portalPostItProjectBuilding3", pars);
                }
                this.ds.fillTable(this.tProject);
            }
            catch (System.Exception x)
            {
                cDwMsg.error(rscPortalPIMessages.cPortalProjectDs_FillProjectBuilding1, x);
            }
        }
        /// <summary>
        /// Used for BuildingByProject, with the user name as its only parameter.
        /// </summary>
        private void fillProjectBuildingByProject()
        {
            try
            {
                if (this.ds.adp(this.tProject) == null)
                {
                    System.Data.OleDb.OleDbParameter[] pars = new System.Data.OleDb.OleDbParameter[]{
                        new System.Data.OleDb.OleDbParameter("userName", OleDbType.VarWChar, 50)
                    };
                    pars[0].Value = dw.userName();

                    this.ds.openTableSp(this.tProject, "sp_portalPostItProjectBuilding", pars);
                }
                this.ds.fillTable(this.tProject);
            }
            catch (System.Exception x)
            {
                cDwMsg.error(rscPortalPIMessages.cPortalProjectDs_FillProjectBuildingProject1, x);
            }
        }

        /// <summary>
        /// Returns -1 for an empty setting without querying. Otherwise it looks up the code in
        /// tAppointmentType, with -1 as the default when no row matches. Single quotes are doubled
        /// for the SQL literal, so the code A'B becomes 'A''B'. The cast unboxes, so the id column
        /// must come back as Int32.
        /// </summary>
        private int appTypeIdFromSetting(settingT setting)
        {
            int appTypeId = -1;
            String appTypeCode = dw.dwSetting.s(setting);
            if (appTypeCode != String.Empty)
            {
                Object appId = dw.whDb.dLookupSQL("id", "tAppointmentType", "code = '" + appTypeCode.Replace("'", "''") + "'", (-1));
                appTypeId = (Int32)appId;
            }
            return appTypeId;
        }
        /// <summary>
        /// Same pattern as appTypeIdFromSetting, applied to tProjectAttributeType, but queried
        /// through the helper's database object instead of dw.whDb.
        /// </summary>
        private int attrIdFromSetting(settingT setting)
        {
            int attrId = -1;
            String attrCode = dw.dwSetting.s(setting);
            if (attrCode != "")
            {
                Object o = this.ds.database.dLookupSQL("id", "tProjectAttributeType", "code = '" + attrCode.Replace("'", "''") + "'", (-1));
                attrId = (Int32)o;
            }
            return attrId;
        }
        /// <summary>
        /// Same pattern again, applied to tContactType.
        /// </summary>
        private int contactTypeIdFromSetting(settingT setting)
        {
            int id = -1;
            String code = dw.dwSetting.s(setting);
            if (code != "")
            {
                Object o = dw.whDb.dLookupSQL("id", "tContactType", "code = '" + code.Replace("'", "''") + "'", (-1));
                id = (Int32)o;
            }
            return id;
        }

        /// <summary>
        /// None is the starting and reset value, and fill has no loading branch for it.
        /// </summary>
        internal enum projectDisplayT { None, Event, BuildingByProject, EventNoLogo, BuildingNoLogo, BuildingSelvelin, Custom };

        /// <summary>
        /// Holds the cached adapters; each fill method builds its adapter only when adp returns
        /// null for its table.
        /// </summary>
        private readonly Belmeza.Utility.Basics.cDataSetHelper ds;
        /// <summary>
        /// The last loaded display type, compared in fill to decide whether the tProject adapter
        /// can be reused.
        /// </summary>
        private projectDisplayT _projectDisplayType = projectDisplayT.None;
        /// <summary>
        /// The query id whose result columns tProjectCustomDetail was last set up for; it starts at
        /// -1 and is reset to -1.
        /// </summary>
        private Int32 _customQueryId = -1;


        /// <summary>
        /// Lists active class-0 queries that have SQL text, ordered by sequence. Class 0 is the
        /// same filter fillProjectCustomDetail uses to fetch the SQL. The name column is translated
        /// after each fill.
        /// </summary>
        internal void fillQueries()
        {
            if (this.ds.adp(this.tPortalPostItQuery) == null)
            {
                String sql = "SELECT id, name FROM tPortalPostItQuery WHERE (active = 1) and (class = 0) and (sqlSource is not null) ORDER BY sequence";
                this.ds.openTableSp(this.tPortalPostItQuery, sql, null, null, CommandType.Text);
            }

            this.ds.fillTable(this.tPortalPostItQuery);
            dw.dwLocalization().translateColumn(localizationTextT.portalDynFilterForms, this.tPortalPostItQuery.nameColumn);
        }
    }
}
