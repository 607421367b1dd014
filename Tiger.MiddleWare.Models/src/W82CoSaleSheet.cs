/*
 * Bundles one master record with an array of detail rows, serialized together as one data
 * contract.
 */
using System.Runtime.Serialization;

namespace Tiger.MiddleWare.Models
{
    [DataContract]
    public struct W82CoSaleSheet
    {
        [DataMember]
        public W82CoSaleSheetMaster Master { get; set; }

        [DataMember]
        public W82CoSaleSheetDetail[] Details { get; set; }
    }
}
