// Stand-in for the packer's hidden-string tables. The real tables decode strings that the code hides
// from a reader; this stand-in decodes nothing: it returns the id as text, so that a value written and
// read under the same hidden name still meets, and nothing hidden is shown.
namespace zNiI4E5BCtDIeX2ZOu
{
    public static class JvcPLNnlO0s99rHu6y
    {
        public static string HoWxXgoKb(int id) => id.ToString();
    }
}

namespace Resources
{
    public static class StringTable
    {
        public static string HoWxXgoKb(int id) => id.ToString();
    }
}

namespace ResourceLoader
{
    public static class LocalizedText
    {
        public static string HoWxXgoKb(int id) => id.ToString();
    }
}
