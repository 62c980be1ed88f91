// Stand-in for the billing service (PurchaserManager.Purchaser); not a store. It answers every purchase
// unpaid. Only a test's own call (paid is internal, seen by the tests alone) can make it answer paid.
using System;
using UnityEngine;

namespace PurchaserManager
{
    public static class Purchaser
    {
        public static event Action BuySuccess, BuyFail;
        internal static bool paid;

        /// <summary>The no-ads offer's buy button.</summary>
        public static void BuyNoAds()
        {
            Debug.Log("Purchaser: no ads " + (paid ? "paid" : "not paid"));
            if (paid) BuySuccess?.Invoke();
            else BuyFail?.Invoke();
        }
    }
}
