/*
 * Pairs a value string with a text string, extending BaseData.
 */
namespace ObmeNia.Service.Models
{
    public class Printer : BaseData
    {
        public string value { get; set; }
        public string text { get; set; }
    }
}
