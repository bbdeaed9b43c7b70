/*
 * Contract for detecting a companion app, launching it at a path, or sending the user to install
 * it.
 */
using UnityEngine;
using System;

namespace Renranix
{
    public interface IDeepLinking
    {
        AppLinkInfo GetCompanionAppInfo();
        bool IsUrlSchemeSupported(AppLinkInfo info);
        void RunApp(AppLinkInfo info, String path);
        void ForwardToInstall(AppLinkInfo info);
    }
}
