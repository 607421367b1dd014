namespace RuntimeBinding
{
    internal partial class DelegateBinder
    {
        /// <summary>
        /// The packer's per-instance hook; the stand-in runtime does nothing here.
        /// </summary>
        private static void kPxOm3yqrONael3ZqT8t(object instance)
        {
        }
    }
}
