/*
 * Binds the shared capture logic to the standalone DXT texture compressor.
 */
using Utils;

namespace Renranix.SmartObject
{
    class SELVIRIOCreatorForStandalonePlatforms : SELVIRIOCreatorBase
    {
        protected override Platform TargetPlatform { get { return Platform.Standalone; } }
    }
}
