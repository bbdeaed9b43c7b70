/*
 * Lazily creates one service locator that, on construction, picks the single loaded assembly whose
 * name is in the native assembly set, finds its Renranix.NativePlugin type and calls that type's
 * public static Register method with the locator as the only argument. Construction throws
 * InvalidOperationException when zero or several of those assemblies are loaded, or when the type
 * or method is missing.
 */
using UnityEngine.Scripting;
using System.Collections.Generic;
using System;
using System.Reflection;
using System.Linq;
using Utils;

namespace Renranix.Common.NativePlugins
{
    [Preserve]
    public class ServiceLocator : ServiceLocatorBase
    {
        private const string NativePluginClassName = "Renranix.NativePlugin";
        private const string NativePluginRegisterMethodName = "Register";

        private HashSet<string> nativeAssemblyNames = new HashSet<string>()
        {
            "Renranix.Native.iOs",
            "Renranix.Native.Standalone",
            "Renranix.Native.Android"
        };

        private static ServiceLocator instance;
        public static ServiceLocator Instance
        {
            get
            {
                // Created on first access; if the constructor throws, instance stays null and the
                // next access tries again.
                if (instance == null) {
                    instance = new ServiceLocator();
                }

                return instance;
            }
        }

        private Assembly GetNativePluginAssembly()
        {
            var assemblies = AppDomain.CurrentDomain.GetAssemblies().Where(assembly =>
                nativeAssemblyNames.Contains(assembly.GetName().Name));

            // Exactly one match is required: zero means no platform assembly is loaded, and two or
            // more leave the platform ambiguous.
            if (assemblies.Count() != 1)
            {
                throw new InvalidOperationException("Unable to resolve native plugin for current platform");
            }

            return assemblies.First();
        }

        private ServiceLocator()
        {
            Type nativePluginClass = GetNativePluginAssembly().GetType(NativePluginClassName);

            if (nativePluginClass == null)
            {
                throw new InvalidOperationException("Unable to find native plugin class");
            }
                
            MethodInfo method = nativePluginClass.GetMethod(NativePluginRegisterMethodName);

            if (method == null)
            {
                throw new InvalidOperationException("Unable to find native plugin register method");
            }

            // The null target makes this a static call; an exception thrown inside Register
            // arrives wrapped in a TargetInvocationException.
            method.Invoke(null, new object[] {this});
        }
    }
}
