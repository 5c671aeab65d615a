using System;
using System.Data;

namespace Belmeza.Event.Validation.Database
{
    /// <summary>
    /// Typed DataSet of the event validation: the events of companies, their parents (project, contract, service) and the rated event attributes.
    /// </summary>
    public partial class SchemaEventValidation : DataSet
    {
        #region Tables

        public tActivityEventDataTable tActivityEvent { get; private set; }
        public tServiceDataTable tService { get; private set; }
        public tContractDataTable tContract { get; private set; }
        public tProjectDataTable tProject { get; private set; }
        public tActivityEventAttributeDataTable tActivityEventAttribute { get; private set; }
        public tActivityGroupEventAttributeDataTable tActivityGroupEventAttribute { get; private set; }

        #endregion Tables

        #region Constructor

        public SchemaEventValidation()
        {
            DataSetName = "SchemaEventValidation";
            Tables.Add(tActivityEvent = new tActivityEventDataTable());
            Tables.Add(tService = new tServiceDataTable());
            Tables.Add(tContract = new tContractDataTable());
            Tables.Add(tProject = new tProjectDataTable());
            Tables.Add(tActivityEventAttribute = new tActivityEventAttributeDataTable());
            Tables.Add(tActivityGroupEventAttribute = new tActivityGroupEventAttributeDataTable());
        }

        #endregion Constructor

        #region Table classes

        public partial class tActivityEventDataTable : DataTable, System.Collections.IEnumerable
        {
            public DataColumn idColumn { get; }
            public DataColumn eventLevelColumn { get; }
            public DataColumn eventTypeColumn { get; }
            public DataColumn parentIdColumn { get; }
            public DataColumn parentObjectTypeColumn { get; }
            public DataColumn parentObjectIdColumn { get; }
            public DataColumn parentObjectTypeNameColumn { get; }
            public DataColumn companyNameColumn { get; }
            public DataColumn eventDateColumn { get; }
            public DataColumn eventTypeNameColumn { get; }
            public DataColumn nameColumn { get; }
            public DataColumn parentNameColumn { get; }
            public DataColumn activityTypeColumn { get; }
            public DataColumn lapsedColumn { get; }
            public DataColumn userRoleColumn { get; }
            public DataColumn agentNameColumn { get; }

            public tActivityEventDataTable() : base("tActivityEvent")
            {
                idColumn = Columns.Add("id", typeof(int));
                eventLevelColumn = Columns.Add("eventLevel", typeof(int));
                eventTypeColumn = Columns.Add("eventType", typeof(int));
                parentIdColumn = Columns.Add("parentId", typeof(int));
                parentObjectTypeColumn = Columns.Add("parentObjectType", typeof(int));
                parentObjectIdColumn = Columns.Add("parentObjectId", typeof(int));
                parentObjectTypeNameColumn = Columns.Add("parentObjectTypeName", typeof(string));
                companyNameColumn = Columns.Add("companyName", typeof(string));
                eventDateColumn = Columns.Add("eventDate", typeof(DateTime));
                eventTypeNameColumn = Columns.Add("eventTypeName", typeof(string));
                nameColumn = Columns.Add("name", typeof(string));
                parentNameColumn = Columns.Add("parentName", typeof(string));
                activityTypeColumn = Columns.Add("activityType", typeof(string));
                lapsedColumn = Columns.Add("lapsed", typeof(bool));
                userRoleColumn = Columns.Add("userRole", typeof(string));
                agentNameColumn = Columns.Add("agentName", typeof(string));
            }

            public int Count => Rows.Count;

            public tActivityEventRow this[int index] => (tActivityEventRow)Rows[index];

            public tActivityEventRow NewtActivityEventRow() => (tActivityEventRow)NewRow();

            public void AddtActivityEventRow(tActivityEventRow row) => Rows.Add(row);

            public void RemovetActivityEventRow(tActivityEventRow row) => Rows.Remove(row);

            public System.Collections.IEnumerator GetEnumerator() => Rows.GetEnumerator();

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new tActivityEventRow(builder);

            protected override Type GetRowType() => typeof(tActivityEventRow);
        }

        public partial class tActivityEventRow : DataRow
        {
            private readonly tActivityEventDataTable _table;

            internal tActivityEventRow(DataRowBuilder rb) : base(rb)
            {
                _table = (tActivityEventDataTable)Table;
            }

            public int id
            {
                get { return (int)this[_table.idColumn]; }
                set { this[_table.idColumn] = value; }
            }

            public int eventLevel
            {
                get { return (int)this[_table.eventLevelColumn]; }
                set { this[_table.eventLevelColumn] = value; }
            }

            public int eventType
            {
                get { return (int)this[_table.eventTypeColumn]; }
                set { this[_table.eventTypeColumn] = value; }
            }

            public int parentId
            {
                get { return (int)this[_table.parentIdColumn]; }
                set { this[_table.parentIdColumn] = value; }
            }

            public int parentObjectType
            {
                get { try { return (int)this[_table.parentObjectTypeColumn]; } catch (InvalidCastException e) { throw new StrongTypingException("tActivityEvent.parentObjectType is DBNull", e); } }
                set { this[_table.parentObjectTypeColumn] = value; }
            }

            public int parentObjectId
            {
                get { try { return (int)this[_table.parentObjectIdColumn]; } catch (InvalidCastException e) { throw new StrongTypingException("tActivityEvent.parentObjectId is DBNull", e); } }
                set { this[_table.parentObjectIdColumn] = value; }
            }

            public string parentObjectTypeName
            {
                get { try { return (string)this[_table.parentObjectTypeNameColumn]; } catch (InvalidCastException e) { throw new StrongTypingException("tActivityEvent.parentObjectTypeName is DBNull", e); } }
                set { this[_table.parentObjectTypeNameColumn] = value; }
            }

            public string companyName
            {
                get { try { return (string)this[_table.companyNameColumn]; } catch (InvalidCastException e) { throw new StrongTypingException("tActivityEvent.companyName is DBNull", e); } }
                set { this[_table.companyNameColumn] = value; }
            }

            public DateTime eventDate
            {
                get { try { return (DateTime)this[_table.eventDateColumn]; } catch (InvalidCastException e) { throw new StrongTypingException("tActivityEvent.eventDate is DBNull", e); } }
                set { this[_table.eventDateColumn] = value; }
            }

            public string eventTypeName
            {
                get { try { return (string)this[_table.eventTypeNameColumn]; } catch (InvalidCastException e) { throw new StrongTypingException("tActivityEvent.eventTypeName is DBNull", e); } }
                set { this[_table.eventTypeNameColumn] = value; }
            }

            public string name
            {
                get { try { return (string)this[_table.nameColumn]; } catch (InvalidCastException e) { throw new StrongTypingException("tActivityEvent.name is DBNull", e); } }
                set { this[_table.nameColumn] = value; }
            }

            public string parentName
            {
                get { try { return (string)this[_table.parentNameColumn]; } catch (InvalidCastException e) { throw new StrongTypingException("tActivityEvent.parentName is DBNull", e); } }
                set { this[_table.parentNameColumn] = value; }
            }

            public string activityType
            {
                get { try { return (string)this[_table.activityTypeColumn]; } catch (InvalidCastException e) { throw new StrongTypingException("tActivityEvent.activityType is DBNull", e); } }
                set { this[_table.activityTypeColumn] = value; }
            }

            public bool lapsed
            {
                get { try { return (bool)this[_table.lapsedColumn]; } catch (InvalidCastException e) { throw new StrongTypingException("tActivityEvent.lapsed is DBNull", e); } }
                set { this[_table.lapsedColumn] = value; }
            }

            public string userRole
            {
                get { try { return (string)this[_table.userRoleColumn]; } catch (InvalidCastException e) { throw new StrongTypingException("tActivityEvent.userRole is DBNull", e); } }
                set { this[_table.userRoleColumn] = value; }
            }

            public string agentName
            {
                get { try { return (string)this[_table.agentNameColumn]; } catch (InvalidCastException e) { throw new StrongTypingException("tActivityEvent.agentName is DBNull", e); } }
                set { this[_table.agentNameColumn] = value; }
            }

            public bool IsparentObjectTypeNull() => IsNull(_table.parentObjectTypeColumn);

            public void SetparentObjectTypeNull() => this[_table.parentObjectTypeColumn] = Convert.DBNull;

            public bool IsparentObjectIdNull() => IsNull(_table.parentObjectIdColumn);

            public void SetparentObjectIdNull() => this[_table.parentObjectIdColumn] = Convert.DBNull;

            public bool IsparentObjectTypeNameNull() => IsNull(_table.parentObjectTypeNameColumn);

            public void SetparentObjectTypeNameNull() => this[_table.parentObjectTypeNameColumn] = Convert.DBNull;

            public bool IscompanyNameNull() => IsNull(_table.companyNameColumn);

            public void SetcompanyNameNull() => this[_table.companyNameColumn] = Convert.DBNull;

            public bool IseventDateNull() => IsNull(_table.eventDateColumn);

            public void SeteventDateNull() => this[_table.eventDateColumn] = Convert.DBNull;

            public bool IseventTypeNameNull() => IsNull(_table.eventTypeNameColumn);

            public void SeteventTypeNameNull() => this[_table.eventTypeNameColumn] = Convert.DBNull;

            public bool IsnameNull() => IsNull(_table.nameColumn);

            public void SetnameNull() => this[_table.nameColumn] = Convert.DBNull;

            public bool IsparentNameNull() => IsNull(_table.parentNameColumn);

            public void SetparentNameNull() => this[_table.parentNameColumn] = Convert.DBNull;

            public bool IsactivityTypeNull() => IsNull(_table.activityTypeColumn);

            public void SetactivityTypeNull() => this[_table.activityTypeColumn] = Convert.DBNull;

            public bool IslapsedNull() => IsNull(_table.lapsedColumn);

            public void SetlapsedNull() => this[_table.lapsedColumn] = Convert.DBNull;

            public bool IsuserRoleNull() => IsNull(_table.userRoleColumn);

            public void SetuserRoleNull() => this[_table.userRoleColumn] = Convert.DBNull;

            public bool IsagentNameNull() => IsNull(_table.agentNameColumn);

            public void SetagentNameNull() => this[_table.agentNameColumn] = Convert.DBNull;
        }

        public partial class tServiceDataTable : DataTable, System.Collections.IEnumerable
        {
            public DataColumn idColumn { get; }
            public DataColumn codeColumn { get; }
            public DataColumn nameColumn { get; }

            public tServiceDataTable() : base("tService")
            {
                idColumn = Columns.Add("id", typeof(int));
                codeColumn = Columns.Add("code", typeof(string));
                nameColumn = Columns.Add("name", typeof(string));
                PrimaryKey = new[] { idColumn };
            }

            public int Count => Rows.Count;

            public tServiceRow this[int index] => (tServiceRow)Rows[index];

            public tServiceRow NewtServiceRow() => (tServiceRow)NewRow();

            public void AddtServiceRow(tServiceRow row) => Rows.Add(row);

            public void RemovetServiceRow(tServiceRow row) => Rows.Remove(row);

            public tServiceRow FindByid(int id) => (tServiceRow)Rows.Find(id);

            public System.Collections.IEnumerator GetEnumerator() => Rows.GetEnumerator();

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new tServiceRow(builder);

            protected override Type GetRowType() => typeof(tServiceRow);
        }

        public partial class tServiceRow : DataRow
        {
            private readonly tServiceDataTable _table;

            internal tServiceRow(DataRowBuilder rb) : base(rb)
            {
                _table = (tServiceDataTable)Table;
            }

            public int id
            {
                get { return (int)this[_table.idColumn]; }
                set { this[_table.idColumn] = value; }
            }

            public string code
            {
                get { try { return (string)this[_table.codeColumn]; } catch (InvalidCastException e) { throw new StrongTypingException("tService.code is DBNull", e); } }
                set { this[_table.codeColumn] = value; }
            }

            public string name
            {
                get { try { return (string)this[_table.nameColumn]; } catch (InvalidCastException e) { throw new StrongTypingException("tService.name is DBNull", e); } }
                set { this[_table.nameColumn] = value; }
            }

            public bool IscodeNull() => IsNull(_table.codeColumn);

            public void SetcodeNull() => this[_table.codeColumn] = Convert.DBNull;

            public bool IsnameNull() => IsNull(_table.nameColumn);

            public void SetnameNull() => this[_table.nameColumn] = Convert.DBNull;
        }

        public partial class tContractDataTable : DataTable, System.Collections.IEnumerable
        {
            public DataColumn idColumn { get; }
            public DataColumn codeColumn { get; }
            public DataColumn nameColumn { get; }

            public tContractDataTable() : base("tContract")
            {
                idColumn = Columns.Add("id", typeof(int));
                codeColumn = Columns.Add("code", typeof(string));
                nameColumn = Columns.Add("name", typeof(string));
                PrimaryKey = new[] { idColumn };
            }

            public int Count => Rows.Count;

            public tContractRow this[int index] => (tContractRow)Rows[index];

            public tContractRow NewtContractRow() => (tContractRow)NewRow();

            public void AddtContractRow(tContractRow row) => Rows.Add(row);

            public void RemovetContractRow(tContractRow row) => Rows.Remove(row);

            public tContractRow FindByid(int id) => (tContractRow)Rows.Find(id);

            public System.Collections.IEnumerator GetEnumerator() => Rows.GetEnumerator();

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new tContractRow(builder);

            protected override Type GetRowType() => typeof(tContractRow);
        }

        public partial class tContractRow : DataRow
        {
            private readonly tContractDataTable _table;

            internal tContractRow(DataRowBuilder rb) : base(rb)
            {
                _table = (tContractDataTable)Table;
            }

            public int id
            {
                get { return (int)this[_table.idColumn]; }
                set { this[_table.idColumn] = value; }
            }

            public string code
            {
                get { try { return (string)this[_table.codeColumn]; } catch (InvalidCastException e) { throw new StrongTypingException("tContract.code is DBNull", e); } }
                set { this[_table.codeColumn] = value; }
            }

            public string name
            {
                get { try { return (string)this[_table.nameColumn]; } catch (InvalidCastException e) { throw new StrongTypingException("tContract.name is DBNull", e); } }
                set { this[_table.nameColumn] = value; }
            }

            public bool IscodeNull() => IsNull(_table.codeColumn);

            public void SetcodeNull() => this[_table.codeColumn] = Convert.DBNull;

            public bool IsnameNull() => IsNull(_table.nameColumn);

            public void SetnameNull() => this[_table.nameColumn] = Convert.DBNull;
        }

        public partial class tProjectDataTable : DataTable, System.Collections.IEnumerable
        {
            public DataColumn idColumn { get; }
            public DataColumn codeColumn { get; }
            public DataColumn nameColumn { get; }

            public tProjectDataTable() : base("tProject")
            {
                idColumn = Columns.Add("id", typeof(int));
                codeColumn = Columns.Add("code", typeof(string));
                nameColumn = Columns.Add("name", typeof(string));
                PrimaryKey = new[] { idColumn };
            }

            public int Count => Rows.Count;

            public tProjectRow this[int index] => (tProjectRow)Rows[index];

            public tProjectRow NewtProjectRow() => (tProjectRow)NewRow();

            public void AddtProjectRow(tProjectRow row) => Rows.Add(row);

            public void RemovetProjectRow(tProjectRow row) => Rows.Remove(row);

            public tProjectRow FindByid(int id) => (tProjectRow)Rows.Find(id);

            public System.Collections.IEnumerator GetEnumerator() => Rows.GetEnumerator();

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new tProjectRow(builder);

            protected override Type GetRowType() => typeof(tProjectRow);
        }

        public partial class tProjectRow : DataRow
        {
            private readonly tProjectDataTable _table;

            internal tProjectRow(DataRowBuilder rb) : base(rb)
            {
                _table = (tProjectDataTable)Table;
            }

            public int id
            {
                get { return (int)this[_table.idColumn]; }
                set { this[_table.idColumn] = value; }
            }

            public string code
            {
                get { try { return (string)this[_table.codeColumn]; } catch (InvalidCastException e) { throw new StrongTypingException("tProject.code is DBNull", e); } }
                set { this[_table.codeColumn] = value; }
            }

            public string name
            {
                get { try { return (string)this[_table.nameColumn]; } catch (InvalidCastException e) { throw new StrongTypingException("tProject.name is DBNull", e); } }
                set { this[_table.nameColumn] = value; }
            }

            public bool IscodeNull() => IsNull(_table.codeColumn);

            public void SetcodeNull() => this[_table.codeColumn] = Convert.DBNull;

            public bool IsnameNull() => IsNull(_table.nameColumn);

            public void SetnameNull() => this[_table.nameColumn] = Convert.DBNull;
        }

        public partial class tActivityEventAttributeDataTable : DataTable, System.Collections.IEnumerable
        {
            public DataColumn idColumn { get; }
            public DataColumn attrCodeColumn { get; }
            public DataColumn vRealColumn { get; }
            public DataColumn companyIdColumn { get; }
            public DataColumn factorColumn { get; }
            public DataColumn valueColumn { get; }

            public tActivityEventAttributeDataTable() : base("tActivityEventAttribute")
            {
                idColumn = Columns.Add("id", typeof(int));
                attrCodeColumn = Columns.Add("attrCode", typeof(string));
                vRealColumn = Columns.Add("vReal", typeof(double));
                companyIdColumn = Columns.Add("companyId", typeof(int));
                factorColumn = Columns.Add("factor", typeof(double));
                factorColumn.DefaultValue = 1.0;
                valueColumn = Columns.Add("value", typeof(double));
                valueColumn.Expression = "vReal * factor";
                PrimaryKey = new[] { idColumn };
            }

            public int Count => Rows.Count;

            public tActivityEventAttributeRow this[int index] => (tActivityEventAttributeRow)Rows[index];

            public tActivityEventAttributeRow NewtActivityEventAttributeRow() => (tActivityEventAttributeRow)NewRow();

            public void AddtActivityEventAttributeRow(tActivityEventAttributeRow row) => Rows.Add(row);

            public void RemovetActivityEventAttributeRow(tActivityEventAttributeRow row) => Rows.Remove(row);

            public tActivityEventAttributeRow FindByid(int id) => (tActivityEventAttributeRow)Rows.Find(id);

            public System.Collections.IEnumerator GetEnumerator() => Rows.GetEnumerator();

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new tActivityEventAttributeRow(builder);

            protected override Type GetRowType() => typeof(tActivityEventAttributeRow);
        }

        public partial class tActivityEventAttributeRow : DataRow
        {
            private readonly tActivityEventAttributeDataTable _table;

            internal tActivityEventAttributeRow(DataRowBuilder rb) : base(rb)
            {
                _table = (tActivityEventAttributeDataTable)Table;
            }

            public int id
            {
                get { return (int)this[_table.idColumn]; }
                set { this[_table.idColumn] = value; }
            }

            public string attrCode
            {
                get { try { return (string)this[_table.attrCodeColumn]; } catch (InvalidCastException e) { throw new StrongTypingException("tActivityEventAttribute.attrCode is DBNull", e); } }
                set { this[_table.attrCodeColumn] = value; }
            }

            public double vReal
            {
                get { try { return (double)this[_table.vRealColumn]; } catch (InvalidCastException e) { throw new StrongTypingException("tActivityEventAttribute.vReal is DBNull", e); } }
                set { this[_table.vRealColumn] = value; }
            }

            public int companyId
            {
                get { return (int)this[_table.companyIdColumn]; }
                set { this[_table.companyIdColumn] = value; }
            }

            public double factor
            {
                get { try { return (double)this[_table.factorColumn]; } catch (InvalidCastException e) { throw new StrongTypingException("tActivityEventAttribute.factor is DBNull", e); } }
                set { this[_table.factorColumn] = value; }
            }

            public double value
            {
                get { try { return (double)this[_table.valueColumn]; } catch (InvalidCastException e) { throw new StrongTypingException("tActivityEventAttribute.value is DBNull", e); } }
            }

            public bool IsattrCodeNull() => IsNull(_table.attrCodeColumn);

            public void SetattrCodeNull() => this[_table.attrCodeColumn] = Convert.DBNull;

            public bool IsvRealNull() => IsNull(_table.vRealColumn);

            public void SetvRealNull() => this[_table.vRealColumn] = Convert.DBNull;

            public bool IsfactorNull() => IsNull(_table.factorColumn);

            public void SetfactorNull() => this[_table.factorColumn] = Convert.DBNull;
        }

        public partial class tActivityGroupEventAttributeDataTable : DataTable, System.Collections.IEnumerable
        {
            public DataColumn idColumn { get; }
            public DataColumn attrCodeColumn { get; }
            public DataColumn vRealColumn { get; }
            public DataColumn companyIdColumn { get; }
            public DataColumn factorColumn { get; }
            public DataColumn valueColumn { get; }

            public tActivityGroupEventAttributeDataTable() : base("tActivityGroupEventAttribute")
            {
                idColumn = Columns.Add("id", typeof(int));
                attrCodeColumn = Columns.Add("attrCode", typeof(string));
                vRealColumn = Columns.Add("vReal", typeof(double));
                companyIdColumn = Columns.Add("companyId", typeof(int));
                factorColumn = Columns.Add("factor", typeof(double));
                factorColumn.DefaultValue = 1.0;
                valueColumn = Columns.Add("value", typeof(double));
                valueColumn.Expression = "vReal * factor";
                PrimaryKey = new[] { idColumn };
            }

            public int Count => Rows.Count;

            public tActivityGroupEventAttributeRow this[int index] => (tActivityGroupEventAttributeRow)Rows[index];

            public tActivityGroupEventAttributeRow NewtActivityGroupEventAttributeRow() => (tActivityGroupEventAttributeRow)NewRow();

            public void AddtActivityGroupEventAttributeRow(tActivityGroupEventAttributeRow row) => Rows.Add(row);

            public void RemovetActivityGroupEventAttributeRow(tActivityGroupEventAttributeRow row) => Rows.Remove(row);

            public tActivityGroupEventAttributeRow FindByid(int id) => (tActivityGroupEventAttributeRow)Rows.Find(id);

            public System.Collections.IEnumerator GetEnumerator() => Rows.GetEnumerator();

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new tActivityGroupEventAttributeRow(builder);

            protected override Type GetRowType() => typeof(tActivityGroupEventAttributeRow);
        }

        public partial class tActivityGroupEventAttributeRow : DataRow
        {
            private readonly tActivityGroupEventAttributeDataTable _table;

            internal tActivityGroupEventAttributeRow(DataRowBuilder rb) : base(rb)
            {
                _table = (tActivityGroupEventAttributeDataTable)Table;
            }

            public int id
            {
                get { return (int)this[_table.idColumn]; }
                set { this[_table.idColumn] = value; }
            }

            public string attrCode
            {
                get { try { return (string)this[_table.attrCodeColumn]; } catch (InvalidCastException e) { throw new StrongTypingException("tActivityGroupEventAttribute.attrCode is DBNull", e); } }
                set { this[_table.attrCodeColumn] = value; }
            }

            public double vReal
            {
                get { try { return (double)this[_table.vRealColumn]; } catch (InvalidCastException e) { throw new StrongTypingException("tActivityGroupEventAttribute.vReal is DBNull", e); } }
                set { this[_table.vRealColumn] = value; }
            }

            public int companyId
            {
                get { return (int)this[_table.companyIdColumn]; }
                set { this[_table.companyIdColumn] = value; }
            }

            public double factor
            {
                get { try { return (double)this[_table.factorColumn]; } catch (InvalidCastException e) { throw new StrongTypingException("tActivityGroupEventAttribute.factor is DBNull", e); } }
                set { this[_table.factorColumn] = value; }
            }

            public double value
            {
                get { try { return (double)this[_table.valueColumn]; } catch (InvalidCastException e) { throw new StrongTypingException("tActivityGroupEventAttribute.value is DBNull", e); } }
            }

            public bool IsattrCodeNull() => IsNull(_table.attrCodeColumn);

            public void SetattrCodeNull() => this[_table.attrCodeColumn] = Convert.DBNull;

            public bool IsvRealNull() => IsNull(_table.vRealColumn);

            public void SetvRealNull() => this[_table.vRealColumn] = Convert.DBNull;

            public bool IsfactorNull() => IsNull(_table.factorColumn);

            public void SetfactorNull() => this[_table.factorColumn] = Convert.DBNull;
        }

        #endregion Table classes
    }
}
