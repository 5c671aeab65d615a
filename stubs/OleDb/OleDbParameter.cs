// Replacement of the OLE DB provider over Npgsql (PostgreSQL stands in for SQL Server):
// a parameter, sent to PostgreSQL as a typed NpgsqlParameter.
using System.Data.Common;
using System.Globalization;
using Npgsql;
using NpgsqlTypes;

namespace System.Data.OleDb
{
    /// <summary>Parameter of an <see cref="OleDbCommand"/>, bound by position to the command's ? markers.</summary>
    public sealed class OleDbParameter : DbParameter
    {
        #region Fields
        private string _parameterName = "";
        private string _sourceColumn = "";
        private OleDbType? _oleDbType;
        #endregion

        #region Constructors
        public OleDbParameter()
        {
        }

        public OleDbParameter(string name, OleDbType dataType)
        {
            ParameterName = name;
            OleDbType = dataType;
        }

        public OleDbParameter(string name, OleDbType dataType, int size) : this(name, dataType)
        {
            Size = size;
        }

        public OleDbParameter(string name, OleDbType dataType, int size, string srcColumn) : this(name, dataType, size)
        {
            SourceColumn = srcColumn;
        }

        /// <summary>The type follows the value's type until it is set.</summary>
        public OleDbParameter(string name, object value)
        {
            ParameterName = name;
            Value = value;
        }
        #endregion

        #region Properties
        /// <summary>Set explicitly, or else taken from the value's type (VarWChar when there is no value).</summary>
        public OleDbType OleDbType
        {
            get => _oleDbType ?? oleDbTypeOf(Value == null || Value == DBNull.Value ? typeof(string) : Value.GetType());
            set => _oleDbType = value;
        }

        public override DbType DbType
        {
            get
            {
                switch (OleDbType)
                {
                    case OleDbType.VarChar:
                    case OleDbType.LongVarChar:
                        return DbType.AnsiString;
                    case OleDbType.Char:
                        return DbType.AnsiStringFixedLength;
                    case OleDbType.WChar:
                        return DbType.StringFixedLength;
                    case OleDbType.SmallInt:
                        return DbType.Int16;
                    case OleDbType.Integer:
                        return DbType.Int32;
                    case OleDbType.BigInt:
                        return DbType.Int64;
                    // TinyInt reports DbType.Byte here, and DbType.Byte sets TinyInt below.
                    // System.Data.OleDb pairs TinyInt with SByte and DbType.Byte with
                    // UnsignedTinyInt.
                    case OleDbType.TinyInt:
                        return DbType.Byte;
                    case OleDbType.Boolean:
                        return DbType.Boolean;
                    case OleDbType.Date:
                    case OleDbType.DBTimeStamp:
                        return DbType.DateTime;
                    case OleDbType.DBDate:
                        return DbType.Date;
                    case OleDbType.Double:
                        return DbType.Double;
                    case OleDbType.Single:
                        return DbType.Single;
                    case OleDbType.Currency:
                        return DbType.Currency;
                    case OleDbType.Decimal:
                    case OleDbType.Numeric:
                        return DbType.Decimal;
                    case OleDbType.Guid:
                        return DbType.Guid;
                    case OleDbType.Binary:
                    case OleDbType.VarBinary:
                    case OleDbType.LongVarBinary:
                        return DbType.Binary;
                    case OleDbType.Variant:
                    case OleDbType.Empty:
                        return DbType.Object;
                    default:
                        return DbType.String;
                }
            }
            set
            {
                switch (value)
                {
                    case DbType.AnsiString:
                        OleDbType = OleDbType.VarChar;
                        break;
                    case DbType.AnsiStringFixedLength:
                        OleDbType = OleDbType.Char;
                        break;
                    case DbType.StringFixedLength:
                        OleDbType = OleDbType.WChar;
                        break;
                    case DbType.Int16:
                        OleDbType = OleDbType.SmallInt;
                        break;
                    case DbType.Int32:
                        OleDbType = OleDbType.Integer;
                        break;
                    case DbType.Int64:
                        OleDbType = OleDbType.BigInt;
                        break;
                    case DbType.Byte:
                        OleDbType = OleDbType.TinyInt;
                        break;
                    case DbType.Boolean:
                        OleDbType = OleDbType.Boolean;
                        break;
                    case DbType.DateTime:
                    case DbType.DateTime2:
                        OleDbType = OleDbType.DBTimeStamp;
                        break;
                    case DbType.Date:
                        OleDbType = OleDbType.DBDate;
                        break;
                    case DbType.Double:
                        OleDbType = OleDbType.Double;
                        break;
                    case DbType.Single:
                        OleDbType = OleDbType.Single;
                        break;
                    case DbType.Currency:
                        OleDbType = OleDbType.Currency;
                        break;
                    case DbType.Decimal:
                        OleDbType = OleDbType.Decimal;
                        break;
                    case DbType.Guid:
                        OleDbType = OleDbType.Guid;
                        break;
                    case DbType.Binary:
                        OleDbType = OleDbType.VarBinary;
                        break;
                    case DbType.Object:
                        OleDbType = OleDbType.Variant;
                        break;
                    default:
                        OleDbType = OleDbType.VarWChar;
                        break;
                }
            }
        }

        public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;

        public override bool IsNullable { get; set; }

        public override string ParameterName
        {
            get => _parameterName;
            set => _parameterName = value ?? "";
        }

        public override int Size { get; set; }

        public override string SourceColumn
        {
            get => _sourceColumn;
            set => _sourceColumn = value ?? "";
        }

        public override bool SourceColumnNullMapping { get; set; }

        public override DataRowVersion SourceVersion { get; set; } = DataRowVersion.Current;

        public override object Value { get; set; }
        #endregion

        #region Methods
        public override void ResetDbType()
        {
            _oleDbType = null;
        }

        public override string ToString()
        {
            return ParameterName;
        }

        /// <summary>The OLE DB type that a value of the given CLR type is sent as.</summary>
        internal static OleDbType oleDbTypeOf(Type type)
        {
            switch (Type.GetTypeCode(type))
            {
                case TypeCode.Boolean:
                    return OleDbType.Boolean;
                // A Byte value is inferred as TinyInt here. System.Data.OleDb infers
                // UnsignedTinyInt for Byte and keeps TinyInt for SByte.
                case TypeCode.Byte:
                case TypeCode.SByte:
                    return OleDbType.TinyInt;
                case TypeCode.Int16:
                    return OleDbType.SmallInt;
                // UInt16 and UInt32 widen to Integer and BigInt here, where System.Data.OleDb
                // infers UnsignedSmallInt and UnsignedInt.
                case TypeCode.Int32:
                case TypeCode.UInt16:
                    return OleDbType.Integer;
                case TypeCode.Int64:
                case TypeCode.UInt32:
                    return OleDbType.BigInt;
                case TypeCode.Single:
                    return OleDbType.Single;
                case TypeCode.Double:
                    return OleDbType.Double;
                case TypeCode.Decimal:
                    return OleDbType.Decimal;
                case TypeCode.DateTime:
                    return OleDbType.DBTimeStamp;
                case TypeCode.Char:
                    return OleDbType.WChar;
                case TypeCode.String:
                    return OleDbType.VarWChar;
            }
            if (type == typeof(Guid))
                return OleDbType.Guid;
            if (type == typeof(byte[]))
                return OleDbType.VarBinary;
            // UInt64 and TimeSpan values land here as Variant, while System.Data.OleDb infers
            // UnsignedBigInt and DBTime for them.
            return OleDbType.Variant;
        }

        /// <summary>
        /// The NpgsqlParameter sent for this parameter under the given name. Character types go as text,
        /// date types as timestamp; Boolean values go in as integer 0/1 (bit columns are integer);
        /// the value is converted to the type's CLR type; null and DBNull go as NULL. The size is not
        /// passed on, so no value is cut.
        /// </summary>
        internal NpgsqlParameter toNpgsql(string name)
        {
            NpgsqlParameter p = new NpgsqlParameter { ParameterName = name };
            Type clrType;
            switch (OleDbType)
            {
                case OleDbType.Char:
                case OleDbType.WChar:
                case OleDbType.VarChar:
                case OleDbType.VarWChar:
                case OleDbType.LongVarChar:
                case OleDbType.LongVarWChar:
                    p.NpgsqlDbType = NpgsqlDbType.Text;
                    clrType = typeof(string);
                    break;
                case OleDbType.Boolean:
                case OleDbType.Integer:
                    p.NpgsqlDbType = NpgsqlDbType.Integer;
                    clrType = typeof(int);
                    break;
                case OleDbType.TinyInt:
                case OleDbType.SmallInt:
                    p.NpgsqlDbType = NpgsqlDbType.Smallint;
                    clrType = typeof(short);
                    break;
                case OleDbType.BigInt:
                    p.NpgsqlDbType = NpgsqlDbType.Bigint;
                    clrType = typeof(long);
                    break;
                case OleDbType.Date:
                case OleDbType.DBTimeStamp:
                    p.NpgsqlDbType = NpgsqlDbType.Timestamp;
                    clrType = typeof(DateTime);
                    break;
                case OleDbType.DBDate:
                    p.NpgsqlDbType = NpgsqlDbType.Date;
                    clrType = typeof(DateTime);
                    break;
                case OleDbType.Double:
                    p.NpgsqlDbType = NpgsqlDbType.Double;
                    clrType = typeof(double);
                    break;
                case OleDbType.Single:
                    p.NpgsqlDbType = NpgsqlDbType.Real;
                    clrType = typeof(float);
                    break;
                case OleDbType.Currency:
                case OleDbType.Decimal:
                case OleDbType.Numeric:
                    p.NpgsqlDbType = NpgsqlDbType.Numeric;
                    clrType = typeof(decimal);
                    break;
                case OleDbType.Guid:
                    p.NpgsqlDbType = NpgsqlDbType.Uuid;
                    clrType = typeof(Guid);
                    break;
                case OleDbType.Binary:
                case OleDbType.VarBinary:
                case OleDbType.LongVarBinary:
                    p.NpgsqlDbType = NpgsqlDbType.Bytea;
                    clrType = typeof(byte[]);
                    break;
                default:
                    // Variant: Npgsql takes the type from the value.
                    clrType = null;
                    break;
            }
            p.Value = convert(Value, clrType);
            return p;
        }

        /// <summary>Converts a value to the given CLR type the way OLE DB coerces parameter values.</summary>
        internal static object convert(object value, Type clrType)
        {
            if (value == null || value == DBNull.Value)
                return DBNull.Value;
            if (clrType == null || clrType.IsInstanceOfType(value) || !(value is IConvertible))
                return value;
            return Convert.ChangeType(value, clrType, CultureInfo.InvariantCulture);
        }

        /// <summary>The CLR type an output value is stored as, so that e.g. a count (bigint) reads back as int for Integer.</summary>
        internal Type outputClrType()
        {
            switch (OleDbType)
            {
                case OleDbType.Integer:
                    return typeof(int);
                case OleDbType.SmallInt:
                case OleDbType.TinyInt:
                    return typeof(short);
                case OleDbType.BigInt:
                    return typeof(long);
                case OleDbType.Boolean:
                    return typeof(bool);
                case OleDbType.Double:
                    return typeof(double);
                case OleDbType.Single:
                    return typeof(float);
                case OleDbType.Currency:
                case OleDbType.Decimal:
                case OleDbType.Numeric:
                    return typeof(decimal);
                case OleDbType.Date:
                case OleDbType.DBDate:
                case OleDbType.DBTimeStamp:
                    return typeof(DateTime);
                case OleDbType.Char:
                case OleDbType.WChar:
                case OleDbType.VarChar:
                case OleDbType.VarWChar:
                case OleDbType.LongVarChar:
                case OleDbType.LongVarWChar:
                    return typeof(string);
                default:
                    return null;
            }
        }
        #endregion
    }
}
