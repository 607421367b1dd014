/*
 * Holds one detail line of a sheet as plain settable properties. Quantities, price and unit factor
 * are kept as strings. Only the production and validity dates and the shelf days are typed, as
 * nullable values, so a missing value stays null rather than falling back to a default.
 */
using System.ServiceModel;
using System.ServiceModel.Web;
using ObmeNia.Service.InterFace;
namespace ObmeNia.Service.Request {
    public class query_sheet_detail {
        public string flow_id { get; set; }
        public string sheet_no { get; set; }
        public string line_no { get; set; }
        public string item_no { get; set; }
        public string item_subno { get; set; }
        public string item_name { get; set; }
        public string item_size { get; set; }
        public string unit_info { get; set; }
        public string unit_factor { get; set; }
        public string price { get; set; }
        public string order_qty { get; set; }
        public string real_qty { get; set; }
        public string other1 { get; set; }
        public System.DateTime? produce_date { get; set; }
        public System.DateTime? valid_date { get; set; }
        public System.Int32? shelf_day { get; set; }
    }
}
