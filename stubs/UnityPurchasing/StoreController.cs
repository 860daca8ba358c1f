// Stand-in for Unity IAP's store (UnityEngine.Purchasing; not the real library, no store is reached): it knows the
// products asked for by id, with their type and localized price, and answers every purchase "not bought". Only a
// test's own call (StoreController.Approve, the stand-in's entry) makes the next purchase of a product succeed; a product
// bought holds its receipt from then on.
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public class ProductDefinition
    {
        public string id;
        public ProductType type;
    }

    public class ProductMetadata
    {
        public string localizedPriceString;
    }

    public static class StoreController
    {
        private sealed class Entry
        {
            public ProductDefinition Definition;
            public ProductMetadata Metadata;
            public string Receipt;
        }

        private static readonly Dictionary<string, Product> Products = new();
        private static readonly Dictionary<Product, Entry> Entries = new();
        private static readonly HashSet<string> Approved = new();

        public static Product GetProduct(string id, ProductType type, string localizedPrice)
        {
            if (Products.TryGetValue(id, out var product)) return product;
            Products[id] = product = new Product();
            Entries[product] = new Entry { Definition = new ProductDefinition { id = id, type = type }, Metadata = new ProductMetadata { localizedPriceString = localizedPrice } };
            return product;
        }

        public static void InitiatePurchase(Product product, Action<bool> onResult)
        {
            var entry = Entries[product];
            var bought = Approved.Remove(entry.Definition.id);
            if (bought) entry.Receipt = $"{{\"Store\":\"StandIn\",\"ProductId\":\"{entry.Definition.id}\",\"PurchaseState\":0}}";
            onResult(bought);
        }

        public static void Approve(string id) => Approved.Add(id);

        public static void Reset()
        {
            Products.Clear();
            Entries.Clear();
            Approved.Clear();
        }

        extension(Product product)
        {
            public ProductDefinition definition => Entries[product].Definition;
            public ProductMetadata metadata => Entries[product].Metadata;
            public string receipt => Entries[product].Receipt;
            public bool hasReceipt => Entries[product].Receipt != null;
        }
    }
}
