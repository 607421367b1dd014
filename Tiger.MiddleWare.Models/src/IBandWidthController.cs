/*
 * Bandwidth settings, an unlimited switch, and a method giving a size for each new connection.
 */
namespace Tiger.MiddleWare.Models
{
    public interface IBandWidthController
    {
        int BandWidth { get; set; }
        int DefaultPackageSize { get; set; }
        int GetSizeForNewConnection();
        bool UnLimitBandWidth { get; set; }
    }
}
