using UnityEngine;

/// <summary>
/// A salesperson of one shop: serves the customer at its counter (the head of queue Order) for
/// the shop's sale time; the progress is the bar over its head.
/// </summary>
public class Salesperson : MonoBehaviour
{
    // The shop (area index) it works in.
    public int ShopOrder;
    // Its place in the shop: it serves queue Order.
    public int Order;
    // A customer stands at its counter and is being served.
    public bool Reception;

    private float progress;
    private Shop shop;

    public void init()
    {
        shop = transform.parent.parent.GetComponent<Shop>();
        Reception = false;
        progress = 0;
    }

    /// <summary>
    /// Resumes a sale that had already run t seconds.
    /// </summary>
    public void ReInitQuadSlide(float t)
    {
        progress = t;
    }

    private void Update()
    {
        Customer customer = shop.CurCustomer[Order];
        if (!Reception || customer == null)
        {
            return;
        }
        progress += Time.deltaTime;
        customer.ProgressTime = progress;
        if (progress >= shop.SaleTime())
        {
            progress = 0;
            Reception = false;
            shop.CurCustomer[Order] = null;
            shop.CurSaleID = Order;
            customer.Served();
        }
    }
}
