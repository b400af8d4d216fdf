// Stand-in for the app store's billing: nothing is charged and every purchase answers unpaid.
// Only a test's own call sets paid.
using System;

public static class Store
{
    public static bool paid;

    public static bool Buy(string productId)
    {
        Console.WriteLine("Store: " + productId + (paid ? " paid" : " unpaid"));
        return paid;
    }
}
