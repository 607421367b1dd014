/*
 * Serves upgrade packages for several pieces of software. It keeps a concurrent map from software
 * id to a Software object, which holds its versions by version string and marks one of them as
 * latest. The map is built lazily from the data provider's upgrade items on the first query. Each
 * Version is backed by the file packageDirectory/softwareId/version; if that file is missing, it
 * is fetched from the provider and written on first use, then held open for chunked reads.
 * GetPackage returns one chunk whose size comes from the bandwidth controller, behind a 6-byte
 * header: bytes 0–3 hold the payload length, and byte 4 is a limited-bandwidth flag. The
 * provider's Changed event rebuilds the version set of one software, and Dispose closes the open
 * file streams.
 */
namespace Tiger.MiddleWare.Service.OtherUtility
{
    #region 命名空间
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using Tiger.MiddleWare.Models;
    #endregion

    /// <summary>
    /// 软件升级服务
    /// </summary>
    public class SoftUpgradeService : ISoftUpgradeService, IDisposable
    {
        /// <summary>
        /// 空的数据包
        /// </summary>
        private static readonly byte[] EmptyBuffer = new byte[6];

        #region 程序目录
        /// <summary>
        /// Root directory for all packages; Initialize creates it, and each Software creates a
        /// subdirectory named after its id.
        /// </summary>
        private string packageDirectory;
        #endregion

        #region 升级数据提供者
        /// <summary>
        /// 升级数据提供者
        /// </summary>
        private ISoftUpgradeDataProvider provider;
        #endregion

        /// <summary>
        /// 软件版本字典
        /// </summary>
        private ConcurrentDictionary<string, Software> softwareDic;

        /// <summary>
        /// 是否初始化
        /// </summary>
        private bool intilaized;

        #region 带宽限制器
        /// <summary>
        /// 带宽限制器
        /// </summary>
        private IBandWidthController bandController;
        #endregion

        /// <summary>
        /// 创建目录
        /// </summary>
        /// <param name="directory">目录</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void EnsureDirectory(object directory)
        {
            // Takes object, so callers pass a string; any other type throws InvalidCastException
            // here.
            if (!Directory.Exists((string)directory))
            {
                Directory.CreateDirectory((string)directory);
            }
        }

        /// <summary>
        /// 软件升级服务
        /// </summary>
        /// <param name="directory">程序目录</param>
        /// <param name="upgradeDataProvider">升级数据提供接口</param>
        /// <param name="bwController">带宽限制器</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SoftUpgradeService(string directory, ISoftUpgradeDataProvider upgradeDataProvider, IBandWidthController bwController)
        {
            // Only the directory is checked; it is later passed to Path.Combine and Directory
            // calls.
            if (directory == null)
            {
                throw new ArgumentNullException("directory");
            }
            this.packageDirectory = directory;
            this.provider = upgradeDataProvider;
            this.softwareDic = new ConcurrentDictionary<string, Software>();
            // Subscribing here means change events can arrive before any query; the handler
            // initializes first for that reason.
            this.provider.Changed += this.FileProvider_VersionChanged;
            this.bandController = bwController;
        }

        #region 获取最新版本(GetLatestVersion)
        /// <summary>
        /// 获取最新版本
        /// </summary>
        /// <param name="softId">软件标识</param>
        /// <returns>查询结果</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public VersionQueryResult GetLatestVersion(string softId)
        {
            // Cheap unlocked check; Initialize re-checks under a lock, so concurrent first calls
            // build the map only once.
            if (!this.intilaized)
            {
                this.Initialize();
            }
            Software software = null;
            if (!this.softwareDic.TryGetValue(softId, out software))
            {
                // An unknown id returns the type's default value, not an error code, unlike
                // GetPackage, which reports SoftNotFound.
                return default(VersionQueryResult);
            }
            Version newVer = software.Latest;
            // A version whose file was not on disk at construction is uninitialized; Initialize
            // downloads and writes it, so the first query for such a version blocks on the
            // provider.
            if (!newVer.Initialized)
            {
                newVer.Initialize();
            }
            VersionQueryResult result = new VersionQueryResult { Success = true };
            result.Version = newVer.Ver;
            result.Size = newVer.FileSize;
            result.Md5 = newVer.Md5;
            return result;
        }
        #endregion

        #region 获取数据包(GetPackage)
        /// <summary>
        /// 获取数据包
        /// </summary>
        /// <param name="softId">软件标识</param>
        /// <param name="ver">版本号</param>
        /// <param name="startPos">起始位置</param>
        /// <returns>数据包</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public PackageResult GetPackage(string softId, string ver, int startPos)
        {
            // Same lazy start as GetLatestVersion.
            if (!this.intilaized)
            {
                this.Initialize();
            }
            Software software = null;
            Version v = null;
            if (!this.softwareDic.TryGetValue(softId, out software))
            {
                var result = new PackageResult { Success = false };
                result.Error = VersionQueryError.SoftNotFound;
                return result;
            }
            else if (ver == software.Latest.Ver)
            {
                // The latest version is also stored in Versions, so this comparison is a shortcut
                // rather than a separate case.
                v = software.Latest;
            }
            else if (!software.Versions.TryGetValue(ver, out v))
            {
                // The software exists, but this version string is neither the latest nor any
                // listed version.
                var result = new PackageResult { Success = false };
                result.Error = VersionQueryError.VersionNotFound;
                return result;
            }

            //计算大小
            int len = this.bandController.GetSizeForNewConnection() * 1024;
            // The file must be open before GetPackage seeks and reads it.
            if (!v.Initialized)
            {
                v.Initialize();
            }
            // The controller's figure is in KB; e.g. 64 gives len 65536. With FileSize 100000 and
            // startPos 65536, Version.GetPackage clamps this to 34464 bytes and returns 34470
            // bytes with the header. At startPos == FileSize the payload is empty and the header
            // carries 0. If len is 0, only the six-byte header array is returned and no file read
            // happens.
            byte[] buffer = len != 0 ? v.GetPackage(startPos, len) : EmptyBuffer;
            // In unlimited mode header byte 4 is left at 0.
            if (this.bandController.UnLimitBandWidth)
            {
                PackageResult simpleResult = default(PackageResult);
                simpleResult.Success = true;
                simpleResult.Content = buffer;
                return simpleResult;
            }
            else
            {
                // Byte 4 is set to 1 only when bandwidth is limited, so the receiver can tell the
                // two modes apart; bytes 0–3 are the length written by WritePrefix.
                buffer[4] = 1;
                PackageResult result = default(PackageResult);
                result.Success = true;
                result.Content = buffer;
                return result;
            }
        }
        #endregion

        #region 释放(Dispose)
        /// <summary>
        /// 释放
        /// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            // Latest is always also an entry in Versions, so this loop closes every stream
            // reachable from the map.
            foreach (var pv in this.softwareDic.Values)
            {
                foreach (Version ver in pv.Versions.Values)
                {
                    ver.Dispose();
                }
            }
        }
        #endregion

        #region 初始化(Initialize)
        /// <summary>
        /// 初始化
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Initialize()
        {
            // Fast path once initialized; the second check at 204 covers threads that waited on
            // the lock while another thread finished.
            if (this.intilaized)
            {
                return;
            }
            // The service instance itself is the lock object.
            lock (this)
            {
                if (this.intilaized)
                {
                    return;
                }
                // The root must exist before the Software constructors create their subdirectories
                // beneath it.
                EnsureDirectory(this.packageDirectory);
                foreach (UpgradeItem item in this.provider.GetUpgradeItems())
                {
                    // One bad item aborts the whole pass. The flag stays false, so the next call
                    // retries, and any items already added are replaced by indexer assignment.
                    if (Array.IndexOf(item.AvailableVersions, item.LatestVersion) == -1)
                    {
                        throw new Exception("最新版本中的可用版本不存在");
                    }
                    // The constructor creates the software's subdirectory if needed.
                    Software packageItem = new Software(item.SoftwareId, Path.Combine(this.packageDirectory, item.SoftwareId));
                    string[] versions = item.AvailableVersions;
                    for (int i = 0; i < versions.Length; i++)
                    {
                        // The constructor opens the version file if it already exists; otherwise
                        // the download is deferred until first use.
                        Version version = new Version(this.provider, packageItem, versions[i]);
                        // Add throws ArgumentException if AvailableVersions lists the same string
                        // twice.
                        packageItem.Versions.Add(versions[i], version);
                        if (versions[i] == item.LatestVersion)
                        {
                            packageItem.SetLatest(version);
                        }
                    }
                    // Indexer assignment, so a repeated software id keeps the last item.
                    this.softwareDic[item.SoftwareId] = packageItem;
                }
                // Set only after every item is stored, so callers taking the unlocked fast path
                // see a complete map.
                this.intilaized = true;
            }

        }
        #endregion

        #region 升级数据提供者改变处理(FileProvider_VersionChanged)
        /// <summary>
        /// 升级数据提供者改变处理
        /// </summary>
        /// <param name="sender">发送者</param>
        /// <param name="e">事件参数</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void FileProvider_VersionChanged(object sender, VersionChangedEventArgs e)
        {
            // The event may fire before any query has triggered initialization.
            if (!this.intilaized)
            {
                this.Initialize();
            }
            // Fetches the current item for just this id, not the whole list.
            var itm = this.provider.GetUpgradeItem(e.SoftWareId);
            Software software = null;
            if (this.softwareDic.TryGetValue(e.SoftWareId, out software))
            {
                // The copy is edited and then swapped in via Reset, so threads reading the current
                // dictionary never see it change mid-lookup.
                var versions = new Dictionary<string, Version>(software.Versions);
                string[] oldVersions = System.Linq.Enumerable.ToArray(software.Versions.Keys);
                // Set difference in each direction. E.g. old {1.0, 1.1} and available {1.1, 1.2}
                // give added {1.2} and removed {1.0}; 1.1 keeps its existing Version and open
                // stream.
                string[] newVersions = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Where(itm.AvailableVersions, pr => !System.Linq.Enumerable.Contains(oldVersions, pr)));
                string[] removedVersions = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Where(oldVersions, ps => !System.Linq.Enumerable.Contains(itm.AvailableVersions, ps)));
                foreach (var added in newVersions)
                {
                    Version vs = new Version(this.provider, software, added);
                    versions.Add(vs.Ver, vs);
                }
                foreach (var z in removedVersions)
                {
                    versions.Remove(z);
                }
                // Swaps the reference; the old dictionary is not modified.
                software.Reset(versions);
                // The indexer throws KeyNotFoundException if LatestVersion is not in the new set,
                // because this path has no check like Initialize's.
                if (software.Latest.Ver != itm.LatestVersion)
                {
                    software.SetLatest(software.Versions[itm.LatestVersion]);
                }
            }
            else
            {
                // A software id not seen before is built the same way Initialize builds one.
                string directory = Path.Combine(this.packageDirectory, itm.SoftwareId);
                software = new Software(e.SoftWareId, directory);
                foreach (var ver in itm.AvailableVersions)
                {
                    Version newVer = new Version(this.provider, software, ver);
                    software.Versions.Add(ver, newVer);
                    if (ver == itm.LatestVersion)
                    {
                        // If LatestVersion is not among AvailableVersions, Latest stays null for
                        // this software.
                        software.SetLatest(newVer);
                    }
                }
                // Indexer assignment replaces any entry added concurrently for the same id.
                this.softwareDic[e.SoftWareId] = software;
            }
        }
        #endregion

        #region Software
        /// <summary>
        /// 软件
        /// </summary>
        private class Software
        {
            #region 版本集合
            /// <summary>
            /// Replaced wholesale by Reset rather than edited in place during change handling.
            /// </summary>
            private Dictionary<string, Version> versions;
            #endregion

            #region 构造函数(Software)
            /// <summary>
            /// 软件
            /// </summary>
            /// <param name="id">软件标识</param>
            /// <param name="directory">目录</param>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public Software(string id, string directory)
            {
                this.Id = id;
                this.Directory = directory;
                // Creates the subdirectory so that Version files can be written there later.
                EnsureDirectory(directory);
                this.versions = new Dictionary<string, Version>();
            }
            #endregion

            /// <summary>
            /// 软件标识
            /// </summary>
            public string Id { get; private set; }

            /// <summary>
            /// 目录
            /// </summary>
            public string Directory { get; private set; }

            /// <summary>
            /// 最新版本
            /// </summary>
            public Version Latest { get; private set; }

            /// <summary>
            /// 历史版本
            /// </summary>
            public Dictionary<string, Version> Versions
            {
                get
                {
                    // Returns the current dictionary; a caller holding it keeps the old set after
                    // a Reset.
                    return this.versions;
                }
            }

            /// <summary>
            /// 设置最新版本
            /// </summary>
            /// <param name="v">版本</param>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetLatest(Version v)
            {
                this.Latest = v;
            }

            /// <summary>
            /// 重置版本集合
            /// </summary>
            /// <param name="newVersions">新的版本集合</param>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void Reset(Dictionary<string, Version> newVersions)
            {
                // Only the reference changes; Latest is left as is and must be updated separately.
                this.versions = newVersions;
            }
        }
        #endregion

        #region Version
        /// <summary>
        /// 版本
        /// </summary>
        private class Version : IDisposable
        {
            #region 构造函数(Version)
            /// <summary>
            /// 软件版本
            /// </summary>
            /// <param name="dataProvider">数据提供接口</param>
            /// <param name="soft">软件</param>
            /// <param name="ver">版本号</param>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public Version(ISoftUpgradeDataProvider dataProvider, Software soft, string ver)
            {
                this.Ver = ver;
                this.Software = soft;
                this.provider = dataProvider;
                // Loading at construction means versions already on disk are usable without
                // calling the provider.
                this.LoadFile();
            }
            #endregion

            #region 加载文件(LoadFile)
            /// <summary>
            /// 加载文件
            /// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private void LoadFile()
            {
                // The file name is the version string itself, inside the software's directory.
                string path = Path.Combine(this.Software.Directory, this.Ver);
                if (!File.Exists(path))
                {
                    // Stays uninitialized with no stream; InitializeCore downloads the file later.
                    return;
                }
                // The stream stays open until Dispose, and GetPackage reuses it for every chunk.
                this.fs = new FileStream(path, FileMode.Open, FileAccess.Read);
                // The hash must start from byte 0.
                this.fs.Position = 0;
                this.Md5 = this.fs.GetMD5();
                // The length is cast to int, so FileSize and every offset stay in int range.
                this.FileSize = (int)this.fs.Length;
                // Set last, so Initialized turns true only after Md5 and FileSize are filled in.
                this.initialized = true;
            }
            #endregion

            #region 实际初始化(InitializeCore)
            /// <summary>
            /// 实际初始化
            /// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

            private void InitializeCore()
            {
                // Re-checked here because Initialize's first check is outside the lock.
                if (this.initialized)
                {
                    return;
                }
                // Fetches the whole file into memory and overwrites any file already at that path.
                byte[] bytes = this.provider.GetFile(this.Software.Id, this.Ver);
                File.WriteAllBytes(Path.Combine(this.Software.Directory, this.Ver), bytes);
                // Reopens the freshly written file to set the stream, Md5, FileSize and the flag.
                this.LoadFile();
            }
            #endregion

            #region 初始化(Initialize)
            /// <summary>
            /// 初始化
            /// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

            public void Initialize()
            {
                if (this.initialized)
                {
                    return;
                }
                // The lock is per version, so downloads of different versions can run in parallel.
                lock (this)
                {
                    this.InitializeCore();
                }
            }
            #endregion

            #region 写入前缀(WritePrefix)
            /// <summary>
            /// 写入前缀
            /// </summary>
            /// <param name="buffer">缓冲区</param>
            /// <param name="count">读取字节数</param>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

            private void WritePrefix(byte[] buffer, int count)
            {
                // BitConverter uses machine byte order; on a little-endian machine 34464 (0x86A0)
                // becomes A0 86 00 00 in bytes 0–3.
                byte[] countBytes = BitConverter.GetBytes(count);
                for (int i = 3; i >= 0; i--)
                {
                    buffer[i] = countBytes[i];
                }
            }
            #endregion

            #region 获取数据包(GetPackage)
            /// <summary>
            /// 获取数据包
            /// </summary>
            /// <param name="startPos">起始位置</param>
            /// <param name="count">读取字节数</param>
            /// <returns>托管字节数组</returns>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public byte[] GetPackage(int startPos, int count)
            {
                // startPos equal to FileSize is allowed and yields an empty payload.
                if (startPos < 0 || startPos > this.FileSize)
                {
                    throw new ArgumentOutOfRangeException("startPos");
                }
                // Trims the read to the bytes left after startPos.
                if (count > this.FileSize - startPos)
                {
                    count = this.FileSize - startPos;
                }
                // The first six bytes are reserved for the header; bytes 4 and 5 start at zero.
                byte[] buffer = new byte[count + 6];
                // The stream is shared by all callers of this version, so seek and read must not
                // interleave.
                lock (this)
                {
                    this.fs.Seek(startPos, SeekOrigin.Begin);
                    // The payload goes in at offset 6, after the header.
                    this.fs.Read(buffer, 6, count);
                }
                // Runs outside the lock because the buffer belongs to this call only.
                this.WritePrefix(buffer, count);
                return buffer;
            }
            #endregion

            #region 释放(Dispose)
            /// <summary>
            /// 释放
            /// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

            public void Dispose()
            {
                // fs is null when the file was never present and never downloaded.
                if (this.fs != null)
                {
                    this.fs.Close();
                }
            }
            #endregion

            #region 软件(Software)
            /// <summary>
            /// 软件
            /// </summary>
            public Software Software { get; private set; }
            #endregion

            #region 版本(Ver)
            /// <summary>
            /// 版本
            /// </summary>
            public string Ver { get; private set; }
            #endregion

            #region 已初始化(Initialized)
            /// <summary>
            /// 已初始化
            /// </summary>
            public bool Initialized
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get
                {
                    // Read by callers without locking as a fast check before calling Initialize.
                    return this.initialized;
                }
            }
            #endregion

            #region 文件大小(FileSize)
            /// <summary>
            /// 文件大小
            /// </summary>
            public int FileSize { get; private set; }
            #endregion

            #region 文件Md5(Md5)
            /// <summary>
            /// 文件Md5
            /// </summary>
            public string Md5 { get; private set; }
            #endregion

            #region 已初始化
            /// <summary>
            /// 已初始化
            /// </summary>
            private bool initialized;
            #endregion

            #region 文件流
            /// <summary>
            /// 文件流
            /// </summary>
            private FileStream fs;
            #endregion

            #region 升级数据提供者
            /// <summary>
            /// 升级数据提供者
            /// </summary>
            private ISoftUpgradeDataProvider provider;
            #endregion
        }
        #endregion
    }
}
