// Stand-in for the address module's main panel (Belmeza.Address.cPanelAddress), not part of this
// product's sources: shows the module's name and the address it was last asked to show. No
// business logic.
using System;
using Belmeza.Database;
using Belmeza.StandIn;

namespace Belmeza.Address
{
    public partial class cPanelAddress : cStandInPanel
    {
        #region methods

        private readonly cPanelAddrTree _panelAddrTree;

        public cPanelAddress()
            : base("Address", "mmiAddressMain")
        {
            _panelAddrTree = new cPanelAddrTree(this);
        }

        /// <summary>the address tree of the panel</summary>
        public cPanelAddrTree panelAddrTree => _panelAddrTree;

        public void init(cWhDb whDb, bool readOnly)
        {
            setInitialized();
        }

        public void selectCompany(int companyId, int personId)
        {
            showRecord("companyId " + companyId + ", personId " + personId);
        }

        public void selectCompany(Guid companyGuid, Guid personGuid)
        {
            showRecord("company " + companyGuid + ", person " + personGuid);
        }

        public void showNote(bool companyNote, int noteId)
        {
            showRecord((companyNote ? "company note " : "person note ") + noteId);
        }

        public void selectAddrGroup(int groupId)
        {
            showRecord("groupId " + groupId);
        }

        /// <summary>
        /// Shows what the address tree was asked to do.
        /// </summary>
        internal void showTreeRecord(string record)
        {
            showRecord(record);
        }

        #endregion
    }
}
