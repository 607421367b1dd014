namespace Tiger.MiddleWare.Service.BLL
{
    public class ICRMCardResult
    {

        public string cardNo { get; set; }
        public string cardId { get; set; }

        public decimal saccBalance { get; set; }
    }
}
