/*
 * Holds compile-time base URLs for each server environment, plus the REST path suffixes used for
 * calls. Each environment has a game server base and a long-polling server base. The bases end
 * without a slash and every path starts with one, so joining a base to a path leaves a single
 * slash between them.
 */
using UnityEngine;

namespace Network
{
    /// <summary>
    /// Every member is a const, and consts are copied into referencing assemblies at compile time.
    /// Editing a value therefore takes effect only after each project that uses it is rebuilt.
    /// </summary>
    public static class Constants
    {
        #region Server URL

        /// <summary>
        /// LOCAL and TEST hold the same game server value, so selecting the local environment
        /// reaches the test host.
        /// </summary>
        public const string LOCAL_GAME_SERVER_URL = "https://game-test.example/starBackend";
        public const string TEST_GAME_SERVER_URL = "https://game-test.example/starBackend";
        public const string QA_GAME_SERVER_URL = "https://game-qa.example/starBackend";
        public const string PROD_GAME_SERVER_URL = "https://game-prod.example/starBackend";

        /// <summary>
        /// The long-polling bases mirror the game bases on a different host, with LOCAL again equal
        /// to TEST.
        /// </summary>
        public const string LOCAL_LONG_POLLING_SERVER_URL = "https://poll-test.example/starBackend";
        public const string TEST_LONG_POLLING_SERVER_URL = "https://poll-test.example/starBackend";
        public const string QA_LONG_POLLING_SERVER_URL = "https://poll-qa.example/starBackend";
        public const string PROD_LONG_POLLING_SERVER_URL = "https://poll-prod.example/starBackend";

        #endregion

        #region REST Calls
        /// <summary>
        /// These session paths sit directly under /api with no further nesting.
        /// </summary>
        public const string REST_CALL_INIT = "/api/init";
        public const string REST_CALL_LOGIN = "/api/login";
        public const string REST_CALL_MERGE = "/api/merge";
        public const string REST_CALL_SYNC = "/api/sync";
        public const string REST_CALL_NOTICE = "/api/notice";
        public const string REST_CALL_ACK = "/api/ack";

        // User data
        public const string REST_CALL_FIND_ZENMETOR_ID = "/api/findgluids";
        /// <summary>
        /// The path text is shortened and differs from the constant name, so search for the string
        /// itself when matching server routes.
        /// </summary>
        public const string REST_CURRENT_CLOTHES = "/api/findcurrclt";

        // Airstrip
        public const string REST_MATCH_STRANGER = "/api/matchstgrs";
        public const string REST_UPSERT_ALBUM = "/api/upsertalbums";
        public const string REST_PUBLISH_ALBUM = "/api/publishalbums";
        public const string REST_FIND_USER_ALBUM = "/api/finduseralbums";
        public const string REST_FIND_ALBUM = "/api/findalbums";
        public const string REST_RECENT_ALBUMS = "/api/recentalbums";
        public const string REST_FIND_USER_ACTIVE_ALBUM = "/api/finduseractivealbums";
        public const string REST_VOTE_ALBUM = "/api/votealbums";
        public const string REST_CHECK_VOTES = "/api/checkvotes";
        public const string REST_LEADERBOARD = "/api/leaderboard";
        public const string REST_ALBUM_RANK = "/api/albumrank";

        public const string REST_REPORT = "/api/report";
        public const string REST_REGISTER_PUSH = "/api/regpush";

        // crib
        public const string REST_GET_CRIB_ROOMS = "/api/getroomcribitem";
        public const string REST_SAVE_CRIB_ROOMS = "/api/saveroomdata";

        // User info
        public const string REST_FIND_USER_BASE_INFO = "/api/finduserbase";
        /// <summary>
        /// REST_FIND_USER points to getprofile rather than a find-prefixed path, unlike its
        /// neighbour REST_FIND_USER_BASE_INFO.
        /// </summary>
        public const string REST_FIND_USER = "/api/getprofile";
        public const string REST_GET_ONLINE_STATUS = "/api/getonlinestatus";
        public const string REST_CREATE_FEED = "/api/createfeed";
        public const string REST_FIND_FEEDS = "/api/findfeeds";
        /// <summary>
        /// This path mixes upper and lower case, as updateUserBasicMetrics and setUsername do. The
        /// exact casing matters if the server matches paths case-sensitively.
        /// </summary>
        public const string REST_FIND_NEW_FEEDS = "/api/findNewfeeds";
        public const string REST_FIND_FEED_PAGE = "/api/findfeedpage";
        public const string REST_GET_CRIBS = "/api/getcrib"; // to show on profile page

        // award currency
        public const string REST_AWARD_CURRENCY = "/api/award";

        // IAP
        public const string REST_VALIDATE_IAP = "/api/gvs";

        // Purchase
        public const string REST_PURCHASE = "/api/purchase";

        // Reset Player data
        public const string REST_RESET_PLAYER = "/api/resetplayer";

        // Long Polling
        public const string REST_LONG_POLLING = "/api/longpolling";

        // REALRAP
        public const string REST_CREATE_REALRAP = "/api/createrealrap";
        public const string REST_FIND_REALRAP = "/api/findrealrap";

        // User basic metrics update
        public const string REST_CALL_UPDATEBASICMETRICS = "/api/updateUserBasicMetrics";

        //set user name
        public const string REST_CALL_SET_USERNAME    = "/api/setUsername";

        #endregion

        #region Event Stage
        /// <summary>
        /// Event paths nest one or two levels under /api/event, unlike the flat paths above.
        /// </summary>
        public const string REST_CALL_EVENT_STAGE_START = "/api/event/stage/start";
        public const string REST_CALL_EVENT_STAGE_CLAIM = "/api/event/stage/claim";
        public const string REST_CALL_EVENT_CLAIM = "/api/event/claim";
        #endregion

    }
}
