using System;

namespace Belmeza.Utility.Basics
{
    /// <summary>
    /// The levels of a user right (column rights of tUserRight), as flags.
    /// </summary>
    [Flags]
    public enum rightsT
    {
        read = 1,
        insert = 2,
        edit = 4,
        delete = 8,
        newEditable = insert | edit,
        rRead = read,
        view = read,
        WRITE = edit,
        _write = edit,
    }
}
