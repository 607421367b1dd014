/*
 * Pairs a parameter number with a name as a serializable data contract; both properties are plain
 * stores with no checks, and an unset instance has both values null.
 */
using System.Runtime.Serialization;

namespace Tiger.MiddleWare.Models
{
    [DataContract]
    public struct W82ParameterInfo
    {
        private string _ParameterNo;
        private string _ParameterName;
    
        [DataMember]
        public string ParameterNo
        {
            get
            {
                return _ParameterNo;
            }
            set
            {
                _ParameterNo = value;
            }
        }
    
        [DataMember]
        public string ParameterName
        {
            get
            {
                return _ParameterName;
            }
            set
            {
                _ParameterName = value;
            }
        }
    
    }
}
