/*
 * Holds the portal record in a DataSet with one table: tPortal rows keyed on id, each with a
 * footer color stored as an int and a footer logo stored as raw bytes.
 */
using System.Data;
using Belmeza.Utility.Basics;

namespace Belmeza.Main.Portal
{
    /// <summary>
    /// Typed DataSet of the portal's own record (table tPortal): the logo shown in the logo strip.
    /// </summary>
    public class SchemaPortal : DataSet
    {
        #region constructor

        public SchemaPortal()
        {
            DataSetName = "SchemaPortal";
            Tables.Add(new tPortalDataTable());
        }

        #endregion

        #region tables

        public tPortalDataTable tPortal => (tPortalDataTable)Tables["tPortal"];

        public class tPortalDataTable : cTypedTable<tPortalRow>
        {
            public tPortalDataTable() : base("tPortal", b => new tPortalRow(b),
                "id", typeof(int), "footerColor", typeof(int), "footerLogo", typeof(byte[]))
            {
                setKey("id", true);
            }

            public DataColumn idColumn => Columns["id"];

            /// <summary>
            /// A new row stays detached, and the table does not see it, until AddtPortalRow adds
            /// it.
            /// </summary>
            public tPortalRow NewtPortalRow() => (tPortalRow)NewRow();

            public void AddtPortalRow(tPortalRow row) => Rows.Add(row);
        }

        public class tPortalRow : cTypedRow
        {
            internal tPortalRow(DataRowBuilder builder) : base(builder) { }

            public int footerColor { get => get<int>("footerColor"); set => set("footerColor", value); }
            public byte[] footerLogo { get => get<byte[]>("footerLogo"); set => set("footerLogo", value); }

            /// <summary>
            /// Check this before reading footerLogo, since a row may store no logo.
            /// SetfooterLogoNull passes null to the same set helper that the setter uses.
            /// </summary>
            public bool IsfooterLogoNull() => IsNull("footerLogo");
            public void SetfooterLogoNull() => set("footerLogo", null);
        }

        #endregion
    }
}
