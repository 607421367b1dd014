namespace Tiger.MiddleWare.Service.BLL
{
    /// <summary>
    /// Fixed values of the licence checks.
    /// </summary>
    internal static class G
    {
        internal static class MagicNumber
        {
            /// <summary>
            /// Put between the add-on serial number and the register number's last four
            /// characters when an add-on registration is checked. The vendor's value is not in
            /// this source; none is put in.
            /// </summary>
            internal const string BIG_VALUE_ADD_SOFT_SEED_SERIAL_FIX_TIME_TAG = "";
        }
    }
}
