// Stand-in for the packer's runtime half of ResourceResolver (its members were not kept by the
// decompiler). Nothing is packed here, so these hooks load and decode nothing.
namespace Tiger.MiddleWare.UI.Encrypt
{
    internal partial class ResourceResolver
    {
        /// <summary>
        /// Where a packed length is read from.
        /// </summary>
        internal enum zLmFVG97bnVn0M7UVW
        {
            FromStart,
            FromOffset
        }

        /// <summary>
        /// Would load the packed resource assembly; there is none, so nothing is loaded.
        /// </summary>
        private static void WIci3S9ZW4()
        {
        }

        internal partial class BufferCodec
        {
            /// <summary>
            /// Would read a packed length; there is no packed data, so the length is 0.
            /// </summary>
            private static uint uMSiJ5VWRQ(object a, uint b, zLmFVG97bnVn0M7UVW c)
            {
                return 0;
            }

            /// <summary>
            /// Packer constructor hook; does nothing.
            /// </summary>
            private static void K2FxB9Ywr7dfWnngSypK(object a)
            {
            }

            /// <summary>
            /// Would pack a buffer; nothing is packed here, so no bytes are written.
            /// </summary>
            private static uint womiWNZ7La(object a, uint b, object c, uint d)
            {
                return 0;
            }

            /// <summary>
            /// Would unpack a buffer; there is no packed data, so no bytes are written.
            /// </summary>
            private static uint GDMiR5eoLU(object a, uint b, object c)
            {
                return 0;
            }
        }
    }
}
