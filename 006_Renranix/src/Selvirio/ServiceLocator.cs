/*
 * Holds a single lazily created locator that registers factories for the file builder, the
 * compressor and the version-to-builder map. The map factory builds its result once and caches it
 * in a static field. It starts from the directly referenced Object3DDataBuilder and adds builders
 * found by reflection in other loaded assemblies. Registration only stores lambdas, so
 * SELVIRIOFileBuilder's constructor, which itself reads Instance, runs only when a service is
 * requested after this constructor has finished.
 */
using Renranix.Logging;
using Renranix.SmartObject;
using Utils;
using System.Linq;
using System.Collections.Generic;
using System;

namespace Renranix.Selvirio
{
  /// <summary>
  /// Registers services for dependency injection and enables loose coupling with their implementations
  /// </summary>
  public class ServiceLocator : ServiceLocatorBase
  {
    private static ServiceLocator instance = null;
    private UnityEngine.ILogger logger;

    public static ServiceLocator Instance
    {
      get
      {
        // Created on first access; every later access returns that same object.
        if (instance == null)
        {
          instance = new ServiceLocator();
        }

        return instance;
      }
    }

    private static VersionSpecificService<IObject3DDataBuilder> object3DDataBuilderService = null;

    private ServiceLocator()
    {
      logger = LoggerFactory.Get(typeof(ServiceLocator));

      this.RegisterService<ITBSOFileBuilder>(() => { return new SELVIRIOFileBuilder(); });
      this.RegisterService<ICompressor>(() => { return new Renranix.Utils.SharpZipLibCompressor(); });

      this.RegisterService<IVersionSpecificService<IObject3DDataBuilder>>(() =>
      {
        // The field is static and is set at the end of this factory, so later requests reuse the
        // map built by the first call.
        if (object3DDataBuilderService != null)
        {
          return object3DDataBuilderService;
        }

        Type implementingType = typeof(SmartObject.Object3DDataBuilder);

        // Starts with one entry, keyed by the referenced builder's CurrentSelvirioFileVersion.
        Dictionary<int, Func<IObject3DDataBuilder>> services = new Dictionary<int, Func<IObject3DDataBuilder>>()
        {
          { SmartObject.Object3DDataBuilder.CurrentSelvirioFileVersion, () => { return new SmartObject.Object3DDataBuilder(); } },
        };

        var loadedAssemblies = AppDomain.CurrentDomain.GetAssemblies();

        foreach (var assembly in loadedAssemblies)
        {
          if (assembly == implementingType.Assembly)
          {
            continue; // Skip the assembly we've already tried directly
          }

          // Only assemblies whose full name starts with Renranix.SmartObject are searched. A
          // builder found in one overwrites any entry with the same version; for example, a second
          // assembly also reporting version 1 replaces the direct factory.
          if (assembly.FullName.StartsWith("Renranix.SmartObject"))
          {
            try
            {
              // Resolve with reflection
              var dataBuilderType = assembly.GetType("Renranix.SmartObject.Object3DDataBuilder");
              // Looks for a public static const field named CurrentSelvirioFileVersion (IsLiteral
              // and not IsInitOnly). First throws if none matches, and a missing type leaves
              // dataBuilderType null; both cases end in the catch.
              var field = dataBuilderType.GetFields(
                System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static 
                  | System.Reflection.BindingFlags.FlattenHierarchy)
                .Where(fi => fi.IsLiteral && !fi.IsInitOnly && fi.Name == "CurrentSelvirioFileVersion")
                .First();
              int version = (int)field.GetRawConstantValue();

              // Each request creates a new instance through Activator using the type's
              // parameterless constructor, cast to IObject3DDataBuilder.
              services[version] = () => { return (IObject3DDataBuilder)System.Activator.CreateInstance(dataBuilderType); };
            }
            catch (System.Exception exception)
            {
              // An assembly that fails is logged and skipped, so the map still holds every version
              // resolved so far.
              this.logger.LogFormat(
                Renranix.LogTag.ResourceManagement,
                UnityEngine.LogType.Error,
                "Unable to resolve Object3DDataBuilder in {0}, error {1}", assembly.FullName, exception.Message);
              continue;
            }
          }
        }

        object3DDataBuilderService = new VersionSpecificService<IObject3DDataBuilder>(services);

        return object3DDataBuilderService;
      });
    }
  }
}
