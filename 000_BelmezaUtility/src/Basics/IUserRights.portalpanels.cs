using System.Data;

namespace Belmeza.Utility.Basics
{
    public partial interface IUserRights
    {
        /// <summary>Whether the user has the level on the object (id of type objectType).</summary>
        bool allowEditNode(int id, objectT objectType, rightsT level);

        /// <summary>Removes the rows whose object (id in idColumn) the user lacks the level on.</summary>
        void deleteSecretObjects(DataColumn idColumn, objectT objectType, rightsT level);
    }
}
