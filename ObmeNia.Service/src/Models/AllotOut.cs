/*
 * A flat data holder. All fields are strings, including work_date and the three quantities, so any
 * date or number parsing falls to whoever reads them.
 */
namespace ObmeNia.Service.Models
{
    public class AllotOut
    {
        public string flow_i { get; set; }

        public string branch_no { get; set; }

        public string voucher_no { get; set; }

        public string work_date { get; set; }

        public string item_no { get; set; }

        public string allot_qty { get; set; }

        public string wait_qty { get; set; }

        public string real_qty { get; set; }
    }
}
