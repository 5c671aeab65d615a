using System.Collections.Generic;

namespace Belmeza.Utility
{
    public partial class cDwContext
    {
        #region fields

        /// <summary>The current addresses before each pushAddressId, for popAddressId.</summary>
        private readonly Stack<KeyValuePair<int, int>> _addressIds = new Stack<KeyValuePair<int, int>>();

        #endregion

        #region methods

        /// <summary>Makes the person (-1: none) of the company the current address until popAddressId.</summary>
        public void pushAddressId(int companyId, int personId)
        {
            _addressIds.Push(new KeyValuePair<int, int>(this.companyId, this.personId));
            setPersonId(companyId, personId);
        }

        /// <summary>Makes the address current again that was current before the last pushAddressId.</summary>
        public void popAddressId()
        {
            KeyValuePair<int, int> previous = _addressIds.Pop();
            setPersonId(previous.Key, previous.Value);
        }

        #endregion
    }
}
