using System;
using System.Collections.Generic;

namespace Zenmetor.IAP
{
    /// <summary>
    /// The store contract with no store behind it. Where the billing plug-in (AIAPManager) sells,
    /// restores and reports prices, this side only answers validation: every requested id becomes
    /// a Product that holds nothing but its id. It sells, restores and finalizes nothing.
    /// </summary>
    public class IAPDummy : IIAP
    {
        private readonly Dictionary<string, IIAPProduct> validatedProducts = new Dictionary<string, IIAPProduct>();

        public event Action<string, int, string, string> onTransactionCompleted;
        public event Action<string, string, int> onTransactionFailed;
        public event Action<string> onTransactionCancelled;
        public event Action<string, int, string, string> onTransactionRestored;
        public event Action<string> onTransactionStarted;
        public event Action<string> onTransactionDeferred;
        public event Action<bool> onProductsValidated;
        public event Action<string, int> onProductsValidationFailed;
        public event Action onFinishedRestoring;
        public event Action<string, int> onFinishedRestoringWithError;
        public event Action<string[]> onStartedProductsValidation;
        public event Action onStartedRestoring;

        /// <summary>
        /// Nothing is queued here, so there is no event delivery to start or stop.
        /// </summary>
        public void StartProcessing()
        {
        }

        public void StopProcessing()
        {
        }

        /// <summary>
        /// Reports at once, with true when an id was new to the list.
        /// </summary>
        public void ValidateProducts(string[] products)
        {
            if (this.onStartedProductsValidation != null)
            {
                this.onStartedProductsValidation(products);
            }
            bool productsListChanged = false;
            foreach (string productId in products)
            {
                if (!string.IsNullOrEmpty(productId) && !this.validatedProducts.ContainsKey(productId))
                {
                    this.validatedProducts.Add(productId, new Product { productIdentifier = productId });
                    productsListChanged = true;
                }
            }
            if (this.onProductsValidated != null)
            {
                this.onProductsValidated(productsListChanged);
            }
        }

        public IEnumerable<IIAPProduct> GetValidatedProducts()
        {
            return this.validatedProducts.Values;
        }

        public int GetValidatedProductsCount()
        {
            return this.validatedProducts.Count;
        }

        public IIAPProduct GetValidatedProduct(string productId)
        {
            IIAPProduct product = null;
            this.validatedProducts.TryGetValue(productId, out product);
            return product;
        }

        public void StartTransaction(string product)
        {
            this.StartTransaction(product, 1);
        }

        /// <summary>
        /// There is no store to sell through: the transaction fails.
        /// </summary>
        public void StartTransaction(string product, int quantity)
        {
            if (this.onTransactionFailed != null)
            {
                this.onTransactionFailed(product, "Transaction Failed", 0);
            }
        }

        /// <summary>
        /// Nothing is owned, so restoring finishes with nothing restored.
        /// </summary>
        public void RestoreCompletedTransactions()
        {
            if (this.onFinishedRestoring != null)
            {
                this.onFinishedRestoring();
            }
        }

        public void FinalizeTransaction(string transactionID)
        {
        }

        public bool IsEnabled()
        {
            return false;
        }
    }
}
