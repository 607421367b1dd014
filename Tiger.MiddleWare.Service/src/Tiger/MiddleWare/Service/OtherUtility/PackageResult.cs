/*
 * Result of a package request: a success flag and an error, plus raw package bytes that JSON
 * serialisation leaves out.
 */
using System.Web;
using Newtonsoft.Json;

namespace Tiger.MiddleWare.Service.OtherUtility
{
	public struct PackageResult
	{
		public bool Success { get; set; }

		public VersionQueryError Error { get; set; }

        [JsonIgnore]
        public byte[] Content { get; set; }
    }
}
