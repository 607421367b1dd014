/*
 * Two patch kinds, numbered from one, so zero names no member.
 */
namespace Tiger.MiddleWare.Models
{
    public enum FileCategory
    {
        前台补丁=1,
        后台补丁=2
    }
  
}
