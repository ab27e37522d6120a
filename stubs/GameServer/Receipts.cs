// Stands in for the receipt and subscription validation hosts (StarIAPValidator's baseURL and
// subscriptionBaseURL). It holds no store's keys, so it can prove no receipt: every receipt is
// refused (200 with receiptValid false, the answer to a receipt that does not verify), for a
// purchase and for a subscription alike. It keeps what it was sent to check in <state>/receipts.json.
using System.Collections.Generic;
using System.Text;
using System.Text.Json;

namespace GameServer
{
    public class RefusedReceipt
    {
        public long time;
        public string path;
        public string productId;
        public string nonce;
    }

    public class ReceiptsState
    {
        public List<RefusedReceipt> refused = new List<RefusedReceipt>();
    }

    public static class Receipts
    {
        const string Area = "receipts";

        /// <summary>
        /// A purchase receipt: the store's receipt JSON with the analytics data and identifier added.
        /// </summary>
        [Endpoint("/gvs/v2/receipt/validate/googleplay/YOUR_GAME_ID")]
        static Reply Validate(Request request)
        {
            return Refuse(request, false);
        }

        /// <summary>
        /// A subscription receipt, under "receiptJson". The client joins its base URL and path with a
        /// doubled slash, which reaches here as it is sent.
        /// </summary>
        [Endpoint("//v2/subscription/validate/game/YOUR_GAME_ID/store/googleplay")]
        static Reply ValidateSubscription(Request request)
        {
            return Refuse(request, true);
        }

        static Reply Refuse(Request request, bool subscription)
        {
            JsonElement body;
            try
            {
                using (JsonDocument document = JsonDocument.Parse(request.Body))
                {
                    body = document.RootElement.Clone();
                }
            }
            catch (JsonException)
            {
                return Reply.Text(400, "{\"errorCode\":\"MALFORMED_REQUEST\",\"errorDescription\":\"The request is not JSON\"}", "application/json");
            }
            JsonElement receipt = body;
            if (subscription && body.ValueKind == JsonValueKind.Object)
            {
                body.TryGetProperty("receiptJson", out receipt);
            }
            JsonElement productId;
            string product = receipt.ValueKind == JsonValueKind.Object && receipt.TryGetProperty("productId", out productId) &&
                productId.ValueKind == JsonValueKind.String ? productId.GetString() : string.Empty;

            ReceiptsState state = request.Server.Area<ReceiptsState>(Area);
            state.refused.Add(new RefusedReceipt { time = Account.Now(), path = request.Path, productId = product, nonce = request.Headers["nonce"] });
            request.Server.Keep(Area);

            Dictionary<string, object> answer = new Dictionary<string, object>();
            answer["receiptValid"] = false;
            if (subscription)
            {
                answer["validationURL"] = request.Path;
            }
            else
            {
                answer["isConsumed"] = false;
                answer["productId"] = product;
                answer["validationUrl"] = request.Path;
            }
            answer["storeStatus"] = "NOT_VERIFIED";
            answer["errorCode"] = "INVALID_RECEIPT";
            answer["errorDescription"] = "The receipt could not be verified with the store";
            return new Reply { ContentType = "application/json", Body = Encoding.UTF8.GetBytes(JsonSerializer.Serialize(answer)) };
        }
    }
}
