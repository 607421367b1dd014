namespace Tiger.MiddleWare.Service.BLL
{
    public class ICRMCardResult
    {

        public string cardNo { get; set; }
        public string cardId { get; set; }

        public decimal saccBalance { get; set; }

        /// <summary>
        /// 余额, as the member query names it.
        /// </summary>
        public decimal balance { get; set; }
    }
}
