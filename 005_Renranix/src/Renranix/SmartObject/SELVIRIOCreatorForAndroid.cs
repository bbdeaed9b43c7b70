/*
 * Binds the shared capture logic to the Android texture compressor.
 */
using Utils;

namespace Renranix.SmartObject
{
    class SELVIRIOCreatorForAndroid : SELVIRIOCreatorBase
    {
        protected override Platform TargetPlatform { get { return Platform.Android; } }
    }
}
