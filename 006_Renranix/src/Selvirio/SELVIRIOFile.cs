/*
 * Holds a versioned, platform-tagged payload with metadata text, and converts it to and from a
 * binary stream. WriteToStream and ReadFromStream use the same field order (version, metadata,
 * data length, data bytes, platform), so a stream written by one is read back by the other.
 */
using System;
using System.IO;
using Utils;

namespace Renranix.Selvirio
{
    public class SELVIRIOFile
    {
        public int Version;
        public string SELVIRIOMetadata;
        public byte[] RawData;
        public Platform Platform;

        /// <summary>
        /// Disposing the BinaryWriter also closes the stream passed in, so callers cannot keep
        /// using it afterwards. Any failure is rethrown as a plain Exception that carries only the
        /// original message.
        /// </summary>
        public static void WriteToStream(Stream stream, SELVIRIOFile selvirioFile)
        {
            try
            {
                using (var binaryWriter = new BinaryWriter(stream))
                {
                    binaryWriter.Write(selvirioFile.Version);
                    binaryWriter.Write(selvirioFile.SELVIRIOMetadata);
                    binaryWriter.Write(selvirioFile.RawData.Length);
                    binaryWriter.Write(selvirioFile.RawData);
                    binaryWriter.Write((int)selvirioFile.Platform);
                }
            } catch(Exception e)
            {
                throw new Exception(String.Format("Unable to write SELVIRIOFile to stream ({0})", e.Message));
            }
        }

        public static SELVIRIOFile ReadFromStream(Stream stream)
        {
            try
            {
                using (var binaryReader = new BinaryReader(stream))
                {
                    var selvirioFile = new SELVIRIOFile();

                    selvirioFile.Version = binaryReader.ReadInt32();
                    // Versions above SELVIRIOFileBuilder.CurrentSelvirioFileVersion are rejected,
                    // while older or equal ones are read with the same layout.
                    if (selvirioFile.Version > SELVIRIOFileBuilder.CurrentSelvirioFileVersion)
                    {
                        throw new Exception("Unexpected selvirio file version: " + selvirioFile.Version);
                    }

                    selvirioFile.SELVIRIOMetadata = binaryReader.ReadString();
                    int dataLength = binaryReader.ReadInt32();
                    selvirioFile.RawData = binaryReader.ReadBytes(dataLength);
                    selvirioFile.Platform = (Platform)binaryReader.ReadInt32();

                    return selvirioFile;
                }
            }catch(Exception e)
            {
                throw new Exception(String.Format("Unable to deserialize SELVIRIOFile ({0})", e.Message));
            }
        }
    }
}
