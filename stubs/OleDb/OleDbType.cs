// Replacement of the OLE DB provider over Npgsql (PostgreSQL stands in for SQL Server):
// the OLE DB parameter types, with the numbers of the original enumeration.
namespace System.Data.OleDb
{
    /// <summary>Data type of an <see cref="OleDbParameter"/>; mapped to a PostgreSQL type when sent.</summary>
    public enum OleDbType
    {
        Empty = 0,
        SmallInt = 2,
        Integer = 3,
        Single = 4,
        Double = 5,
        Currency = 6,
        Date = 7,
        Boolean = 11,
        Variant = 12,
        Decimal = 14,
        TinyInt = 16,
        BigInt = 20,
        Guid = 72,
        Binary = 128,
        Char = 129,
        WChar = 130,
        Numeric = 131,
        DBDate = 133,
        DBTimeStamp = 135,
        VarChar = 200,
        LongVarChar = 201,
        VarWChar = 202,
        LongVarWChar = 203,
        VarBinary = 204,
        LongVarBinary = 205
    }
}
