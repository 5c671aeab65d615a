// Stand-in for the news module's DataSet (Belmeza.Project.News.cNewsDs), not part of this
// product's sources: only the reading states of a news item that the portal sets.
namespace Belmeza.Project.News
{
    public partial class cNewsDs
    {
        /// <summary>How far a user has dealt with a news item.</summary>
        public enum newsStatusT
        {
            unread = 0,
            read = 1
        }
    }
}
