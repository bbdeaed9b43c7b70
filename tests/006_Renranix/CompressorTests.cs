/*
 * Tests the ICompressor from the ServiceLocator: a gzip round trip, bzip2 input read through the
 * same Uncompress call, and a flat zip archive that keeps non-ASCII entry names.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using Renranix.Selvirio;
using Xunit;
using ICompressor = Utils.ICompressor;

namespace Tests.Selvirio
{
    public class CompressorTests
    {
        private static readonly byte[] Data = Encoding.UTF8.GetBytes("selvirio selvirio selvirio selvirio");

        private static ICompressor Compressor
        {
            get { return ServiceLocator.Instance.GetService<ICompressor>(); }
        }

        [Fact]
        public void GZipRoundTrip()
        {
            byte[] compressed = Compressor.Compress(Data);

            // 0x1f 0x8b is the gzip magic number, so Compress must produce gzip.
            Assert.Equal(new byte[] { 0x1f, 0x8b }, new[] { compressed[0], compressed[1] });
            Assert.Equal(Data, Compressor.Uncompress(compressed));
        }

        [Fact]
        public void BZip2DataIsUncompressedByTheFallback()
        {
            var bzip2 = new MemoryStream();
            // A bzip2 stream written with SharpZipLib at block size 9; Uncompress must recognise
            // it even though Compress never produces this format.
            ICSharpCode.SharpZipLib.BZip2.BZip2.Compress(new MemoryStream(Data), bzip2, true, 9);

            Assert.Equal(Data, Compressor.Uncompress(bzip2.ToArray()));
        }

        [Fact]
        public void ZipFileRoundTripKeepsUtf8Names()
        {
            var files = new Dictionary<string, byte[]>
            {
                { "modèle.obj", Data },
                { "ünïcode.mtl", new byte[] { 1, 2, 3 } },
            };

            byte[] zip = Compressor.CompressToZipFile(files);

            Assert.Equal(files, Compressor.DecompressFlatZipFile(new MemoryStream(zip)));
            // An empty dictionary must give an empty byte array, not an empty archive.
            Assert.Empty(Compressor.CompressToZipFile(new Dictionary<string, byte[]>()));
        }
    }
}
