// Stand-in for the packer's runtime half of LoaderInit: its constructor hook does nothing here.
namespace Tiger.MiddleWare.UI.Encrypt
{
    internal partial class LoaderInit
    {
        /// <summary>
        /// Packer constructor hook; does nothing.
        /// </summary>
        private static void KwbRjLYFyZfqhqEK7u9C(object a)
        {
        }
    }
}
