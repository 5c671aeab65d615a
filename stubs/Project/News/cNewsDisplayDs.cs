// Stand-in for the news module's display DataSet (Belmeza.Project.News.cNewsDisplayDs), not part
// of this product's sources: reads the news items of table tNews meant for the current user (or
// for everyone) that he has not yet marked read (table tNewsUser, or all of them when asked), and
// stores his reading state.
// No further business logic.
using System.Data;
using System.Data.OleDb;
using Belmeza.Database;
using Belmeza.Utility;

namespace Belmeza.Project.News
{
    public partial class cNewsDisplayDs : SchemaNewsDisplay
    {
        private readonly cWhDb _db;

        public cNewsDisplayDs(cWhDb db)
        {
            _db = db;
        }

        /// <summary>
        /// Loads the user's unread news (with withRead also those he marked read), highest priority
        /// and newest first.
        /// </summary>
        public int fill(bool withRead = false)
        {
            tNews.Clear();
            string sql = "SELECT n.id, n.name, CASE WHEN s.newsId IS NULL THEN 0 ELSE 1 END AS displayed, n.changedBy AS userPersonName, n.changedOn, " +
                "n.url, n.idOtLink, n.priority, n.description, n.picture, n.scalePicture " +
                "FROM tNews n LEFT JOIN tNewsUser s ON (s.newsId = n.id) AND (s.userName = ?) " +
                "WHERE ((n.userName IS NULL) OR (n.userName = ?)) AND ((s.status IS NULL) OR (s.status < ?)) ORDER BY n.priority DESC, n.changedOn DESC";
            using (OleDbCommand cmd = _db.newCommand(sql, new[] {
                new OleDbParameter("userName", OleDbType.VarWChar, 50) { Value = dw.userName() },
                new OleDbParameter("newsUserName", OleDbType.VarWChar, 50) { Value = dw.userName() },
                new OleDbParameter("status", OleDbType.Integer) { Value = withRead ? int.MaxValue : (int)cNewsDs.newsStatusT.read } }))
            using (OleDbDataAdapter adp = new OleDbDataAdapter(cmd))
            {
                adp.Fill(tNews);
            }
            return tNews.Count;
        }

        /// <summary>
        /// Stores the reading state of a news item.
        /// </summary>
        public void setNewsStatus(int newsId, cNewsDs.newsStatusT status)
        {
            _db.execute("DELETE FROM tNewsUser WHERE (newsId = ?) AND (userName = ?)", new[] {
                new OleDbParameter("newsId", OleDbType.Integer) { Value = newsId },
                new OleDbParameter("userName", OleDbType.VarWChar, 50) { Value = dw.userName() } });
            _db.execute("INSERT INTO tNewsUser (newsId, userName, status) VALUES (?, ?, ?)", new[] {
                new OleDbParameter("newsId", OleDbType.Integer) { Value = newsId },
                new OleDbParameter("userName", OleDbType.VarWChar, 50) { Value = dw.userName() },
                new OleDbParameter("status", OleDbType.Integer) { Value = (int)status } });
        }
    }
}
