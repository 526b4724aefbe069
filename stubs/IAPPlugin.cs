// Stand-in for the store billing plug-in: there is no store here, so every request is printed and
// answered unpaid; nothing is ever granted.
using System;

public static class IAPPlugin
{
    public static bool BuyProduct(string productName)
    {
        Console.WriteLine("Store: purchase of " + productName + " not paid; nothing granted");
        return false;
    }

    public static bool RestorePurchases()
    {
        Console.WriteLine("Store: no paid purchases to restore");
        return false;
    }
}
