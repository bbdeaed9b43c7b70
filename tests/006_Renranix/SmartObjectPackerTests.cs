/*
 * Tests SmartObjectPacker by packing an OBJ folder with rotation and scale metadata to bytes and
 * to a file, then unpacking and comparing the results. The packed data includes a directory record
 * whose count needs more than 32 bits. The packer must refuse packed data of another type and a
 * corrupted length prefix with SerializationException.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Text;
using Renranix.SmartObject;
using UnityEngine;
using Xunit;

namespace Tests.Selvirio
{
    public class SmartObjectPackerTests
    {
        [Fact]
        public void PackAndUnpackAnOBJModelWithItsMetadata()
        {
            string folder = ObjTests.WriteModelFolder(false);
            var metadata = new ModelInnerMetaData { Rotation = new Quaternion(0, 0.5f, 0, 0.5f), Scale = new Vector3(2, 3, 4) };
            SmartObjectSerializedData data = SmartObjectPacker.CreateSmartObjectDataForOBJ(folder, metadata);
            // 1UL << 40 is 1,099,511,627,776, beyond 32 bits, so NumData must come back as a full
            // 64-bit value.
            data.Directory.AddRecord(new SmartObjectDirectoryRecord("big", 1UL << 40, "", "over 32 bits"));

            byte[] packed;
            SmartObjectPacker.PackModel(data, out packed);
            SmartObjectSerializedData unpacked = SmartObjectPacker.UnPackModel(packed);

            ModelInnerMetaData read = SmartObjectPacker.GetObjectMetadataData(unpacked);
            Assert.Equal(metadata.Scale, read.Scale);
            Assert.Equal(metadata.Rotation, read.Rotation);
            Assert.Equal(ObjTests.Obj, Encoding.UTF8.GetString(unpacked.Files.GetFileDatasForName("scene.obj")[0].data));
            Assert.Equal(1UL << 40, unpacked.Directory.GetRecordWithKey("big").NumData);

            // scene.so is written beside the scene folder, inside the random temp directory.
            string file = Path.Combine(folder, "..", "scene.so");
            SmartObjectPacker.PackModel(data, file);
            Assert.Equal(metadata.Scale, SmartObjectPacker.GetObjectMetadataData(SmartObjectPacker.UnPackModel(File.ReadAllBytes(file))).Scale);

            // With Version raised to 2, GetObjectMetadataData returns null rather than throwing.
            unpacked.Version = 2;
            Assert.Null(SmartObjectPacker.GetObjectMetadataData(unpacked));
        }

        [Fact]
        public void UnPackModelRefusesOtherTypesAndAWrongLength()
        {
            byte[] other;
            // Valid Packer output of the wrong type: a dictionary of strings instead of model
            // data.
            Packer.Compress(new Dictionary<string, string> { { "key", "value" } }, out other);
            Assert.Throws<SerializationException>(() => SmartObjectPacker.UnPackModel(other));

            byte[] packed;
            SmartObjectPacker.PackModel(SmartObjectPacker.CreateSmartObjectDataForOBJ(ObjTests.WriteModelFolder(false), new ModelInnerMetaData()), out packed);
            // Overwrites the first four bytes with int.MaxValue, a length far larger than the data
            // that follows.
            BitConverter.GetBytes(int.MaxValue).CopyTo(packed, 0);
            Assert.Throws<SerializationException>(() => SmartObjectPacker.UnPackModel(packed));
        }
    }
}
