// Stand-in for the packer's runtime half of ModuleTokens: its constructor hook does nothing here.
namespace Tiger.MiddleWare.UI.Encrypt
{
    internal partial class ModuleTokens
    {
        /// <summary>
        /// Packer constructor hook; does nothing.
        /// </summary>
        private static void rJIxxPYF3Fd1yprvxq30(object a)
        {
        }
    }
}
