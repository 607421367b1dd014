namespace Globals
{
    /// <summary>
    /// Virtual paths of the web site's resources.
    /// </summary>
    public static class PathResource
    {
        /// <summary>
        /// Folder of the item photos.
        /// </summary>
        public const string tiger_photo_path = "~/tiger_photo/";
    }
}
