// Event arguments of the address module's contact copy dialog (Belmeza.Address), not part of this
// product's sources.
using System;
using System.Data;

namespace Belmeza.Address
{
    public class contactAddedEventArgs : EventArgs
    {
        public contactAddedEventArgs(DataRow[] addedContactRows)
        {
            this.addedContactRows = addedContactRows;
        }

        /// <summary>the contact rows the dialog added</summary>
        public DataRow[] addedContactRows { get; }
    }
}
