// Stand-in for the packer's localized-string lookup that the code calls as id.GetLocalizeValue().
// It decodes nothing: it returns the id as text, so that a value written and read under the same
// hidden name still meets, and nothing hidden is shown.
namespace Tiger.Utility
{
    public static class LocalizeValueExtensions
    {
        public static string GetLocalizeValue(this int id) => id.ToString();
    }
}
