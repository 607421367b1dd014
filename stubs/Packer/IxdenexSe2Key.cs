// Stand-in for the hidden-string table that the code reads through IxdenexSe2Key.Se2Key(id). It decodes
// nothing: it returns the id as text, so that a value written and read under the same hidden name still
// meets, and nothing hidden is shown.
namespace Globals.Se2Key
{
    public static class IxdenexSe2Key
    {
        public static string Se2Key(int id) => id.ToString();
    }
}
