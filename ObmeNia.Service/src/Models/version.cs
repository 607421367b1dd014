namespace ObmeNia.Service.Models
{
    /// <summary>
    /// App editions; the name is what ocs.version holds for a licensed edition.
    /// </summary>
    public enum version
    {
        WarehouseOperator_W56,
        Sale_W57,
        Distribution_W58
    }
}
