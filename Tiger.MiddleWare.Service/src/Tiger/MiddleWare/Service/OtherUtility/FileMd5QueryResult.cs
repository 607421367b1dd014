/*
 * Result of a file MD5 lookup, serialised to JSON under lowercase keys: a success flag, an error,
 * the file size and its MD5 string.
 */
using System.Web;
using Newtonsoft.Json;

namespace Tiger.MiddleWare.Service.OtherUtility
{
	public struct FileMd5QueryResult
	{
		[JsonProperty("success")]
		public bool Success { get; set; }

		[JsonProperty("error")]
		public VersionQueryError Error { get; set; }

        [JsonProperty("size")]
        public int Size { get; set; }

        [JsonProperty("md5")]
        public string Md5 { get; set; }
    }
}
