using System.IO.Compression;
using System.Text;
using Globals;
using Xunit;

namespace Tiger.Tests
{
    public class GlobalsTests
    {
        [Fact]
        public void CompressionRoundTripsBytes()
        {
            byte[] data = Encoding.UTF8.GetBytes(new string('a', 1000) + "tail");
            byte[] packed = ZipHelper.Compression(data, CompressionMode.Compress);
            Assert.True(packed.Length < data.Length);
            Assert.Equal(data, ZipHelper.Compression(packed, CompressionMode.Decompress));
        }
    }
}
