// Stand-in for the phone's billing SDK behind the game's Android bridge: it is asked to charge for an item and answers unpaid.
using System;
using UnityEngine;

namespace Billing
{
    public static class BillingSdk
    {
        /// <summary>
        /// Test-only: a test's own call sets it to make the SDK answer paid. Nothing in src/, host/
        /// or any setting may set it; it ships false.
        /// </summary>
        public static bool AnswerPaid;

        /// <summary>
        /// Charges for the item and answers at once whether it was paid.
        /// </summary>
        public static void Pay(string item, Action<bool> done)
        {
            bool paid = AnswerPaid;
            Debug.Log("Billing: " + item + (paid ? " paid" : " unpaid"));
            done(paid);
        }
    }
}
