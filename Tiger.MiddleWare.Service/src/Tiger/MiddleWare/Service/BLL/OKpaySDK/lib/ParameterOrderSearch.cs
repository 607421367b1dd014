/*
 * Describes an order-search request. It adds a fixed service value, the earlier request id and a
 * bar code to the shared base fields. It then flattens the whole object into an OKPayData
 * key/value set by reflection. ToPayData reads the current property values, so every field must be
 * set before calling it.
 */
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Tiger.MiddleWare.Service.BLL.OKpaySDK.lib
{
    public class ParameterOrderSearch : ParameterBase
    {
        internal string service
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return "";
            }
        }

        private string _oldRequestId;
        public string oldRequestId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._oldRequestId;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._oldRequestId = value;
            }
        }

        private string _barCode;
        public string barCode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._barCode;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._barCode = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Tiger.MiddleWare.Service.BLL.OkPaySDK.OKPayData ToPayData()
        {
            Tiger.MiddleWare.Service.BLL.OkPaySDK.OKPayData okpayData = new Tiger.MiddleWare.Service.BLL.OkPaySDK.OKPayData();
            // These flags return this class's non-public properties, so the internal service value
            // is exported, along with inherited public properties. Each property name becomes a
            // key exactly as spelled.
            PropertyInfo[] properties = typeof(ParameterOrderSearch).GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            for (int num2 = 0; num2 < properties.Length; num2++)
            {
                PropertyInfo propertyInfo = properties[num2];
                object oldvalue = propertyInfo.GetValue(this, null);
                // Unset properties are skipped instead of being sent as null values.
                if (oldvalue != null)
                {
                    okpayData.SetValue(propertyInfo.Name, oldvalue);
                }
            }
            return okpayData;
        }
    }
}
