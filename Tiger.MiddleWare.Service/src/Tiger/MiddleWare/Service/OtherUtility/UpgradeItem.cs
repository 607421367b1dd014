/*
 * Describes the upgrades for one software id: the versions on offer and the newest one.
 */
using System.Web;

namespace Tiger.MiddleWare.Service.OtherUtility
{
	public class UpgradeItem
	{
		public string SoftwareId { get; set; }

        public string[] AvailableVersions { get; set; }

        public string LatestVersion { get; set; }
    }
}
