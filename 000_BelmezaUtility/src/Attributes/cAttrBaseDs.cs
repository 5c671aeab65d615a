namespace Belmeza.Utility.Attributes
{
    /// <summary>
    /// Base of the attribute DataSets.
    /// </summary>
    public partial class cAttrBaseDs : SchemaAttr
    {
        /// <summary>
        /// Empties the values only: categories and types are loaded once and stay for the next fill.
        /// </summary>
        public new void Clear()
        {
            tAttribute.Clear();
        }
    }
}
