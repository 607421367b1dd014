/*
 * Serves a fixed catalogue of middleware package files for an upgrade flow, and returns each
 * file's bytes from resources embedded in the executing assembly. Before Switch is called,
 * GetAllPublishedFiles returns the first list; after it, the second list, whose entries without a
 * publish time are stamped once with the current time. GetAllPublishedFiles must run before
 * GetFile, because only it sets the list that GetFile searches. GetFile matches on both name and
 * exact publish time, so callers should pass back values taken from the latest listing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Tiger.MiddleWare.Models
{
    public class FileUpgradeDataProvider : IFileUpgradeDataProvider
    {
        /// <summary>
        /// Every entry here has the same publish time and no resource name, so GetFile builds each
        /// resource name from FileName.
        /// </summary>
        private SoftPackageFile[] files1 = new SoftPackageFile[]
        {
            new SoftPackageFile
            {
                Category =1,
                Feature = @"Certificate",
                PublishTime = new DateTime(2020, 1, 1),
                FileName = "Tiger.MiddlewareMdm/Mdm.deb"
            },

            new SoftPackageFile
            {
                Category =1,
                Feature = @"Certificate",
                PublishTime = new DateTime(2020, 1, 1),
                FileName = "Tiger.MiddlewareMdm/Mdm"
            },
            new SoftPackageFile
            {
                Category =1,
                Feature = @"Certificate",
                PublishTime = new DateTime(2020, 1, 1),
                FileName = "Tiger.MiddlewareMdm/Mdm.msi"
            },

            new SoftPackageFile
            {
                Category =2,
                Feature = @"Certificate",
                PublishTime = new DateTime(2020, 1, 1),
                FileName = "Tiger.MiddlewareProxy/Proxy.exe"

            },new SoftPackageFile
            {
                Category =3,
                Feature = @"Certificate",
                PublishTime = new DateTime(2020, 1, 1),
                FileName = "Tiger.MiddlewareLocationStrategy/Location.exe"
            }
        };

        /// <summary>
        /// The Mdm.deb entry names its resource explicitly, and GetFile uses that instead of
        /// FileName. Entries without a publish time get one on the first listing after Switch.
        /// </summary>
        private SoftPackageFile[] files2 = new SoftPackageFile[]
        {
            new SoftPackageFile
            {
                Category =1,
                Feature = @"Certificate",
                FileName = "Tiger.MiddlewareMdm/Mdm.deb",
                ResourceName =  "Tiger.MiddleWare.Updater.Resources.Mdm.deb"
            },
            new SoftPackageFile
            {
                Category =1,
                Feature = @"Certificate",
                PublishTime = new DateTime(2020, 1, 1),
                FileName = "Tiger.MiddlewareMdm/Mdm.msi"
            },

            new SoftPackageFile
            {
                Category =2,
                Feature = @"Certificate",
                PublishTime = new DateTime(2020, 1, 1),
                FileName = "Tiger.MiddlewareProxy/Proxy.exe"
            },new SoftPackageFile
            {
                Category =3,
                Feature = @"Certificate",
                PublishTime = new DateTime(2020, 1, 1),
                FileName = "Tiger.MiddlewareLocationStrategy/Location.exe"
            },new SoftPackageFile
            {
                Category = 1,
                Feature = @"Certificate",
                FileName = "mdmboxclient"
            },new SoftPackageFile
            {
                Category = 1,
                Feature = @"Certificate",
                FileName = "mdmboxclient.exe"
            }
        };

        /// <summary>
        /// Nothing in this class resets it to false, so once set, every later listing returns the
        /// second list.
        /// </summary>
        bool switched = false;
        /// <summary>
        /// Keeps the time stamps fixed across repeated listings; GetFile compares publish times
        /// exactly, so a time that changed between calls would stop matching.
        /// </summary>
        bool timeAttached = false;
        /// <summary>
        /// Stays null until GetAllPublishedFiles runs, and GetFile searches it without a null
        /// check.
        /// </summary>
        SoftPackageFile[] currentFiles;

        /// <summary>
        /// The switch takes effect only on the next GetAllPublishedFiles call; until then GetFile
        /// keeps searching the previous list.
        /// </summary>
        public void Switch()
        {
            switched = true;
        }

        /// <summary>
        /// 获取可用的远端软件信息。
        /// </summary>
        public IEnumerable<PublishedFile> GetAllPublishedFiles()
        {
            if (!switched)
            {
                currentFiles = files1;
                return files1;
            }
            else
            {
                if (!timeAttached)
                {
                    foreach (SoftPackageFile obj in files2)
                    {
                        // default(DateTime) is DateTime.MinValue, which marks an entry that has no
                        // publish time yet.
                        if (obj.PublishTime == default(DateTime))
                        {
                            // This changes the shared entries in place, so every later listing
                            // returns the same stamped times. DateTime.Now is read once per entry,
                            // so stamps may differ slightly.
                            obj.PublishTime = DateTime.Now;
                        }
                    }

                    timeAttached = true;
                }

                currentFiles = files2;
                return files2;

            }

        }

        public byte[] GetFile(string fName, DateTime publishTime)
        {
            // First throws InvalidOperationException when nothing matches. Example: before the
            // switch, "Tiger.MiddlewareMdm/Mdm.deb" with 2020-01-01 matches the first entry.
            var file = currentFiles.First(n => n.FileName == fName && n.PublishTime == publishTime);
            // The name is the assembly name, a dot, then ResourceName if set, otherwise FileName.
            // For the second Mdm.deb entry this gives the assembly name plus
            // ".Tiger.MiddleWare.Updater.Resources.Mdm.deb".
            var resName = Assembly.GetExecutingAssembly().GetName().Name + "." + (file.ResourceName ?? file.FileName);
            using (var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resName))
            {
                // A missing resource gives a null stream, which becomes a null result instead of
                // an exception.
                if (stream == null)
                {
                    return null;
                }

                // The buffer is sized to the whole resource, so the method returns the entire
                // file.
                var arr = new byte[stream.Length];
                stream.Read(arr, 0, arr.Length);
                return arr;
            }

        }



    }
}
