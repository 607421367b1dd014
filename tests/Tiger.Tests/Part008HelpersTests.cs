using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Tiger.MiddleWare.Models;
using Tiger.MiddleWare.Service.DBUpdate;
using Tiger.MiddleWare.Service.OtherUtility;
using Tiger.Utility.Product;
using Xunit;

namespace Tiger.Tests
{
    /// <summary>
    /// 008's helpers: database update, upgrade services.
    /// </summary>
    public class Part008HelpersTests
    {
        /// <summary>
        /// Stands where the service passes its business GlobalHelper: the product and a database
        /// that records what it is asked to run.
        /// </summary>
        public class RecordingGlobal
        {
            public MiddleWareArgs _MiddleWareArgs;
            public RecordingDb Db = new RecordingDb();

            public RecordingGlobal(ProductType productType)
            {
                _MiddleWareArgs = new MiddleWareArgs { Product = new ProductInfo { ProductType = productType } };
            }

            public RecordingDb GetDBHelper()
            {
                return Db;
            }
        }

        public class RecordingDb
        {
            public List<string> Executed = new List<string>();

            public bool TestConnection()
            {
                return true;
            }

            public int ExecuteNonQuery(string sql, params IDbDataParameter[] parameters)
            {
                Executed.Add(sql);
                if (sql.Contains("ReceCode"))
                {
                    throw new InvalidOperationException("column exists");
                }
                return 0;
            }
        }

        [Fact]
        public void DbUpdatePicksScriptsOfTheProductInIndexOrder()
        {
            RecordingGlobal supermarket = new RecordingGlobal(ProductType.Supermarket);
            string error;
            Assert.True(ProductUtility.ExecuteDBUpdate(supermarket, new SqlDefinitions().SqlList, null, out error));
            // Only the ProductType.All statements, lowest ExecuteIndex first; a failing one is
            // reported and the rest still run.
            Assert.DoesNotContain(supermarket.Db.Executed, s => s.Contains("IsUploadSuccess") || s.Contains("RetrieveLossMaxCount"));
            Assert.Contains("ShowOrderchannel", supermarket.Db.Executed.First());
            Assert.Contains("create index", supermarket.Db.Executed.Last());
            Assert.Contains("column exists", error);

            RecordingGlobal card = new RecordingGlobal(ProductType.MiroVia_Client_RetailCard_New);
            Assert.True(ProductUtility.ExecuteDBUpdate(card, new SqlDefinitions().SqlList, null, out error));
            Assert.Contains("IsUploadSuccess", card.Db.Executed.First());
            Assert.Contains(card.Db.Executed, s => s.Contains("RetrieveLossMaxCount"));
        }

        [Fact]
        public void DbUpdateRunsFunctionScriptsBatchByBatch()
        {
            RecordingGlobal premier = new RecordingGlobal(ProductType.Premier);
            string error;
            Assert.True(ProductUtility.ExecuteDBUpdate(premier, new FuncDefinitions().Functions, null, out error));
            Assert.Equal(6, premier.Db.Executed.Count);
            Assert.DoesNotContain(premier.Db.Executed, s => s.Split('\n').Any(l => l.Trim() == "GO"));
            Assert.StartsWith("IF OBJECT_ID('sp_u_versoft_GetBranches')", premier.Db.Executed[0].Trim());

            RecordingGlobal vip = new RecordingGlobal(ProductType.WeChat);
            Assert.True(ProductUtility.ExecuteDBUpdate(vip, new FuncDefinitions().Functions, null, out error));
            Assert.Equal(2, vip.Db.Executed.Count);
        }

        [Fact]
        public void FileUpgradeServiceListsAndHandsOutPackageFiles()
        {
            string dir = Path.Combine(Path.GetTempPath(), "h7files" + Guid.NewGuid().ToString("N"));
            string name = "Tiger.MiddlewareProxy/Proxy.exe";
            long ticks = new DateTime(2020, 1, 1).Ticks;
            string path = Path.Combine(Path.Combine(dir, name), ticks.ToString());
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            byte[] content = Enumerable.Range(0, 100).Select(i => (byte)i).ToArray();
            File.WriteAllBytes(path, content);
            try
            {
                using (FileUpgradeService service = new FileUpgradeService(dir, 20, new FileUpgradeDataProvider(), new BandWidthController(256)))
                {
                    // The category is a bit mask: 2 takes categories 2 and 3, not the Mdm files of 1.
                    FileDescription[] listed = service.GetFileDescriptions(2);
                    Assert.Equal(new[] { "Tiger.MiddlewareLocationStrategy/Location.exe", name }, listed.Select(f => f.Name).OrderBy(n => n));
                    Assert.Equal(ticks, listed.Single(f => f.Name == name).Time);

                    FileMd5QueryResult md5 = service.StartGetFile(name, ticks);
                    Assert.True(md5.Success);
                    Assert.Equal(100, md5.Size);
                    Assert.Equal(content.GetMD5(), md5.Md5);

                    PackageResult package = service.GetFile(name, ticks, 40);
                    Assert.True(package.Success);
                    Assert.Equal(60, BitConverter.ToInt32(package.Content, 0));
                    Assert.Equal(content.Skip(40), package.Content.Skip(6));

                    Assert.Equal(VersionQueryError.VersionNotFound, service.GetFile(name, ticks + 1, 0).Error);
                    Assert.Equal(VersionQueryError.SoftNotFound, service.StartGetFile("none", ticks).Error);
                }
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        public class FolderUpgradeData : ISoftUpgradeDataProvider
        {
            public event EventHandler<VersionChangedEventArgs> Changed;

            public bool IsValid(string softwareId)
            {
                return softwareId == "pos";
            }

            public IEnumerable<UpgradeItem> GetUpgradeItems()
            {
                return new[] { GetUpgradeItem("pos") };
            }

            public UpgradeItem GetUpgradeItem(string softwareId)
            {
                return new UpgradeItem { SoftwareId = "pos", AvailableVersions = new[] { "1.0", "1.1" }, LatestVersion = "1.1" };
            }

            public byte[] GetFile(string softwareId, string ver)
            {
                return new byte[] { 9, 9, 9 };
            }
        }

        [Fact]
        public void SoftUpgradeServiceHandsOutTheVersionsOfAFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "h7soft" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "pos"));
            File.WriteAllBytes(Path.Combine(Path.Combine(dir, "pos"), "1.1"), new byte[] { 1, 2, 3, 4, 5 });
            try
            {
                using (SoftUpgradeService service = new SoftUpgradeService(dir, new FolderUpgradeData(), new BandWidthController(256)))
                {
                    VersionQueryResult latest = service.GetLatestVersion("pos");
                    Assert.True(latest.Success);
                    Assert.Equal("1.1", latest.Version);
                    Assert.Equal(5, latest.Size);

                    PackageResult package = service.GetPackage("pos", "1.1", 1);
                    Assert.Equal(new byte[] { 2, 3, 4, 5 }, package.Content.Skip(6));

                    // A version not on disk is fetched from the provider and kept in the folder.
                    Assert.Equal(new byte[] { 9, 9, 9 }, service.GetPackage("pos", "1.0", 0).Content.Skip(6));
                    Assert.True(File.Exists(Path.Combine(Path.Combine(dir, "pos"), "1.0")));

                    Assert.Equal(VersionQueryError.SoftNotFound, service.GetPackage("none", "1.0", 0).Error);
                    Assert.False(service.GetLatestVersion("none").Success);
                }
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
