/*
 * Serves published upgrade files to clients in chunks, keeping one copy of each file version on
 * disk under the package directory and holding it open for reading. A timer re-reads the published
 * list from the data provider; each refresh builds a new name-to-cache dictionary, reuses entries
 * whose publish time is unchanged, and starts a background thread that downloads and opens any
 * missing files. Files of replaced versions, and the directories of names no longer published, are
 * deleted afterwards. Requests look a name up, check that the version matches its publish ticks,
 * then read a chunk sized by the bandwidth controller or return the file's MD5 and size.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Tiger.MiddleWare.Models;
using System.Runtime.CompilerServices;


namespace Tiger.MiddleWare.Service.OtherUtility
{
    public class FileUpgradeService : IFileUpgradeService, IDisposable
    {
        /// <summary>
        /// A header holding a length of 0 and no payload, returned when the bandwidth controller
        /// allows zero bytes.
        /// </summary>
        static readonly byte[] EmptyBuffer = new byte[6];

        private IFileUpgradeDataProvider dataProvider;
        private IBandWidthController bandController;
        private String packageDirectory;
        /// <summary>
        /// Sorted snapshot from the last refresh; it is null only before the first refresh.
        /// </summary>
        private FileDescription[] allFiles = null;

        /// <summary>
        /// Filter results keyed by category mask; cleared whenever a refresh changes the file list.
        /// </summary>
        private ConcurrentDictionary<int, FileDescription[]> fileDescCache;
        /// <summary>
        /// Keyed by file name, and swapped for a whole new dictionary on refresh rather than
        /// changed in place.
        /// </summary>
        private Dictionary<string, FileCache> filesCache;
        private Timer timer;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public FileUpgradeService(string directory, int updatePeriodMs, IFileUpgradeDataProvider upgradeDataProvider, IBandWidthController bwController)
        {
            fileDescCache = new ConcurrentDictionary<int, FileDescription[]>();
            bandController = bwController;
            if (directory == null)
                throw new ArgumentNullException();
            packageDirectory = directory;
            dataProvider = upgradeDataProvider;
            // The first refresh runs synchronously, so allFiles and filesCache are set before the
            // constructor returns.
            RefreshFiles(null);
            // The period is multiplied by 60000, so a value of 5 gives 300000 ms between
            // refreshes.
            timer = new Timer(new TimerCallback(RefreshFiles), null, updatePeriodMs * 60 * 1000, updatePeriodMs * 60 * 1000);
        }

        /// <summary>
        /// One published version of one file, backed by a read stream that stays open until
        /// Dispose.
        /// </summary>
        class FileCache
        {
            private bool initialized = false;
            FileStream fs;
            IFileUpgradeDataProvider provider;
            FileUpgradeService service;
            FileDescription fDesc;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public FileCache(IFileUpgradeDataProvider dataProvider, FileDescription desc, FileUpgradeService svc)
            {
                this.service =svc;
                this.provider = dataProvider;
                fDesc = desc;
                // This only opens a file that is already on disk; otherwise the entry stays
                // uninitialized until Initialize downloads it.
                LoadFile();
            }

            public FileDescription Description
            {
                get { return fDesc; }
            }

            public long Time
            {
                get { return fDesc.Time; }
            }

            public bool Initialized
            {
                get { return initialized; }
            }

            public int FileSize { get; private set; }

            public string Md5 { get; private set; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            void LoadFile()
            {
                var path = service.GetFileName(fDesc);
                if (!System.IO.File.Exists(path))
                    return;
                fs = new System.IO.FileStream(path, FileMode.Open, FileAccess.Read);
                fs.Position = 0;
                Md5 = PackageServiceExtention.GetMD5(fs);
                // The cast to int means lengths above int.MaxValue do not fit.
                FileSize = (int)fs.Length;
                initialized = true;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            void InitializeCore()
            {
                if (initialized)
                    return;
                // Time holds the publish time's ticks; FromBinary on a value with no kind bits
                // gives a DateTime with those same ticks. A null buffer leaves the entry
                // uninitialized, and callers then report an error.
                byte[] buffer = provider.GetFile(fDesc.Name, DateTime.FromBinary(Time));
                if (buffer == null)
                    return;
                var fileName = service.GetFileName(fDesc);
                var dname = Path.GetDirectoryName(fileName);
                if (System.IO.Directory.Exists(dname) == false)
                    System.IO.Directory.CreateDirectory(dname);
                // The bytes are written first, then LoadFile opens and hashes the new file.
                System.IO.File.WriteAllBytes(fileName, buffer);
                LoadFile();
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Initialize()
            {
                // The unlocked check skips the lock on the common path; InitializeCore checks
                // again inside the lock, so the background thread and a request cannot both
                // download the same file.
                if (initialized)
                    return;
                lock (this)
                {
                    InitializeCore();
                }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            void WritePrefix(byte[] buffer, int count)
            {
                // Bytes 0 to 3 get the payload length in BitConverter's platform byte order; on a
                // little-endian machine 1024 becomes 00 04 00 00. Bytes 4 and 5 stay 0 here.
                byte[] len = BitConverter.GetBytes(count);
                for (int j = 3; j >= 0; j--)
                    buffer[j] = len[j];
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public byte[] GetPackage(int startPos, int count)
            {
                if (!initialized)
                    Initialize();
                if (!initialized)
                    return null;
                // Clamps the last chunk: with FileSize 3000, startPos 2048 and count 1024, count
                // becomes 952 and the buffer 958 bytes. With startPos equal to FileSize only the
                // header is returned.
                if (startPos + count > FileSize)
                    count = FileSize - startPos;
                byte[] buffer = new byte[count + 6];
                // Seek and Read share one stream, so the pair runs under the same lock as
                // Initialize and Dispose to keep concurrent requests from moving the position
                // between them.
                lock (this)
                {
                    fs.Seek(startPos, SeekOrigin.Begin);
                    fs.Read(buffer, 6, count);
                }
                WritePrefix(buffer, count);
                return buffer;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public FileMd5QueryResult StartGetFile()
            {
                FileMd5QueryResult result;
                if (!initialized)
                    Initialize();
                // An uninitialized entry is a file that could not be fetched or opened, reported
                // as ServerError.
                if (!initialized)
                {
                    result = new FileMd5QueryResult();
                    result.Success = false;
                    result.Error = VersionQueryError.ServerError;
                    return result;
                }
                result = new FileMd5QueryResult();
                result.Success = true;
                result.Md5 = Md5;
                result.Size = FileSize;
                return result;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Dispose()
            {
                // Taking the lock makes disposal wait for any read in progress.
                lock (this)
                {
                    if (fs != null)
                        fs.Dispose();
                }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void DeleteFileAndDispose()
            {
                Dispose();
                System.IO.File.Delete(service.GetFileName(fDesc));
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void DeleteDirectoryAndDispose()
            {
                Dispose();
                // Removes every version of the name, used when the name has left the published
                // list.
                System.IO.Directory.Delete(service.GetDirectory(fDesc), true);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal void ReplaceFileDesc(FileDescription desc)
            {
                // Keeps the open stream but takes the new Category and Feature, used when the name
                // and time are unchanged.
                fDesc = desc;
            }
        }

        /// <summary>
        /// Compares position by position, which relies on RefreshFiles sorting both arrays the same
        /// way; two lists that differ only in order count as different.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool FilesEqual(FileDescription[] array1, FileDescription[] array2)
        {
            if (array1.Length != array2.Length)
                return false;
            for (int i = 0; i < array1.Length; i++)
            {
                var desc = array1[i];
                var desc2 = array2[i];
                if (desc.Name != desc2.Name)
                    return false;
                if (desc.Category != desc2.Category)
                    return false;
                if (desc.Feature != desc2.Feature)
                    return false;
                if (desc.Time != desc2.Time)
                    return false;
            }
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            // The timer is stopped first so no refresh replaces filesCache while its streams are
            // being closed.
            timer.Dispose();
            if (filesCache == null)
                return;
            Thread.Sleep(50);
            FileCache[] files = filesCache.Values.ToArray();
            for (int i = 0; i < files.Length; i++)
                files[i].Dispose();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PackageResult GetFile(string fName, long ver, int startPos)
        {
            FileCache f;
            PackageResult result;
            // An unknown name gives SoftNotFound, and a known name whose publish ticks differ from
            // ver gives VersionNotFound.
            if (filesCache.TryGetValue(fName, out f) == false)
            {
                result = new PackageResult();
                result.Success = false;
                result.Error = VersionQueryError.SoftNotFound;
                return result;
            }
            if (f.Time != ver)
            {
                result = new PackageResult();
                result.Success = false;
                result.Error = VersionQueryError.VersionNotFound;
                return result;
            }
            byte[] buffer;
            // The controller's value is in KB, so 64 allows at most 65536 payload bytes per call.
            var count = bandController.GetSizeForNewConnection() * 1024;
            if (count == 0)
                buffer = EmptyBuffer;
            else
                buffer = f.GetPackage(startPos, count);
            if (buffer == null)
            {
                result = new PackageResult();
                result.Success = false;
                result.Error = VersionQueryError.ServerError;
                return result;
            }
            if (bandController.UnLimitBandWidth == false)
                buffer[4] = 1;
            result = new PackageResult();
            result.Success = true;
            result.Error = VersionQueryError.None;
            result.Content = buffer;
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public FileDescription[] GetFileDescriptions(int category)
        {
            // Matching uses any shared bit, so category 3 returns files whose Category includes
            // bit 1 or bit 2. The result is cached until the next changing refresh clears it.
            return fileDescCache.GetOrAdd(category, c => allFiles.Where(f => (f.Category & c) > 0).ToArray());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public FileMd5QueryResult StartGetFile(string fName, long ver)
        {
            FileCache f = null;
            FileMd5QueryResult result;
            if (filesCache.TryGetValue(fName, out f) == false)
            {
                result = new FileMd5QueryResult();
                result.Success = false;
                result.Error = VersionQueryError.SoftNotFound;
                return result;
            }
            if (f.Time != ver)
            {
                result = new FileMd5QueryResult();
                result.Success = false;
                result.Error = VersionQueryError.VersionNotFound;
                return result;
            }
            return f.StartGetFile();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetFileName(FileDescription desc)
        {
            // For directory pkgs, name app and Time 100, the path is pkgs/app/100, so each version
            // gets its own file inside the name's directory.
            return Path.Combine(Path.Combine(packageDirectory, desc.Name), desc.Time.ToString());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetDirectory(FileDescription desc)
        {
            return Path.Combine(packageDirectory, desc.Name);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void InitlializeAllFiles(object files)
        {
            // Runs on a background thread. Each file's failure is swallowed so the rest still
            // load, and a failed file is retried when a request next asks for it.
            FileCache[] array = files as FileCache[];
            for (int count = 0; count < array.Length; count++)
            {
                var cache = array[count];
                try
                {
                    if (!cache.Initialized)
                        cache.Initialize();
                }
                catch { }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void RefreshFiles(object state)
        {
            // Sorting by name hash and then time gives an order that is stable within the process,
            // which FilesEqual needs.
            var descs = dataProvider.GetAllPublishedFiles().Select(f =>
                new FileDescription()
                {
                    Category = f.Category,
                    Feature = f.Feature,
                    Name = f.FileName,
                    Time = f.PublishTime.Ticks
                }).OrderBy(a => a.Name.GetHashCode()).ThenBy(a => a.Time).ToArray();

            if (allFiles == null)
            {
                allFiles = descs;
                var cache = new Dictionary<string, FileCache>();
                foreach (var desc in allFiles)
                    cache.Add(desc.Name, new FileCache(dataProvider, desc, this));
                filesCache = cache;
                Thread th = new Thread(new ParameterizedThreadStart(InitlializeAllFiles));
                th.Start(cache.Values.ToArray());
                return;
            }

            if (FilesEqual(allFiles, descs))
                return;

            var newdic = new Dictionary<string, FileCache>();
            var oldCache = filesCache;
            var toDelete = new List<string>();
            foreach (var desc in descs)
            {
                FileCache value = null;
                FileCache old;
                // A name that keeps its time reuses the open cache; a name with a new time gets a
                // new cache, and its old version's file is queued for deletion.
                if (oldCache.TryGetValue(desc.Name, out old))
                {
                    if (old.Time == desc.Time)
                    {
                        value = old;
                        value.ReplaceFileDesc(desc);
                    }
                    else
                        toDelete.Add(old.Description.Name);
                }
                if (value == null)
                    value = new FileCache(dataProvider, desc, this);
                newdic.Add(desc.Name, value);
            }
            // Names missing from the new list lose their whole directory.
            string[] toRemove = oldCache.Keys.ToArray().Where(f => newdic.ContainsKey(f) == false).ToArray();

            allFiles = descs;
            // Cleared after allFiles is replaced, so filters rebuilt from now on use the new list.
            fileDescCache.Clear();
            filesCache = newdic;
            Thread initThread = new Thread(new ParameterizedThreadStart(InitlializeAllFiles));
            initThread.Start(newdic.Values.ToArray());
            // Deletion waits until the new dictionary is in place and the loader thread has
            // started. The empty catch keeps a failed delete from leaving an exception in the
            // timer callback.
            Thread.Sleep(100);
            try
            {
                foreach (var name in toDelete)
                    oldCache[name].DeleteFileAndDispose();
                foreach (var name in toRemove)
                    oldCache[name].DeleteDirectoryAndDispose();
            }
            catch { }
        }
    }
}
