namespace ObmeNia.Service.Models
{
    /// <summary>
    /// Sheet types of the app; the name is the sheet-number prefix the stored procedures take.
    /// </summary>
    public enum SheetType
    {
        AP,
        IO,
        PI,
        PO,
        PPI,
        RI,
        RO,
        SO,
        SS
    }
}
