// Stands in for Easy Mobile's rating dialog (EasyMobile.MobileNativeRatingRequest): nothing is shown; the
// request is printed and waits until the host or a test answers it with the stand-in-only Answer(action),
// which calls the game's callback as the user's choice does. A disabled request shows nothing. A player
// reset drops the waiting request and enables requests again.
using System;
using UnityEngine;

namespace EasyMobile
{
    public static class MobileNativeRatingRequest
    {
        public enum UserAction
        {
            Refuse,
            Postpone,
            Feedback,
            Rate
        }

        private static Action<UserAction> pending;
        private static bool disabled;

        /// <summary>Stand-in only: true while a request waits for its answer.</summary>
        public static bool StandInRequestShown
        {
            get { return pending != null; }
        }

        public static void RequestRating(Action<UserAction> callback)
        {
            if (disabled)
            {
                Debug.Log("Easy Mobile rating request: disabled, not shown");
                return;
            }
            Debug.Log("Easy Mobile rating request shown");
            pending = callback;
            AssetsLoop.Keep(Forget);
        }

        public static void DisableRatingRequest()
        {
            disabled = true;
            AssetsLoop.Keep(Forget);
        }

        /// <summary>Stand-in only: the user's choice on the shown request.</summary>
        public static void Answer(UserAction action)
        {
            Action<UserAction> callback = pending;
            pending = null;
            Debug.Log("Easy Mobile rating request answered: " + action);
            if (callback != null)
            {
                callback(action);
            }
        }

        /// <summary>On a player reset: no request waiting, requests enabled again.</summary>
        private static void Forget()
        {
            pending = null;
            disabled = false;
        }
    }
}
