// Stand-in for the project module's exchange with outside programs (Belmeza.Project), not part of
// this product's sources: shows a window naming the tool. No business logic.
using Belmeza.StandIn;
using Belmeza.Utility;
using Belmeza.Utility.Basics;

namespace Belmeza.Project
{
    public partial class cProjectCommunication : IProjectCommunication
    {
        #region methods

        public void attributeRequestFromFile(int objectId)
        {
            cStandIn.showToolForm(dw.startForm, "Attribute request from file");
        }

        #endregion
    }
}
