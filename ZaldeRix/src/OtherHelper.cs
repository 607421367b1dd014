using System;
using System.IO;
using System.Management;
using System.Net;
using System.Runtime.CompilerServices;

namespace ZaldeRix
{
	public static class OtherHelper
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetGuid()
		{
			string text = "";
			try
			{
				// Concatenates every processor's ProcessorId. A failure on any lookup stops
				// collection, and the text gathered so far is returned.
				ManagementObjectCollection.ManagementObjectEnumerator enumerator = new ManagementClass("Win32_Processor").GetInstances().GetEnumerator();
				try
				{
					while (enumerator.MoveNext())
					{
						ManagementObject managementObject = (ManagementObject)enumerator.Current;
						text = text + managementObject["ProcessorId"].ToString();
					}
				}
				finally
				{
					if (enumerator != null)
					{
						((IDisposable)enumerator).Dispose();
					}
				}
				enumerator = new ManagementClass("win32_bios").GetInstances().GetEnumerator();
				try
				{
					while (enumerator.MoveNext())
					{
						ManagementObject managementObject2 = (ManagementObject)enumerator.Current;
						text = string.Concat(text, managementObject2["SerialNumber"].ToString());
					}
				}
				finally
				{
					if (enumerator != null)
					{
						((IDisposable)enumerator).Dispose();
					}
				}
				// Returns right after the first disk's Model, so Win32_PhysicalMedia is read only
				// when no disk drive instance exists.
				enumerator = new ManagementClass("Win32_DiskDrive").GetInstances().GetEnumerator();
				try
				{
					while (enumerator.MoveNext())
					{
						ManagementObject managementObject3 = (ManagementObject)enumerator.Current;
						text = text + managementObject3.Properties["Model"].Value.ToString();
						return text;
					}
				}
				finally
				{
					if (enumerator != null)
					{
						((IDisposable)enumerator).Dispose();
					}
				}
				enumerator = new ManagementClass("Win32_PhysicalMedia").GetInstances().GetEnumerator();
				try
				{
					while (enumerator.MoveNext())
					{
						ManagementObject managementObject4 = (ManagementObject)enumerator.Current;
						// Skips media with no serial, so one empty entry does not end the loop.
						if (managementObject4.Properties["SerialNumber"].Value == null)
						{
							continue;
						}
						text = text + managementObject4.Properties["SerialNumber"].Value.ToString();
					}
				}
				finally
				{
					if (enumerator != null)
					{
						((IDisposable)enumerator).Dispose();
					}
				}
			}
			catch (Exception)
			{
			}
			finally
			{
				// Runs even after a failure, keeping the fingerprint at 100 characters or fewer
				// when it reaches the final return.
				if (text.Length > 100)
				{
					text = text.Substring(0, 100);
				}
			}
			return text;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string getip()
		{
			// Stays the loopback address when the lookup fails or finds no dotted address.
			string ip = "127.0.0.1";
			try
			{
				var b = Dns.GetHostName();
				IPAddress[] addressList = Dns.GetHostEntry(Dns.GetHostName()).AddressList;
				for (int i = 0; i < addressList.Length; i++)
				{
					// Only dotted (IPv4-form) addresses qualify, and the first one in resolver
					// order wins.
					if (addressList[i].ToString().Contains("."))
					{
						ip = addressList[i].ToString();
						break;
					}
				}
			}
			catch
			{
			}
			return ip;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetMAC()
		{
			try
			{
				// Returns empty when no adapter has IP enabled.
				string mac = "";
				ManagementObjectCollection.ManagementObjectEnumerator enumerator = new ManagementClass("Win32_NetworkAdapterConfiguration").GetInstances().GetEnumerator();
				try
				{
					while (enumerator.MoveNext())
					{
						ManagementObject managementObject = (ManagementObject)enumerator.Current;
						// Takes the MAC of the first IP-enabled adapter in enumeration order.
						if ((bool)managementObject["IPEnabled"])
						{
							mac = managementObject["MacAddress"].ToString();
							managementObject.Dispose();
							break;
						}
					}
				}
				finally
				{
					if (enumerator != null)
					{
						((IDisposable)enumerator).Dispose();
					}
				}
				return mac;
			}
			catch
			{
				// Returns this fixed text instead of throwing, so callers must not treat the
				// result as a MAC.
				return "system generation error";
			}
		}
		/// <summary>
		/// Errors are swallowed, so a failure can leave the folder partly deleted with no signal to
		/// the caller.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void DelectDir(string srcPath)
		{
			try
			{
				DirectoryInfo directoryInfo = new DirectoryInfo(srcPath);
				FileSystemInfo[] entries = directoryInfo.GetFileSystemInfos();
				for (int i = 0; i < entries.Length; i++)
				{
					FileSystemInfo fileSystemInfo = entries[i];
					if (fileSystemInfo is DirectoryInfo)
					{
						Directory.Delete(fileSystemInfo.FullName, true);
					}
					else
					{
						File.Delete(fileSystemInfo.FullName);
					}
				}
				// The folder is empty by now, so a non-recursive delete is enough.
				Directory.Delete(srcPath);
			}
			catch (Exception)
			{
			}
		}
	}
}
