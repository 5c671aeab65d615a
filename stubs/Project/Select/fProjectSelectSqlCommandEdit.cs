// Stand-in for the project module's SQL editor of project selections
// (Belmeza.Project.Select.fProjectSelectSqlCommandEdit), not part of this product's sources: the
// framework's SQL editor as it is. No business logic.
using Belmeza.Utility.ControlLib.SQLEdit;

namespace Belmeza.Project.Select
{
    public class fProjectSelectSqlCommandEdit : fSqlCommandEdit
    {
    }
}
