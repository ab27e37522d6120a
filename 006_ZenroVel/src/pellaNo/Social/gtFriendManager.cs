/*
 * Keeps a process-wide list of friend entries, each with a type-prefixed ID, and refreshes the
 * Facebook entries from a background thread. Create must run first, because it allocates the list
 * and starts workerThread. Once the update delay has elapsed and no request is pending,
 * workerThread clears the Facebook entries and asks gtFacebook for friends. The reply reaches
 * FacebookFriendCallback, which adds the entries under m_internalFriendListMutex and lowers the
 * pending count that holds back the next request.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using pellaNo.Utilities;

namespace pellaNo.Social
{
    public static class gtFriendManager
    {
        /// <summary>
        /// Null until Create runs. It is shared by the worker thread, the Facebook callback and
        /// callers, and guarded by m_internalFriendListMutex.
        /// </summary>
        private static List<SFriendDesc> m_friendList;
        /// <summary>
        /// Deadline in seconds, compared against gtHelpers.GetCurrentTimeSeconds. It starts at
        /// zero, so the first check passes once the clock reads above zero.
        /// </summary>
        private static uint m_nextFriendUpdateInSeconds;
        private static uint m_updateDelay;

        private static object m_internalFriendListMutex = new object();

        private static gtFacebook m_facebook = null;
        private static bool m_keepThreadAlive = false;
        /// <summary>
        /// Counts friend requests sent but not yet answered; the worker starts no refresh while it
        /// is above zero.
        /// </summary>
        private static int m_numReqsWaiting = 0;

        /// <summary>
        /// Indexed by the integer value of EFriendType; AddFriend prepends the prefix and GetRawId
        /// strips it.
        /// </summary>
        private static readonly string[] kFriendTypePrefixes = { "gc_", "fb_", "" };

        public static int FriendCount
        {
            get { return m_friendList.Count; }
        }

        public static void Create(gtFacebook facebook, uint updateDelayInMs)
        {
            m_facebook = facebook;
            m_friendList = new List<SFriendDesc>();
            // Integer division truncates to whole seconds, e.g. 90500 ms gives a 90 s delay, and
            // anything under 1000 ms gives 0.
            m_updateDelay = updateDelayInMs / 1000;

            m_keepThreadAlive = true;
            var t1 = new Thread(workerThread);
            t1.Start();
        }

        public static void ClearAllFriends()
        {
            lock (m_internalFriendListMutex)
            {
                m_friendList.Clear();
            }
        }

        public static void ClearFriendsOfType(EFriendType type)
        {
            lock (m_internalFriendListMutex)
            {
                for (int i = 0; i < m_friendList.Count; ++i)
                {
                    if (m_friendList[i].type == type)
                    {
                        // Stepping i back after RemoveAt rechecks the element that shifted into
                        // slot i, so adjacent matches are all removed.
                        m_friendList.RemoveAt(i);
                        --i;
                    }
                }
            }
        }

        public static SFriendDesc GetFriendDescFromId(string id)
        {
            lock (m_internalFriendListMutex)
            {
                for (int i = 0; i < m_friendList.Count; ++i)
                {
                    // Matches on the prefixed ID only, whatever the type; the first match in list
                    // order wins, and null means none matched.
                    if (m_friendList[i].friendID.CompareTo(id) == 0)
                    {
                        return m_friendList[i];
                    }
                }
                return null;
            }
        }

        public static SFriendDesc GetFriendDescAtIndex(int index)
        {
            lock (m_internalFriendListMutex)
            {
                // Only an index at or past the end becomes null here; GetFriendByIndex also
                // rejects negative indexes.
                if (m_friendList.Count <= index)
                {
                    return null;
                }
                return m_friendList[index];
            }
        }

        public static string GetRawId(string idWithPrefix, EFriendType friendType)
        {
            if (friendType == EFriendType.Count)
            {
                return string.Empty;
            }
            // Count yields an empty string instead of indexing the prefix table. Replace removes
            // every occurrence of the prefix, not only a leading one.
            return idWithPrefix.Replace(kFriendTypePrefixes[(int) friendType], string.Empty);
        }

        public static SFriendDesc GetFriendByIndex(int index)
        {
            lock (m_internalFriendListMutex)
            {
                if (index < 0 || index >= m_friendList.Count)
                {
                    return null;
                }
                return m_friendList[index];
            }
        }

        /// <summary>
        /// Expects the caller to hold the list lock; it is reached only through AddFriend inside
        /// FacebookFriendCallback.
        /// </summary>
        private static SFriendDesc IsFriendInList(string userId, EFriendType friendType)
        {
            for (int i = 0; i < m_friendList.Count; ++i)
            {
                if (m_friendList[i].type == friendType && m_friendList[i].friendID.CompareTo(userId) == 0)
                {
                    return m_friendList[i];
                }
            }
            return null;
        }

        private static void HandleFinishedReq()
        {
            // Clamping at zero lets the worker's == 0 check still pass after an unmatched
            // completion.
            m_numReqsWaiting--;
            if (m_numReqsWaiting < 0)
            {
                m_numReqsWaiting = 0;
            }
        }

        private static void UpdateFriendsNew()
        {
            if (m_facebook != null && FB.IsLoggedIn)
            {
                // Counted before the request goes out so the worker starts no second request
                // meanwhile. When not logged in, nothing is counted and the next try waits for the
                // deadline.
                m_numReqsWaiting++;
                ClearFriendsOfType(EFriendType.Facebook);
                m_facebook.GetFriends(FacebookFriendCallback);
            }
        }

        private static void workerThread(object obj)
        {
            while (m_keepThreadAlive)
            {
                if (m_numReqsWaiting == 0 && m_nextFriendUpdateInSeconds < gtHelpers.GetCurrentTimeSeconds())
                {
                    // The deadline is set before the request, so the delay runs from the start of
                    // this refresh, not from its reply.
                    m_nextFriendUpdateInSeconds = gtHelpers.GetCurrentTimeSeconds() + m_updateDelay;
                    UpdateFriendsNew();
                }
                else
                {
                    // 200000 ms is 200 seconds, so a pending request or an unexpired deadline is
                    // rechecked at most every 200 s.
                    Thread.Sleep(200000);
                }
            }
        }

        private static void AddFriend(string userID, string name, EFriendType friendType)
        {
            // Raw ID 123 with prefix fb_ becomes fb_123, and that prefixed form is what
            // IsFriendInList compares.
            string friendID = kFriendTypePrefixes[(int) friendType] + userID;
            var desc = IsFriendInList(friendID, friendType);
            if (desc == null)
            {
                desc = new SFriendDesc();
                desc.type = friendType;
                desc.friendID = friendID;
                m_friendList.Add(desc);
            }
            // Existing entries keep their ID and type; only the display name is refreshed.
            desc.displayName = name;
        }

        private static void FacebookFriendCallback(List<gtFacebook.SFacebookUser> userID)
        {
            lock (m_internalFriendListMutex)
            {
                foreach (var fbUser in userID)
                {
                    AddFriend(fbUser.userID, fbUser.name, EFriendType.Facebook);
                }
                // Runs after all users are added, so the worker sees the request as finished only
                // once the batch is in the list.
                HandleFinishedReq();
            }
        }
    }
}
