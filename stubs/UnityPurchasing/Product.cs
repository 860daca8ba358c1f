// Stand-in for Unity IAP (UnityEngine.Purchasing; not the real library, no store is reached): the product type a
// finished purchase reports.
namespace UnityEngine.Purchasing
{
    public class Product
    {
    }
}
