namespace Belmeza.Utility.Basics
{
    public partial interface IUserRights
    {
        /// <summary>Whether the user may edit the objects of the rights node (objectId: the object asked for).</summary>
        bool allowEditNode(int nodeId, int objectId);
    }
}
