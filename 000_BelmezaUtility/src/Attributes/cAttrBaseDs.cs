using System;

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

        /// <summary>
        /// Raised after the values were filled, so that the panels showing them list them again.
        /// </summary>
        public event EventHandler filled;

        /// <summary>Raises <see cref="filled"/>.</summary>
        protected void onFilled()
        {
            filled?.Invoke(this, EventArgs.Empty);
        }
    }
}
