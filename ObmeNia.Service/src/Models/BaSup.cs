/*
 * Extends BaseData with four string fields; is_back is a string, not a bool.
 */
namespace ObmeNia.Service.Models
{
    public class BaSup :BaseData
    {
        public string sup_no { get; set;}
        public string sup_name { get; set;}
        public string sup_pym { get; set;}
        public string is_back { get; set;}
    }
}
