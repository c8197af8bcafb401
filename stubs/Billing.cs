// Stand-in for the app store's billing service: a purchase answers on a later frame, as a store does, that it was
// not paid; only a test's own call may make the next one pay.
using System;
using UnityEngine;

public static class Billing
{
    static bool nextPays;

    public static void PayNextForTest() { nextPays = true; }

    public static void Purchase(string productId, Action<bool> onResult)
    {
        bool paid = nextPays;
        nextPays = false;
        Debug.Log("Billing buy " + productId);
        Engine.nextFrame.Add(() => onResult(paid));
    }
}
