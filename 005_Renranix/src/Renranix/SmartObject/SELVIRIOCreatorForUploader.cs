/*
 * Binds the shared capture logic to the Uploader compressor, which stores raw RGB24 or RGBA32
 * pixels.
 */
using Utils;

namespace Renranix.SmartObject
{
    class SELVIRIOCreatorForUploader : SELVIRIOCreatorBase
    {
        protected override Platform TargetPlatform { get { return Platform.Uploader; } }
    }
}
