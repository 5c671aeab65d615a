using System;

namespace Belmeza.Utility.ControlLib
{
    /// <summary>
    /// Shows addresses on a map.
    /// </summary>
    public static class cDwMapsButton
    {
        /// <summary>Shows the address of the person (or, with -1, of the company) on a map.</summary>
        public static void locateByPerson(int companyId, int personId)
        {
            throw new NotImplementedException("issue 5");
        }
    }
}
