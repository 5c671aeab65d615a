namespace Belmeza.Utility.Archive
{
    /// <summary>
    /// A column holding SQL text that an import checks and cleans up before it is taken over.
    /// </summary>
    public class cleanupColumnInfo
    {
        public cleanupColumnInfo(string tableName, string columnName, bool isSql, bool allowEmpty)
        {
            this.tableName = tableName;
            this.columnName = columnName;
            this.isSql = isSql;
            this.allowEmpty = allowEmpty;
        }

        public string tableName { get; }
        public string columnName { get; }
        public bool isSql { get; }
        public bool allowEmpty { get; }
    }
}
