using System.Data;
using Belmeza.Utility.Basics;

namespace Belmeza.Utility
{
    /// <summary>
    /// The utility module's functions: links in the link list (tDwLinkList).
    /// </summary>
    public class cUtility : IUtility
    {
        #region IUtility

        /// <summary>
        /// Adds a link to a file or address under parentItem, or updates the link to that file the
        /// parent already has; returns its id (newItemRef: the id as text).
        /// </summary>
        public int createFileLink(sIdOt parentItem, string name, string fileName, string fileNameOriginal, string description,
            string keywords, string info, int actionFlags, cUtilityBaseConnect.createLinkActionT mode, out string newItemRef)
        {
            using (DataSet ds = new DataSet())
            {
                cDataSetHelper helper = new cDataSetHelper(dw.whDb, ds);
                DataTable links = new DataTable("tDwLinkList");
                ds.Tables.Add(links);
                helper.openTableSp(links,
                    "SELECT id, parentId, parentObjectType, name, fileName, description, keywords, info, actionFlags FROM tDwLinkList " +
                    "WHERE (parentId = ?) AND (parentObjectType = ?) AND (fileName = ?)",
                    new[] {
                        cDb.newParam("parentId", parentItem.id),
                        cDb.newParam("parentObjectType", (int)parentItem.ot),
                        cDb.newParam("fileName", fileName) });
                DataRow link = links.Rows.Count > 0 ? links.Rows[0] : links.Rows.Add();
                link["parentId"] = parentItem.id;
                link["parentObjectType"] = (int)parentItem.ot;
                link["name"] = name;
                link["fileName"] = fileName;
                link["description"] = description;
                link["keywords"] = keywords;
                link["info"] = info;
                link["actionFlags"] = actionFlags;
                helper.update(link);
                newItemRef = link["id"].ToString();
                return (int)link["id"];
            }
        }

        #endregion
    }
}
