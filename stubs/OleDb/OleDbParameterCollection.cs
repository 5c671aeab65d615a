// Replacement of the OLE DB provider over Npgsql (PostgreSQL stands in for SQL Server):
// the parameters of a command, in the order of its ? markers.
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;

namespace System.Data.OleDb
{
    /// <summary>Parameters of an <see cref="OleDbCommand"/>; the order binds them to the ? markers.</summary>
    public sealed class OleDbParameterCollection : DbParameterCollection
    {
        #region Fields
        private readonly List<OleDbParameter> _items = new List<OleDbParameter>();
        #endregion

        #region Properties
        public override int Count => _items.Count;

        public override object SyncRoot => ((ICollection)_items).SyncRoot;

        public new OleDbParameter this[int index]
        {
            get => _items[index];
            set => _items[index] = value;
        }

        public new OleDbParameter this[string parameterName]
        {
            get => _items[indexOfExisting(parameterName)];
            set => _items[indexOfExisting(parameterName)] = value;
        }
        #endregion

        #region Add
        public OleDbParameter Add(OleDbParameter value)
        {
            // Any value is appended as it is: null, and a parameter that another collection
            // already holds. System.Data.OleDb rejects both with an exception.
            _items.Add(value);
            return value;
        }

        public OleDbParameter Add(string parameterName, OleDbType oleDbType)
        {
            return Add(new OleDbParameter(parameterName, oleDbType));
        }

        public OleDbParameter Add(string parameterName, OleDbType oleDbType, int size)
        {
            return Add(new OleDbParameter(parameterName, oleDbType, size));
        }

        public OleDbParameter Add(string parameterName, OleDbType oleDbType, int size, string sourceColumn)
        {
            return Add(new OleDbParameter(parameterName, oleDbType, size, sourceColumn));
        }

        public OleDbParameter AddWithValue(string parameterName, object value)
        {
            return Add(new OleDbParameter(parameterName, value));
        }

        public override int Add(object value)
        {
            // A null passes this cast and is stored. A value of another type throws
            // InvalidCastException, as in System.Data.OleDb.
            _items.Add((OleDbParameter)value);
            return _items.Count - 1;
        }

        public void AddRange(OleDbParameter[] values)
        {
            _items.AddRange(values);
        }

        public override void AddRange(Array values)
        {
            foreach (object value in values)
                Add(value);
        }

        public override void Insert(int index, object value)
        {
            _items.Insert(index, (OleDbParameter)value);
        }
        #endregion

        #region Remove
        public override void Clear()
        {
            _items.Clear();
        }

        public override void Remove(object value)
        {
            _items.Remove((OleDbParameter)value);
        }

        public override void RemoveAt(int index)
        {
            _items.RemoveAt(index);
        }

        public override void RemoveAt(string parameterName)
        {
            _items.RemoveAt(indexOfExisting(parameterName));
        }
        #endregion

        #region Search
        public override bool Contains(object value)
        {
            return value is OleDbParameter p && _items.Contains(p);
        }

        public override bool Contains(string value)
        {
            return IndexOf(value) >= 0;
        }

        public override int IndexOf(object value)
        {
            return value is OleDbParameter p ? _items.IndexOf(p) : -1;
        }

        /// <summary>Index of the parameter with that name (case-insensitive), -1 if none.</summary>
        public override int IndexOf(string parameterName)
        {
            return _items.FindIndex(p => string.Equals(p.ParameterName, parameterName, StringComparison.OrdinalIgnoreCase));
        }

        private int indexOfExisting(string parameterName)
        {
            int index = IndexOf(parameterName);
            if (index < 0)
                throw new IndexOutOfRangeException("no parameter named " + parameterName);
            return index;
        }
        #endregion

        #region DbParameterCollection
        public override void CopyTo(Array array, int index)
        {
            ((ICollection)_items).CopyTo(array, index);
        }

        public override IEnumerator GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        protected override DbParameter GetParameter(int index)
        {
            return _items[index];
        }

        protected override DbParameter GetParameter(string parameterName)
        {
            return this[parameterName];
        }

        protected override void SetParameter(int index, DbParameter value)
        {
            _items[index] = (OleDbParameter)value;
        }

        protected override void SetParameter(string parameterName, DbParameter value)
        {
            this[parameterName] = (OleDbParameter)value;
        }
        #endregion
    }
}
