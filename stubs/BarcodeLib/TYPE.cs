// Stand-in for BarcodeLib's TYPE enum (the BarcodeLib package is not served here): the symbologies
// ObmeNia.Service's price-tag code names. The drawing itself is done by ZXing.Net.
namespace BarcodeLib
{
    /// <summary>
    /// Barcode symbologies.
    /// </summary>
    public enum TYPE
    {
        UNSPECIFIED,
        UPCA,
        UPCE,
        EAN13,
        EAN8,
        Standard2of5_Mod10,
        USD8
    }
}
