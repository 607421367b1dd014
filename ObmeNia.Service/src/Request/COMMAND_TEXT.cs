namespace ObmeNia.Service.Request
{
    /// <summary>
    /// SQL of the login request; the caller fills in the escaped values.
    /// </summary>
    public static class COMMAND_TEXT
    {
        /// <summary>
        /// The operator {0} with the encrypted password {1}.
        /// </summary>
        public const string SELECT_USER = "select * from tamo where oper_id = '{0}' and password = '{1}'";

        /// <summary>
        /// The machine sign keys of serial number {0} and edition {1}.
        /// </summary>
        public const string GET_IOS_VERIFYSIGN = "select signkey from variable where serial_no = '{0}' and version = '{1}'";
    }
}
