/*
 * Provides a singleton, created on first access, that registers factories for the platform-keyed
 * texture compressors and capture creators, the GameObject creator and the MessagePack serializer.
 * Each platform-specific service is a PlatformSpecificService over a Platform-to-factory map.
 * SELVIRIOCreatorBase resolves the compressor service from its own constructor.
 */
using Utils;

namespace Renranix.SmartObject
{
    internal class ServiceLocator : ServiceLocatorBase
    {
        private static ServiceLocator instance;

        public static ServiceLocator Instance
        {
            get
            {
                // The first access runs the private constructor, which registers every service
                // below.
                if (instance == null)
                {
                    instance = new ServiceLocator();
                }
                return instance;
            }
        }

        private ServiceLocator()
        {
            RegisterService<IPlatformSpecificService<TextureCompressor.ITextureCompressor>>(() =>
            {
                // Entries hold factories rather than instances, and the map is built only when
                // this lambda runs; Uploader maps to the uncompressed compressor.
                var dictionary = new System.Collections.Generic.Dictionary<Platform, System.Func<TextureCompressor.ITextureCompressor>>
                {
                    {Platform.Android, () => new TextureCompressor.TextureCompressorAndroid()},
                    {Platform.Ios, () => new TextureCompressor.TextureCompressorIOS()},
                    {Platform.Standalone, () => new TextureCompressor.TextureCompressorPC()},
                    {Platform.Uploader, () => new TextureCompressor.TextureCompressorPCUncompresses()},
                };
                return new PlatformSpecificService<TextureCompressor.ITextureCompressor>(dictionary);
            });

            // Uses the same per-platform pattern for creators; each creator's constructor in turn
            // resolves the compressor service above for its own platform.
            RegisterService<IPlatformSpecificService<ITBSOCreator>>(() =>
            {
                var dictionary = new System.Collections.Generic.Dictionary<Platform, System.Func<ITBSOCreator>>
                {
                    {Platform.Android, () => new SELVIRIOCreatorForAndroid()},
                    {Platform.Ios, () => new SELVIRIOCreatorForIos()},
                    {Platform.Standalone, () => new SELVIRIOCreatorForStandalonePlatforms()},
                    {Platform.Uploader, () => new SELVIRIOCreatorForUploader()},
                };

                return new PlatformSpecificService<ITBSOCreator>(dictionary);
            });

            RegisterService<IGameObjectCreator>(() => new GameObjectCreator());

            RegisterService<ISerializer>(() => new Renranix.Utils.MessagePackSerializer());
        }
    }
}
