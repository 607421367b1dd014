/*
 * Result of a version query: a success flag, the version string, and its size and MD5.
 */
using System;
using System.Web;
using Newtonsoft.Json;

namespace Tiger.MiddleWare.Service.OtherUtility
{
	public struct VersionQueryResult
	{
		public bool Success { get; set; }

        public string Version { get; set; }

        public int Size { get; set; }

        public string Md5 { get; set; }
    }
}
