// Stand-in for the store's billing service: plain working replacement; not the store's code.
// Outside tests it ALWAYS answers unpaid: no purchase is ever charged or granted. Only a test
// (the Tests assembly) can make it answer paid, through PlayBilling.PayForTest.
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

[assembly: InternalsVisibleTo("Tests")]

namespace Billing
{
    public static class PlayBilling
    {
        static bool payForTest;

        /// <summary>Tests only: makes later purchases answer paid (true) or unpaid (false).</summary>
        internal static void PayForTest(bool pay) => payForTest = pay;

        /// <summary>Asks for the product and calls back with it and whether it was paid.</summary>
        public static void Purchase(string productId, Action<string, bool> onResult)
        {
            bool paid = payForTest;
            Debug.Log("BILLING: purchase of " + productId + " requested, " + (paid ? "paid" : "not paid"));
            onResult?.Invoke(productId, paid);
        }
    }
}
