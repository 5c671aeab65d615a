using System;

namespace Belmeza.Utility.Basics
{
    /// <summary>
    /// A record of the program: its id and its object type.
    /// </summary>
    [Serializable]
    public struct sIdOt
    {
        #region Fields

        /// <summary>No record.</summary>
        public static readonly sIdOt Empty = new sIdOt(-1, objectT.none);

        /// <summary>The record's id, -1 for none.</summary>
        public int id;

        /// <summary>The record's object type.</summary>
        public objectT ot;

        #endregion Fields

        #region Constructor

        /// <summary>A record of type ot; without a type, a project.</summary>
        public sIdOt(int id, objectT ot = objectT.project)
        {
            this.id = id;
            this.ot = ot;
        }

        #endregion Constructor

        #region Properties

        /// <summary>Whether this is no record.</summary>
        public bool empty => id == -1;

        /// <summary>The record's display text: type and id.</summary>
        public string fullNameExt => ot + " " + id;

        #endregion Properties

        #region Methods

        /// <summary>Reads the packed form "ot:id" of a text column (type by name or number); Empty when it cannot be read.</summary>
        public static sIdOt unpack(string packed)
        {
            string[] parts = (packed ?? "").Split(':');
            if (parts.Length == 2 && Enum.TryParse(parts[0], out objectT ot) && int.TryParse(parts[1], out int id))
            {
                return new sIdOt(id, ot);
            }
            return Empty;
        }

        #endregion Methods
    }
}
