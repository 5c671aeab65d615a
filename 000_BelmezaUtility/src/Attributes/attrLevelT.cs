namespace Belmeza.Utility.Attributes
{
    /// <summary>
    /// The level whose attributes a panel or DataSet shows; it decides the tables (prefix) read.
    /// </summary>
    public enum attrLevelT
    {
        /// <summary>general attributes: tDwAttribute...</summary>
        type,
        /// <summary>project attributes: tProjectAttribute...</summary>
        PROJECT,
        /// <summary>attributes of one activity event: tActivityEventAttribute...</summary>
        ActivityEventLevel,
        /// <summary>averages of the event attributes over events chosen for a supplier valuation</summary>
        eventValidationEvent,
    }
}
