/*
 * Extends base_request with paging fields: page, pageSize and totalCount.
 */
using ObmeNia.Service.InterFace;

namespace ObmeNia.Service.Request
{
    public class base_achieve_request : base_request 
    {
        public int page { get; set; }
        public int pageSize { get; set; }
        public int totalCount { get; set; }
    }
}
