// Stand-in for the store (in-app billing), written for this build: it takes the purchase requests the menu sends and answers every one unpaid.
using UnityEngine;

public class Store : MonoBehaviour
{
    public virtual void BuyNonConsumable(int Product)
    {
        Unpaid("non-consumable", Product);
    }

    public virtual void BuyConsumable(int Product)
    {
        Unpaid("consumable", Product);
    }

    static void Unpaid(string kind, int product)
    {
        Debug.Log("Store: purchase of " + kind + " product " + product + " not paid; nothing granted.");
    }
}
