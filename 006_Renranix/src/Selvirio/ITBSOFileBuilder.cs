/*
 * Declares conversion of a GameObject into bytes for a Platform, optionally at a given version,
 * and an IEnumerator that rebuilds a GameObject from SELVIRIO file bytes and hands it to
 * onComplete.
 */
using System;
using System.Collections;
using UnityEngine;
using Renranix.VirtualFileSystem;
using Renranix.Logging;
using Renranix.SmartObject;
using Utils;

namespace Renranix.Selvirio
{
    public interface ITBSOFileBuilder
    {
        byte[] CreateFromGameObject(GameObject obj, Platform platform);
        byte[] CreateFromGameObject(GameObject obj, Platform platform, int version);
        IEnumerator CreateFromSELVIRIOFile(Action<GameObject> onComplete, CancellationToken token, byte[] selvirioFileBytes);
    }
}
