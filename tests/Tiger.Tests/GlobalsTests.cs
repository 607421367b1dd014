using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using Globals;
using Globals.Result;
using Tiger.DataAccessEx.Tools;
using Xunit;

namespace Tiger.Tests
{
    /// <summary>
    /// Globals: deflate/gzip of bytes, zip of a folder, and the byte payload of TigerResult.
    /// </summary>
    public class GlobalsTests
    {
        /// <summary>
        /// A row as the data-access layer hands it on.
        /// </summary>
        public class Row
        {
            public int Id { get; set; }
            public string Name { get; set; }
        }

        [Fact]
        public void CompressionRoundTripsBytes()
        {
            byte[] data = Encoding.UTF8.GetBytes(new string('a', 1000) + "tail");
            byte[] packed = ZipHelper.Compression(data, CompressionMode.Compress);
            Assert.True(packed.Length < data.Length);
            Assert.Equal(data, ZipHelper.Compression(packed, CompressionMode.Decompress));
        }

        [Fact]
        public void GZipCompressionRoundTripsBytesLongerThanOneChunk()
        {
            byte[] data = Encoding.UTF8.GetBytes(string.Concat(Enumerable.Range(0, 2000).Select(i => i.ToString())));
            byte[] packed = ZipHelper.GZipCompression(data, CompressionMode.Compress);
            Assert.Equal(0x1f, packed[0]);
            Assert.Equal(data, ZipHelper.GZipCompression(packed, CompressionMode.Decompress));
        }

        [Fact]
        public void ZipDirectoryPacksEveryFileOfNestedFolders()
        {
            string root = Path.Combine(Path.GetTempPath(), "globals_" + Guid.NewGuid().ToString("N"));
            string src = Path.Combine(root, "src");
            Directory.CreateDirectory(Path.Combine(src, "sub"));
            File.WriteAllText(Path.Combine(src, "a.txt"), "top");
            File.WriteAllText(Path.Combine(src, "sub", "b.txt"), "nested");
            string zipPath = Path.Combine(root, "out.zip");
            try
            {
                Assert.True(ZipHelper.ZipDirectory(src, zipPath));
                var found = new Dictionary<string, string>();
                using (var zip = new ICSharpCode.SharpZipLib.Zip.ZipFile(zipPath))
                {
                    foreach (ICSharpCode.SharpZipLib.Zip.ZipEntry entry in zip)
                    {
                        using (var reader = new StreamReader(zip.GetInputStream(entry)))
                        {
                            found[entry.Name.Replace('\\', '/')] = reader.ReadToEnd();
                        }
                    }
                }
                Assert.Equal(2, found.Count);
                Assert.Equal("top", found.Single(kv => kv.Key.EndsWith("a.txt")).Value);
                Assert.Equal("nested", found.Single(kv => kv.Key.EndsWith("sub/b.txt")).Value);
            }
            finally
            {
                Directory.Delete(root, true);
            }
        }

        [Fact]
        public void ZipFileWithPasswordNeedsItToReadAndRefusesMissingFile()
        {
            string root = Path.Combine(Path.GetTempPath(), "globals_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(root);
            string file = Path.Combine(root, "data.txt");
            File.WriteAllText(file, "secret content");
            string zipPath = Path.Combine(root, "data.zip");
            try
            {
                Assert.False(ZipHelper.ZipFile(Path.Combine(root, "missing.txt"), zipPath, "pw"));
                Assert.False(File.Exists(zipPath));
                Assert.True(ZipHelper.ZipFile(file, zipPath, "pw"));
                using (var zip = new ICSharpCode.SharpZipLib.Zip.ZipFile(zipPath))
                {
                    var entry = zip.GetEntry("data.txt");
                    Assert.True(entry.IsCrypted);
                    zip.Password = "pw";
                    using (var reader = new StreamReader(zip.GetInputStream(entry)))
                    {
                        Assert.Equal("secret content", reader.ReadToEnd());
                    }
                }
            }
            finally
            {
                Directory.Delete(root, true);
            }
        }

        [Fact]
        public void CompressionFilePacksOnlyTheFileNotItsFolder()
        {
            string root = Path.Combine(Path.GetTempPath(), "globals_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(root);
            string file = Path.Combine(root, "TempData");
            File.WriteAllText(file, "rows");
            File.WriteAllText(Path.Combine(root, "other.txt"), "other");
            string zipPath = root + ".zip";
            try
            {
                Assert.True(ZaldeRix.JsonTools.CompressionFile(file, zipPath) > 0);
                using (var zip = new ICSharpCode.SharpZipLib.Zip.ZipFile(zipPath))
                {
                    Assert.Equal(1L, zip.Count);
                    Assert.NotNull(zip.GetEntry("TempData"));
                }
            }
            finally
            {
                Directory.Delete(root, true);
                File.Delete(zipPath);
            }
        }

        private static DataTable TwoRows()
        {
            var dt = new DataTable("Table1");
            dt.Columns.Add("Id", typeof(int));
            dt.Columns.Add("Name", typeof(string));
            dt.Rows.Add(1, "one");
            dt.Rows.Add(2, "two");
            return dt;
        }

        [Fact]
        public void ResultFromDataAccessPayloadGivesTypedList()
        {
            byte[] payload = DataConvert.Table2List(TwoRows(), typeof(List<Row>));
            var result = new TigerResult<List<Row>>(new TigerResult<byte[]>(payload) { Total = new Total(2, 1, 1) });
            Assert.True(result.Result);
            Assert.Equal(new[] { "one", "two" }, result.Data.Select(r => r.Name));
            Assert.Equal(2, result.Total.TotalCount);
        }

        [Fact]
        public void ResultFromDataAccessPayloadGivesWholeTable()
        {
            // For a non-generic target the data-access layer cuts the JSON array brackets.
            byte[] payload = DataConvert.Table2List(TwoRows(), typeof(DataTable));
            var result = new TigerResult<DataTable>(new TigerResult<byte[]>(payload));
            Assert.Equal(2, result.Data.Rows.Count);
            Assert.Equal("two", result.Data.Rows[1]["Name"]);
        }

        [Fact]
        public void FailedResultKeepsErrorAndLeavesDataUnread()
        {
            var failed = new TigerResult<byte[]>(false, "无数据") { ErrKey = "k", Data = new byte[] { 1, 2, 3 } };
            var result = new TigerResult<List<Row>>(failed);
            Assert.False(result.Result);
            Assert.Equal("无数据", result.ErrMessage);
            Assert.Equal("k", result.ErrKey);
            Assert.Null(result.Data);
        }
    }
}
