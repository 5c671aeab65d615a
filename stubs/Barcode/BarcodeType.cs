// Stand-in for the barcode kinds of an outside barcode control library (TXTextControl.Barcode).
namespace TXTextControl.Barcode
{
    public enum BarcodeType
    {
        QR2
    }
}
