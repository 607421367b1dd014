/*
 * Bundles one master record with its detail records into a single data contract, so both are
 * serialized together; the struct only stores the two values.
 */
using System.Runtime.Serialization;
namespace Tiger.MiddleWare.Models
{
    [DataContract]
    public struct W82CoBigBuySheet
    {
        private W82CoBigBuySheetMaster _SheetMaster;
        /// <summary>
        /// An array is a reference, so copies of this struct share one details array; it is null
        /// until set.
        /// </summary>
        private W82CoBigBuySheetDetail[] _SheetDetails;

        [DataMember]
        public W82CoBigBuySheetMaster SheetMaster
        {
            get
            {
                return _SheetMaster;
            }
            set
            {
                _SheetMaster = value;
            }
        }
    
        [DataMember]
        public W82CoBigBuySheetDetail[] SheetDetails
        {
            get
            {
                return _SheetDetails;
            }
            set
            {
                _SheetDetails = value;
            }
        }
    }
}
