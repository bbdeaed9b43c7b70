using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Renranix
{
    /// <summary>
    /// A web request over UnityEngine.WWW, set up by chained calls and run by the coroutine that
    /// Send returns.
    /// </summary>
    internal interface IWWWRequest
    {
        IWWWRequest SetHeaders(params KeyValuePair<string, string>[] headers);

        IWWWRequest SetJsonPostData(object data);

        IWWWRequest OnRawReceive(Action<WWW> onReceive);

        IWWWRequest OnRequestErrorRaw(Action<WWW> onError);

        IEnumerator Send();
    }
}
