// Stand-in for the order-processing document type rights (Belmeza.Project), not part of this
// product's sources: the document types the site may use without an order licence. The stand-in
// knows no such free types, so every check goes to the licence, which stays in force.
namespace Belmeza.Project
{
    public static partial class cOrderDocumentTypeRights
    {
        /// <summary>cost estimates may be written without an order licence (the stand-in: no)</summary>
        public static bool budgetForFree => false;

        /// <summary>internal purchase requests may be written without a purchase licence (the stand-in: no)</summary>
        public static bool internalRequestForFree => false;
    }
}
