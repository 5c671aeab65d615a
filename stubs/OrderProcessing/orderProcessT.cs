// Stand-in for the order-processing module's process kinds (Belmeza.OrderProcessing.Administration),
// not part of this product's sources. Only the values the code uses.
namespace Belmeza.OrderProcessing.Administration
{
    public enum orderProcessT
    {
        order = 0,
        purchase = 1
    }
}
