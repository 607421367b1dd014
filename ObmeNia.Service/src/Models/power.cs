/*
 * Holds two plain value types: power pairs a func with a string value given to its constructor,
 * and m_power holds two strings.
 */
namespace ObmeNia.Service.Models
{
    public class power
    {
        public power(func func_, string power_)
        {
            this.func = func_;
            this.value = power_;
        }
        public func func { get; set; }
        public string value {get;set;}
         
    }
    public class m_power
    {
        public string m { set; get; }
        public string power { set; get; }
        public m_power()
        {
        }
    }
   
}
