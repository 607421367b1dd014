namespace Globals.Enum
{
    /// <summary>
    /// Level of an item query: the style (item) or the barcode (item sub-number).
    /// </summary>
    public enum ItemAndItemSubnoRequestType
    {
        style_no,
        barcode
    }
}
