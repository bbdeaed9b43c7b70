/*
 * Binds the shared capture logic to the iOS texture compressor.
 */
using Utils;

namespace Renranix.SmartObject
{
    class SELVIRIOCreatorForIos : SELVIRIOCreatorBase
    {
        protected override Platform TargetPlatform { get { return Platform.Ios; } }
    }
}
