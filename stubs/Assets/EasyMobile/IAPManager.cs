// Stands in for Easy Mobile's in-app purchasing (EasyMobile.IAPManager, IAPProduct): there is no store, so it
// answers unpaid: no product is owned and a purchase fails, unless a test's own call sets the stand-in-only
// switch StandInPurchasesSucceed, which makes a purchase complete and the product owned. A player reset
// (PlayerHost.Reset) makes it unpaid again.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace EasyMobile
{
    public static class IAPManager
    {
        public static event Action<IAPProduct> PurchaseCompleted;
        public static event Action<IAPProduct> PurchaseFailed;
        public static event Action RestoreCompleted;
        public static event Action RestoreFailed;

        private static readonly List<string> owned = new List<string>();
        private static bool purchasesSucceed;

        /// <summary>Stand-in only: when true, a purchase completes and its product becomes owned.</summary>
        public static bool StandInPurchasesSucceed
        {
            get { return purchasesSucceed; }
            set
            {
                purchasesSucceed = value;
                AssetsLoop.Keep(Forget);
            }
        }

        public static bool IsProductOwned(string productName)
        {
            return owned.Contains(productName);
        }

        public static void Purchase(string productName)
        {
            IAPProduct product = new IAPProduct(productName);
            if (!StandInPurchasesSucceed)
            {
                Debug.Log("Easy Mobile IAP: purchase of " + productName + " failed (no store)");
                if (PurchaseFailed != null)
                {
                    PurchaseFailed(product);
                }
                return;
            }
            Debug.Log("Easy Mobile IAP: purchase of " + productName + " completed");
            if (!owned.Contains(productName))
            {
                owned.Add(productName);
            }
            AssetsLoop.Keep(Forget);
            if (PurchaseCompleted != null)
            {
                PurchaseCompleted(product);
            }
        }

        /// <summary>Raises PurchaseCompleted for each owned product, then RestoreCompleted.</summary>
        public static void RestorePurchases()
        {
            Debug.Log("Easy Mobile IAP: restore purchases");
            foreach (string productName in owned.ToArray())
            {
                if (PurchaseCompleted != null)
                {
                    PurchaseCompleted(new IAPProduct(productName));
                }
            }
            if (RestoreCompleted != null)
            {
                RestoreCompleted();
            }
        }

        /// <summary>On a player reset: no product owned, unpaid again.</summary>
        private static void Forget()
        {
            owned.Clear();
            purchasesSucceed = false;
        }
    }

    public class IAPProduct
    {
        internal IAPProduct(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }
}
