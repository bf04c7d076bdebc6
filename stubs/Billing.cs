// Stand-in for the app store's billing. No store is reached: every product answers unpaid. Only a
// test's own call to MarkPaid makes one paid; neither the game nor the host calls it.
using System.Collections.Generic;
using UnityEngine;

public static class Billing
{
    static readonly HashSet<string> paid = new HashSet<string>();

    /// <summary>Asks the store for the product: true only when it is paid.</summary>
    public static bool Buy(string product)
    {
        Debug.Log("Billing " + product + (paid.Contains(product) ? " paid" : " not paid"));
        return paid.Contains(product);
    }

    public static bool Owns(string product) { return paid.Contains(product); }

    public static void MarkPaid(string product) { paid.Add(product); }

    public static void Clear() { paid.Clear(); }
}
