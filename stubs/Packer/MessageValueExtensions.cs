// Stand-in for the packer's message-text lookup that the code calls as id.ToMessage().
// It decodes nothing: it returns the id as text, so nothing hidden is shown.
namespace Tiger.Utility
{
    public static class MessageValueExtensions
    {
        public static string ToMessage(this int id) => id.ToString();
    }
}
