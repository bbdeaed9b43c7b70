/*
 * Builds ready-to-send web requests for the service API. Each Prepare method joins a path onto the
 * configured base URL and wraps it in a request. It then adds the shared JSON and game-identity
 * headers, and the create calls also attach their model as JSON post data. The extension methods
 * return the same request, so the token and error helpers chain onto it in the same way.
 */
using Newtonsoft.Json;

using System;
using System.Collections.Generic;

using Renranix.Api;
using Renranix.API.Model;

namespace Renranix
{
    internal static class RenranixNetApi
    {
        /// <summary>
        /// Game UID and version are read from the settings instance each time this runs and are not
        /// cached here.
        /// </summary>
        public static IWWWRequest SetCommonHeaders(this IWWWRequest request)
        {
            return request.SetHeaders(
                new KeyValuePair<string, string>("Content-type", "application/json"),
                new KeyValuePair<string, string>("Game-UID", RenranixGameSettings.Instance.GameUID),
                new KeyValuePair<string, string>("Game-Version", RenranixGameSettings.Instance.GameVersion)
            );
        }

        public static IWWWRequest SetAccessTokenHeader(this IWWWRequest request, string accessToken)
        {
            // The value is the word token, a space, then the token; because C# concatenation
            // treats null as empty, a null token yields just "token ".
            return request.SetHeaders(new KeyValuePair<string, string>("Authorization", "token " + accessToken));
        }
        
        public static IWWWRequest OnRequestError(this IWWWRequest request, RequestErrorHandler onError)
        {
            // Adapts the raw callback: a null raw object throws ArgumentNullException instead of
            // reaching the handler, and any other object is wrapped in QueryErrorDetails first.
            request.OnRequestErrorRaw(
                www => onError(new QueryErrorDetails(www ?? throw new ArgumentNullException())));

            return request;
        }

        public static string BuildUrlFor(string apiUrl, params object[] urlParams)
        {
            // The path is formatted before the base is prepended, and base and path meet at one
            // slash, e.g. "/spots/{0}/asset/" with "ab12" gives ".../v1/spots/ab12/asset/".
            return SDKConfig.ApiUrl.TrimEnd('/') + "/" + String.Format(apiUrl, urlParams).TrimStart('/');
        }

        public static IWWWRequest PrepareRequestForAdSpotAsset(string adSpotUid)
        {
            // BuildUrlFor puts the uid into {0}; no post data is set on this request.
            var request = WWWRequest.Make(BuildUrlFor("/spots/{0}/asset/", adSpotUid));
            return request.SetCommonHeaders();
        }

        public static IWWWRequest PrepareRequestForCreateGameSession(SessionEdit sessionEdit)
        {
            var request = WWWRequest.Make(BuildUrlFor("/sessions/"));
            return request.SetCommonHeaders().SetJsonPostData(sessionEdit);
        }

        public static IWWWRequest PrepareRequestForCreateCoupon(Coupon coupon)
        {
            var request = WWWRequest.Make(BuildUrlFor("/coupons/"));
            return request.SetCommonHeaders().SetJsonPostData(coupon);
        }

        internal delegate void RequestErrorHandler(QueryErrorDetails queryErrorDetails);
    }
}
