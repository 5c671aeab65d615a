namespace Belmeza.Utility.Basics
{
    public partial class cUserRights
    {
        /// <summary>The edit right on the node; the rights are kept per node, not per object.</summary>
        public bool allowEditNode(int nodeId, int objectId)
        {
            return hasUserRight(nodeId, rightsT.edit);
        }
    }
}
