/*
 * In-app purchase contract. Callers validate product ids, start, restore and finalize
 * transactions, and query validated products, while outcomes arrive through events rather than
 * return values. StartProcessing and StopProcessing switch processing on and off, and IsEnabled
 * reports availability.
 */
using System;
using System.Collections.Generic;

namespace Zenmetor.IAP
{
    public interface IIAP
    {
        /// <summary>
        /// Completed and restored share the same string, int, string, string signature, so one
        /// handler method can subscribe to both.
        /// </summary>
        event Action<string, int, string, string> onTransactionCompleted;
        event Action<string, string, int> onTransactionFailed;
        event Action<string> onTransactionCancelled;
        event Action<string, int, string, string> onTransactionRestored;
        event Action<string> onTransactionStarted;
        event Action<string> onTransactionDeferred;
        event Action<bool> onProductsValidated;
        event Action<string, int> onProductsValidationFailed;
        event Action onFinishedRestoring;
        event Action<string, int> onFinishedRestoringWithError;
        event Action<string[]> onStartedProductsValidation;
        event Action onStartedRestoring;

        void StartProcessing();
        void StopProcessing();
        void ValidateProducts(string[] products);
        /// <summary>
        /// Validated products can be reached by enumeration, by count or by id lookup.
        /// </summary>
        IEnumerable<IIAPProduct> GetValidatedProducts();
        int GetValidatedProductsCount();
        IIAPProduct GetValidatedProduct(string productId);
        void StartTransaction(string product);
        /// <summary>
        /// This overload adds an explicit quantity; the single-argument overload leaves the
        /// quantity to the implementation.
        /// </summary>
        void StartTransaction(string product, int quantity);
        void RestoreCompletedTransactions();
        void FinalizeTransaction(string transactionID);
        bool IsEnabled();
    }
}
