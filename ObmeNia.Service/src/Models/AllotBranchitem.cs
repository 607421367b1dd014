/*
 * Carries one branch-and-item row with its AllotOut detail rows; every scalar, quantities
 * included, is a string.
 */
namespace ObmeNia.Service.Models
{
    public class AllotBranchItem
    {
        public string branch_no { get; set; }

        public string item_no { get; set; }

        public string item_name { get; set; }

        public string pym { get; set; }

        public string item_subno { get; set; }

        public string allot_qty { get; set; }

        public string allot_pack { get; set; }

        /// <summary>
        /// Null until assigned; nothing here fills it.
        /// </summary>
        public AllotOut[] detail { get; set; }
    }
}
