namespace ObmeNia.Service.Models
{
    /// <summary>
    /// Two-letter sheet-number prefixes of the POS batch sale kinds.
    /// </summary>
    public static class SheetKind
    {
        public const string OD = "OD";
        public const string PD = "PD";
        public const string BN = "BN";
    }
}
