/*
 * Turns a Unity GameObject into serialized SELVIRIO file bytes and back. Writing asks the
 * version-specific IObject3DDataBuilder for the object's raw bytes and compresses them with the
 * ICompressor. It then wraps them in a SELVIRIOFile written to a memory stream. Reading reverses
 * these steps: it reads and decompresses the stream off the main thread, then hands the raw bytes
 * to the builder registered for the file's own stored version. Both services are fetched once from
 * ServiceLocator.Instance in the constructor and shared by every call.
 */
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.IO;
using UnityEngine;
using Renranix.Logging;
using Renranix.SmartObject;
using ICSharpCode.SharpZipLib.Zip;
using Object = UnityEngine.Object;
using Utils;

namespace Renranix.Selvirio
{
  /// <summary>
  /// SELVIRIO file type constructor
  /// </summary>
  class SELVIRIOFileBuilder : ITBSOFileBuilder
  {
    /// <summary>
    /// Latest supported version of the SELVIRIO files
    /// </summary>
    public const int CurrentSelvirioFileVersion = 1;

    /// <summary>
    /// Maps a format version number to the builder that can produce and consume raw data of that
    /// version.
    /// </summary>
    IVersionSpecificService<IObject3DDataBuilder> object3DDataBuilder = null;
    ICompressor zipCompressor = null;

    /// <summary>
    /// Initializes the class using services from the ServiceLocator
    /// </summary>
    public SELVIRIOFileBuilder()
    {
      ServiceLocator serviceLocator = ServiceLocator.Instance;
      object3DDataBuilder = serviceLocator.GetService<IVersionSpecificService<IObject3DDataBuilder>>();
      zipCompressor = serviceLocator.GetService<ICompressor>();
    }

    /// <summary>
    /// Creates a SELVIRIOFile object from a GameObject, serializes it to a byte array and compresses if possible.
    /// </summary>
    ///
    /// <param name="obj">Game object with a single mesh renderer and mesh filter component to serialize</param>
    /// <param name="platform">Platform the object is serialized for</param>
    /// <param name="version">SELVIRIO Format version</param>
    /// <returns>A serialized SELVIRIOFile as a byte array</returns>
    public byte[] CreateFromGameObject(GameObject obj, global::Utils.Platform platform, int version)
    {
      SELVIRIOFile selvirioFile = new SELVIRIOFile();

      // RawData holds the builder's uncompressed output until it is replaced by the compressed
      // bytes below. A version with no builder fails here, and unlike the read path the exception
      // is passed on as it is.
      selvirioFile.RawData = object3DDataBuilder.Get(version).Object3DDataBytesFromGameObject(obj, platform);
      selvirioFile.Version = version;
      selvirioFile.SELVIRIOMetadata = "";
      selvirioFile.Platform = platform;
      selvirioFile.RawData = zipCompressor.Compress(selvirioFile.RawData);

      using (MemoryStream stream = new MemoryStream())
      {
        // The whole file, header fields and compressed payload alike, goes through
        // SELVIRIOFile.WriteToStream and is returned as a new array.
        SELVIRIOFile.WriteToStream(stream, selvirioFile);
        return stream.ToArray();
      }
    }

    /// <summary>
    /// Creates a SELVIRIOFile with raw data of most suitable latest version, serializes it to a byte array and compresses
    /// if possible.
    /// </summary>
    ///
    /// <param name="obj">Game object with a single mesh renderer and mesh filter component to serialize</param>
    /// <param name="platform">Platform the object is serialized for</param>
    /// <returns>A serialized SELVIRIOFile as a byte array</returns>
    public byte[] CreateFromGameObject(GameObject obj, global::Utils.Platform platform)
    {
      // CurrentSelvirioFileVersion is 1, so this is the same as calling the three-argument
      // overload with version 1.
      return this.CreateFromGameObject(obj, platform, SELVIRIOFileBuilder.CurrentSelvirioFileVersion);
    }

    /// <summary>
    /// Deserializes SELVIRIOFile byte array and creates a mesh representation as a GameObject with necessary components.
    /// </summary>
    ///
    /// <param name="selvirioFileBytes">SELVIRIOFile as a byte array</param>
    /// <returns>IEnumerator that wraps the method's implementation in an AsyncOperation - for use with 
    /// CompleteTask component</returns>
    ///
    /// <exception cref="System.ArgumentNullException">Thrown if onComplete is not provided
    /// </exception>
    /// <exception cref="System.InvalidOperationException">Thrown if the problem happens during SELVIRIOFile
    /// deserialization or if the SELVIRIO version is not supported</exception>
    public IEnumerator CreateFromSELVIRIOFile(System.Action<GameObject> onComplete, CancellationToken ct, 
      byte[] selvirioFileBytes)
    {
      // This is an iterator, so this check and every step below run only when the returned
      // IEnumerator is first advanced, not when the method is called.
      if (onComplete == null)
      {
        throw new System.ArgumentNullException("onComplete", "onComplete handler is not provided");
      }

      SELVIRIOFile selvirioFile = null;
      // Reading and decompressing are passed as a delegate to
      // ThreadedTask.ExecuteInSeparateThread. The delegate assigns the captured selvirioFile,
      // which is inspected only after the yielded task.
      yield return ThreadedTask.ExecuteInSeparateThread(delegate
      {
        using (MemoryStream stream = new MemoryStream(selvirioFileBytes))
        {
          selvirioFile = SELVIRIOFile.ReadFromStream(stream);
        }

        // With the SharpZipLibCompressor that the ServiceLocator registers, Uncompress accepts
        // GZip data and falls back to BZip2, so payloads in either format are restored here.
        if (selvirioFile != null)
        {
          selvirioFile.RawData = zipCompressor.Uncompress(selvirioFile.RawData);
        }
      });

      if (selvirioFile == null)
      {
        throw new System.InvalidOperationException("Problem occurred during selvirio file deserialization");
      }

      IObject3DDataBuilder object3DDataBuilder = null;

      // The builder is chosen by the version stored in the file, not by
      // CurrentSelvirioFileVersion. Any InvalidOperationException from Get is replaced with one
      // saying the version is unsupported.
      try
      {
        object3DDataBuilder = this.object3DDataBuilder.Get(selvirioFile.Version);
      }
      catch (System.InvalidOperationException)
      {
        throw new System.InvalidOperationException("SELVIRIO file version is not supported");
      }

      // The builder's own enumerator is yielded. It receives onComplete and ct and delivers the
      // finished GameObject through onComplete.
      yield return object3DDataBuilder.GameObjectFromObject3DDataBytes(onComplete, ct, selvirioFile.RawData);
    }
  }
}
