/*
 * Describes in memory the tables behind the portal's contact cards: three typed tables kept in
 * fields, and eight plain tables added by name only. The plain tables start with no columns and
 * take whatever columns the query that fills them brings. The properties return the typed tables
 * directly and look the plain ones up by name on each call. tContactDataTable passes its columns
 * to cTypedTable as alternating name and type pairs, together with a factory that makes each row a
 * tContactRow, whose getters read by column name.
 */
using System;
using System.Data;
using Belmeza.Utility.Basics;

namespace Belmeza.Main.Portal
{
    /// <summary>
    /// Typed DataSet of the portal's contact cards: tContact (filled by sp_addrPersonByPortalProject
    /// or sp_addrPersonByPortalUser) and the tables the contact type names are looked up in.
    /// </summary>
    public class SchemaPortalContact : DataSet
    {
        #region Fields

        /// <summary>
        /// Held in fields so the typed properties return them without a lookup by name or a cast;
        /// the constructor adds each one to Tables exactly once.
        /// </summary>
        private readonly tContactDataTable _tContact;
        private readonly tAddrContactTypeDataTable _tAddrContactType;
        private readonly tPortalProjectDataTable _tPortalProject;

        #endregion Fields

        #region Constructor

        public SchemaPortalContact()
        {
            // The DataSet name is what XML written from this DataSet uses as its root element.
            DataSetName = "SchemaPortalContact";
            _tContact = new tContactDataTable();
            _tAddrContactType = new tAddrContactTypeDataTable();
            _tPortalProject = new tPortalProjectDataTable();
            // The order of adding fixes the table positions: tContact is Tables[0],
            // tAddrContactType Tables[1] and tPortalProject Tables[2], and the plain tables follow
            // from Tables[3].
            Tables.Add(_tContact);
            Tables.Add(_tAddrContactType);
            Tables.Add(_tPortalProject);
            // Tables used by name only, or filled by a one-off query whose columns are read by position.
            foreach (string name in new[] { "tPortalProjectContact", "tPortalUserContact", "tLbDin", "tLbVe", "tEClass", "tPhone", "tPhone1", "tPhone2" })
                Tables.Add(name);
        }

        #endregion Constructor

        #region Properties

        public tContactDataTable tContact => _tContact;

        public tAddrContactTypeDataTable tAddrContactType => _tAddrContactType;

        public tPortalProjectDataTable tPortalProject => _tPortalProject;

        /// <summary>
        /// Resolved by name on each call; the table has no columns until a fill adds them, so its
        /// column layout is whatever that query returns.
        /// </summary>
        public DataTable tPortalProjectContact => Tables["tPortalProjectContact"];

        public DataTable tPortalUserContact => Tables["tPortalUserContact"];

        public DataTable tLbDin => Tables["tLbDin"];

        public DataTable tLbVe => Tables["tLbVe"];

        public DataTable tEClass => Tables["tEClass"];

        /// <summary>
        /// tPhone, tPhone1 and tPhone2 are three separate tables, each starting empty, so each one
        /// can hold the result of its own query.
        /// </summary>
        public DataTable tPhone => Tables["tPhone"];

        public DataTable tPhone1 => Tables["tPhone1"];

        public DataTable tPhone2 => Tables["tPhone2"];

        #endregion Properties

        #region tContact

        public class tContactDataTable : cTypedTable<tContactRow>
        {
            /// <summary>
            /// The lambda builds each row of this table as a tContactRow, whose constructor is
            /// internal, so code outside the assembly cannot create one directly.
            /// </summary>
            public tContactDataTable()
                : base("tContact", b => new tContactRow(b),
                    "id", typeof(int), "personId", typeof(int), "companyId", typeof(int), "combinedCompanyId", typeof(int),
                    "compName", typeof(string), "name", typeof(string), "firstName", typeof(string),
                    "city", typeof(string), "street", typeof(string),
                    "contactTypeId", typeof(int), "contactType", typeof(string), "contactTypeSuffix", typeof(string),
                    "contactGroup", typeof(string), "email", typeof(string), "phone", typeof(string), "mobile", typeof(string),
                    "logo", typeof(byte[])) { }

            /// <summary>
            /// Each column accessor looks the column up by name on every call, and
            /// DataColumnCollection returns null for a name it does not hold.
            /// </summary>
            public DataColumn personIdColumn => Columns["personId"];
            public DataColumn companyIdColumn => Columns["companyId"];
            public DataColumn combinedCompanyIdColumn => Columns["combinedCompanyId"];
            public DataColumn compNameColumn => Columns["compName"];
            public DataColumn nameColumn => Columns["name"];
            public DataColumn firstNameColumn => Columns["firstName"];
            public DataColumn cityColumn => Columns["city"];
            public DataColumn streetColumn => Columns["street"];
            public DataColumn contactTypeIdColumn => Columns["contactTypeId"];
            public DataColumn contactTypeColumn => Columns["contactType"];
            public DataColumn contactTypeSuffixColumn => Columns["contactTypeSuffix"];
            public DataColumn contactGroupColumn => Columns["contactGroup"];
            public DataColumn emailColumn => Columns["email"];
            public DataColumn phoneColumn => Columns["phone"];
            public DataColumn mobileColumn => Columns["mobile"];
        }

        public class tContactRow : cTypedRow
        {
            internal tContactRow(DataRowBuilder builder) : base(builder) { }

            /// <summary>
            /// Value-type getters like this one do no null test themselves; where a column can be
            /// null, the matching Is…Null method below is the way to tell before reading it.
            /// </summary>
            public int id => get<int>("id");
            public int personId => get<int>("personId");
            public int companyId => get<int>("companyId");
            public string compName => get<string>("compName");
            public string name => get<string>("name");
            public string firstName => get<string>("firstName");
            public string city => get<string>("city");
            public string street => get<string>("street");
            public int contactTypeId => get<int>("contactTypeId");
            /// <summary>
            /// The only setter in the row, so code can replace the filled contact type name in
            /// place after the fill.
            /// </summary>
            public string contactType { get => get<string>("contactType"); set => set("contactType", value); }
            public string contactTypeSuffix => get<string>("contactTypeSuffix");
            public string contactGroup => get<string>("contactGroup");
            public string email => get<string>("email");
            public string phone => get<string>("phone");
            public byte[] logo => get<byte[]>("logo");

            /// <summary>
            /// Each test is true when that column of the row holds a database null.
            /// </summary>
            public bool IspersonIdNull() => IsNull("personId");
            public bool IscompanyIdNull() => IsNull("companyId");
            public bool IscompNameNull() => IsNull("compName");
            public bool IsfirstNameNull() => IsNull("firstName");
            public bool IscityNull() => IsNull("city");
            public bool IsstreetNull() => IsNull("street");
            public bool IscontactTypeNull() => IsNull("contactType");
            public bool IsemailNull() => IsNull("email");
            public bool IsphoneNull() => IsNull("phone");
            public bool IslogoNull() => IsNull("logo");
        }

        #endregion tContact

        #region tAddrContactType

        /// <summary>Used for its names only (dLookupSQL on the database table).</summary>
        public class tAddrContactTypeDataTable : DataTable
        {
            /// <summary>
            /// Holds one int column, id; rows added here carry no name column of their own.
            /// </summary>
            public tAddrContactTypeDataTable()
                : base("tAddrContactType")
            {
                Columns.Add("id", typeof(int));
            }

            public DataColumn idColumn => Columns["id"];
        }

        #endregion tAddrContactType

        #region tPortalProject

        /// <summary>Used for its names only (dLookupSQL on the database table).</summary>
        public class tPortalProjectDataTable : DataTable
        {
            /// <summary>
            /// Shares its table name with the tPortalProject of SchemaPortalProjectVisible, but has
            /// only id, projectId and userName, without active or sequence.
            /// </summary>
            public tPortalProjectDataTable()
                : base("tPortalProject")
            {
                Columns.Add("id", typeof(int));
                Columns.Add("projectId", typeof(int));
                Columns.Add("userName", typeof(string));
            }

            public DataColumn idColumn => Columns["id"];
            public DataColumn projectIdColumn => Columns["projectId"];
            public DataColumn userNameColumn => Columns["userName"];
        }

        #endregion tPortalProject
    }
}
