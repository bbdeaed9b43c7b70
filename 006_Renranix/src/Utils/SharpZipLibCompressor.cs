/*
 * Implements ICompressor with SharpZipLib. Single buffers are compressed as GZip at level 1;
 * decompression tries GZip first and falls back to BZip2 when that throws. Two further methods
 * pack a name-to-bytes dictionary into a flat zip archive and unpack one back, using UTF-8 entry
 * names. The private stream helpers leave the caller's streams open, so the memory streams can
 * still be read after the wrappers are disposed.
 */
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;
using System;
using ICSharpCode.SharpZipLib.GZip;
using IO = System.IO;
using System.Text;
using System.Linq;
using System.Collections.Generic;
using Utils;

namespace Renranix.Utils
{
  /// <summary>
  /// Allows to compress and decompress a buffer of data in-memory using SharpZipLib
  /// </summary>
  class SharpZipLibCompressor : ICompressor
  {
    /// <summary>
    /// Feeds one byte array to ZipFile.Add as a stream. Dispose can be called more than once; later
    /// calls do nothing.
    /// </summary>
    private class StaticDataSource : IStaticDataSource, IDisposable
    {
      private IO.MemoryStream stream = null;

      public StaticDataSource(byte[] bytes)
      {
        this.stream = new IO.MemoryStream(bytes);
      }

      public void Dispose()
      {
        if (this.stream == null)
          return;

        this.stream.Dispose();
        this.stream = null;
      }

      /// <summary>
      /// Returns the same MemoryStream on every call, and null after Dispose.
      /// </summary>
      public IO.Stream GetSource()
      {
        return this.stream;
      }
    }

    /// <summary>
    /// GZip levels run from 0 to 9, and level 1 favours speed over size.
    /// </summary>
    private const int CompressionLevel = 1;
    /// <summary>
    /// Given to the GZip wrappers so that disposing them does not close the underlying stream.
    /// </summary>
    private const bool IsStreamOwner = false;

    public Dictionary<string, byte[]> DecompressFlatZipFile(IO.Stream stream)
    {
      StringCodec stringCodec = StringCodec.FromEncoding(Encoding.UTF8);

      Dictionary<string, byte[]> files = new Dictionary<string, byte[]>();

      using (ZipInputStream s = new ZipInputStream(stream, stringCodec))
      {
        ZipEntry entry;
        // GetNextEntry returns null after the last entry. Directory entries carry no data and are
        // skipped.
        while ((entry = s.GetNextEntry()) != null)
        {
          if (!entry.IsFile)
          {
            continue;
          }

          using (IO.MemoryStream memoryStream = new IO.MemoryStream())
          {
            int bytesRead = 2048;
            byte[] data = new byte[2048];

            while (true)
            {
              // Reads the current entry in chunks of up to 2048 bytes until Read returns 0 at the
              // entry's end.
              bytesRead = s.Read(data, 0, data.Length);
              if (bytesRead > 0)
              {
                memoryStream.Write(data, 0, bytesRead);
              }
              else
              {
                break;
              }
            }

            // Entries are keyed by their stored name, so a name that appears twice keeps the bytes
            // of its later entry.
            files[entry.Name] = memoryStream.ToArray();
          }
        }
      }

      return files;
    }

    public byte[] CompressToZipFile(Dictionary<string, byte[]> files)
    {
      StringCodec stringCodec = StringCodec.FromEncoding(Encoding.UTF8);

      Dictionary<string, StaticDataSource> staticDataSources = null;

      try
      {
        // Every byte array is wrapped before any zip work. The finally block disposes all of the
        // wrappers whether or not the archive gets built.
        staticDataSources = files.ToDictionary(x => x.Key, x => new StaticDataSource(x.Value));

        if (!staticDataSources.Any())
          return new byte[] { }; // An empty zip file is invalid (unlike empty gzip) so return here

        using (IO.MemoryStream resultStream = new IO.MemoryStream())
        using (ZipFile zipFile = new ZipFile(resultStream))
        {
          zipFile.StringCodec = stringCodec;
          // Entries added between BeginUpdate and CommitUpdate are written to resultStream only on
          // commit, so the array is taken after it.
          zipFile.BeginUpdate();

          foreach (KeyValuePair<string, StaticDataSource> keyValue in staticDataSources)
          {
            zipFile.Add(keyValue.Value, keyValue.Key);
          }

          zipFile.CommitUpdate();

          // Copied out before the using blocks dispose the ZipFile.
          return resultStream.ToArray();
        }
      }
      finally
      {
        if (staticDataSources != null)
        {
          foreach (KeyValuePair<string, StaticDataSource> keyValue in staticDataSources)
          {
            keyValue.Value.Dispose();
          }
        }
      }
    }

    /// <summary>
    /// Returns compressed bytes
    /// </summary>
    public byte[] Compress(byte[] uncompressedBytes)
    {
      using (IO.MemoryStream inStream = new IO.MemoryStream(uncompressedBytes))
      using (IO.MemoryStream outStream = new IO.MemoryStream())
      {
        // The GZip trailer is written when the wrapper is disposed inside Compress, so ToArray
        // here sees the complete stream.
        Compress(inStream, outStream, SharpZipLibCompressor.CompressionLevel);
        return outStream.ToArray();
      }
    }

    /// <summary>
    /// Returns uncompressed bytes
    /// </summary>
    public byte[] Uncompress(byte[] compressedBytes)
    {
      // Older data may be BZip2 compressed, so if GZip decompression fails fall back to BZip2.
      try
      {
        // Any exception from the GZip attempt, including a missing GZip header, sends the same
        // input through BZip2. If that also fails, its exception reaches the caller.
        using (IO.MemoryStream memStream = new IO.MemoryStream(compressedBytes))
        using (IO.MemoryStream outputStream = new IO.MemoryStream())
        {
          Decompress(memStream, outputStream);
          return outputStream.ToArray();
        }
      }
      catch
      {
        using (IO.MemoryStream memStream = new IO.MemoryStream(compressedBytes))
        using (IO.MemoryStream outputStream = new IO.MemoryStream())
        {
          // The false argument leaves the memory stream open for its using block to dispose.
          ICSharpCode.SharpZipLib.BZip2.BZip2.Decompress(memStream, outputStream, false);
          return outputStream.ToArray();
        }
      }
    }

    /// <summary>
    /// Decompress the Input Stream writing the decompressed data to the output stream
    /// </summary>
    /// <param name="inStream">The InputStream to read bytes from</param>
    /// <param name="outStream">The OutputStream to write to.</param>
    /// <exception cref="ArgumentNullException"></exception>
    private static void Decompress(IO.Stream inStream, IO.Stream outStream)
    {
      if (inStream == null)
      {
        throw new ArgumentNullException(nameof(inStream));
      }

      if (outStream == null)
      {
        throw new ArgumentNullException(nameof(outStream));
      }

      using (GZipInputStream inStreamWrapper = new GZipInputStream(inStream))
      {
        inStreamWrapper.IsStreamOwner = IsStreamOwner; // Do not allow the inStreamWrapper to close the inStream;
        // Copies through a 4096-byte buffer until the GZip stream is exhausted; input without a
        // GZip header throws here.
        StreamUtils.Copy(inStreamWrapper, outStream, new byte[4096]);
      }
    }

    /// <summary>
    /// Compress the Input Stream writing the compressed/deflated data to the output stream
    /// </summary>
    /// <param name="inStream">The InputStream to read bytes from</param>
    /// <param name="outStream">The OutputStream to write to.</param>
    /// <param name="level">The compression strength/level to use</param>
    /// <exception cref="ArgumentNullException"></exception>
    private static void Compress(IO.Stream inStream, IO.Stream outStream, int level)
    {
      if (inStream == null)
      {
        throw new ArgumentNullException(nameof(inStream));
      }

      if (outStream == null)
      {
        throw new ArgumentNullException(nameof(outStream));
      }

      // Disposing the wrapper finishes the GZip stream and writes its trailer to outStream.
      using (GZipOutputStream outStreamWrapper = new GZipOutputStream(outStream))
      {
        outStreamWrapper.SetLevel(level);
        outStreamWrapper.IsStreamOwner = IsStreamOwner; // Do not allow the outStreamWrapper to close the outStream
        StreamUtils.Copy(inStream, outStreamWrapper, new byte[4096]);
      }
    }
  }
}
