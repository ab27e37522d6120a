/*
 * Sends one find-feeds request. It fills an AppProtos.FindFeedsRequest from the arguments, wraps
 * it with the /api/findNewfeeds path and both callbacks in a GenericRestCall, and hands that to
 * NetworkManager.RestCall as a coroutine started on StarGameManager.
 */
using System;

public class RestFindUserFeeds
{
    public static void Send(string zenmetorId,
        AppProtos.FindFeedsRequest.RequestFeedType requestFeedType,
        AppProtos.FindFeedsRequest.HotBeatsFilterType hotBeatsFilterType,
        int pageSize, int pageNumber, long upperTime, Action<AppProtos.FindFeedsResponse> onSuccess,
        Action<AppProtos.Error> onFail)
    {
        AppProtos.FindFeedsRequest findFeedsRequest = new AppProtos.FindFeedsRequest();
        // A null or empty zenmetorId falls back to the current user's id from NetworkUserProxy.
        findFeedsRequest.zenmetorId = string.IsNullOrEmpty(zenmetorId) ? NetworkUserProxy.Instance.ZenmetorId : zenmetorId;
        findFeedsRequest.requestFeedType = requestFeedType;
        findFeedsRequest.hotBeatsFilterType = hotBeatsFilterType;
        findFeedsRequest.pageSize = pageSize;
        findFeedsRequest.pageNo = pageNumber;
        findFeedsRequest.upperTime = upperTime;
        GenericRestCall<AppProtos.FindFeedsRequest, AppProtos.FindFeedsResponse> restCall = new GenericRestCall<AppProtos.FindFeedsRequest, AppProtos.FindFeedsResponse>(findFeedsRequest, "/api/findNewfeeds", onSuccess, onFail);
        StarGameManager.Instance.StartCoroutine(NetworkManager.Instance.RestCall(restCall));
    }
}
