namespace ObmeNia.Service.Models
{
    /// <summary>
    /// The app's functions, one per right (rights.item holds the number); note is the placeholder
    /// that the login leaves out of the user's list.
    /// </summary>
    public enum func
    {
        note,
        demand,
        purchase,
        purchase_rpt,
        purchase_in,
        purchase_validata_in,
        distri_task,
        picking,
        dtbt_pick_sep,
        dtbt_load_car,
        invty_make,
        branch_recpt,
        item_add,
        item_edit,
        item_edit_price,
        item_rpt,
        collect,
        posSaleBatch,
        posSale,
        clock,
        in_common,
        allocate
    }
}
