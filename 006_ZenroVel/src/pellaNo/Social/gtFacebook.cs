/*
 * Wraps a Facebook session behind the game's event system. Login and logout are handed to
 * ASocialManager.Instance. The private result handlers turn each FBResult into one EFBResponseType
 * sent through the FacebookResponse callback. SetFacebookAccessToken parses the token JSON, keeps
 * the access token on m_user and saves the raw string in PlayerPrefs under "token.fb". The friends
 * handler builds an SFacebookUser list and a SocialId list from the "data" array, starts an ID
 * lookup, and then passes the users to the callback stored by GetFriends.
 */
using UnityEngine;
using System.Collections.Generic;
using AppProtos;

namespace pellaNo.Social
{
	public class FacebookEvent : gtEvent
	{
		/// <summary>
		/// Passes the EFBEvent_Type and the optional payload straight to the gtEvent base, so
		/// raising a FacebookEvent is the same as raising any other gtEvent.
		/// </summary>
		public FacebookEvent( pellaNo.Social.EFBEvent_Type type, System.Object obj=null ) : base( type, obj )
		{}
	}
	
	public class gtFacebook : pellaNo.IGtEventHandler
	{
        public enum EFBResponseType { LoginSuccess, LoginComplete, LoginFailure, LoginCancel, FriendFetchFail }

        public delegate void FacebookResponse(EFBResponseType type, SFacebookUser user, string error, FBResult result);
        public delegate void FriendResponse(List<SFacebookUser> facebookUsers);

		/// <summary>
		/// In debug builds this many fake users are added ahead of the real friends, each with an
		/// id taken from kFakeFbFriends at the same index, so the array needs at least
		/// numFakeFriends entries.
		/// </summary>
		private static int numFakeFriends = 0;
		private static readonly string[] kFakeFbFriends = new string[]
		{

		};
		
		private gtEventHandler m_eventHandler;
		/// <summary>
		/// Only when this is true does a rejected token also delete the saved "token.fb" pref and
		/// report LoginCancel; otherwise a rejected token is dropped without any callback.
		/// </summary>
		private bool m_loadedFromPrefs;

        private FriendResponse m_friendCallback;
        private FacebookResponse m_callback;
        private SFacebookUser m_user = new SFacebookUser();
		
		public gtFacebook( FacebookResponse callback=null )
		{
            m_callback = callback;
        }

        //Properties
        #region Properties
        public gtEventHandler EventHandler
		{
			get {
                // Created on first access, so the IGtEventHandler methods below work without setup
                // and every later call shares one handler.
                if (m_eventHandler == null)
                    m_eventHandler = new gtEventHandler();
                return m_eventHandler;
			}
			
			protected set {
				m_eventHandler = value;
			}
		}
		#endregion
		
        //Public methods
        #region Public interface
        public void Init()
		{
        }
		public void Init( Facebook.InitDelegate initCallback, Facebook.HideUnityDelegate hideCallback )
		{
		}
        public void Login(string scope, Facebook.FacebookDelegate callback)
		{
		}
        public void Login()
		{
            ASocialManager.Instance.FacebookLogin();
		}
        public void Logout()
        {
            ASocialManager.Instance.FacebookLogout();
        }
        public void SetFacebookAccessToken( string accessToken )
        {
			Dictionary<string,object> dict = null;
			// A parse error, or JSON that is not an object, makes the cast throw; the catch turns
			// both into null so they share the rejection path below.
			try
			{
				dict = (Dictionary<string,object>)(MiniJSON.Json.Deserialize( accessToken ));
			}
			catch
			{
				dict = null;
			}

			// Rejects null, an "error" entry, or a missing "access_token"; for example,
			// {"error":"x"} and {} are both refused.
			if( dict == null || dict.ContainsKey( "error" ) || !dict.ContainsKey( "access_token" ) )
            {
                if (m_loadedFromPrefs)
                {
                    PlayerPrefs.DeleteKey("token.fb");
                    PlayerPrefs.Save();

                    m_loadedFromPrefs = false;
                    
                    if (m_callback != null)
                        m_callback( EFBResponseType.LoginCancel, null, null, null );
                }

				return;
			}

			m_user.accessToken = dict["access_token"].ToString();

			// The whole JSON string is saved, not only the token, so anything reading "token.fb"
			// back must parse it the same way.
			PlayerPrefs.SetString ("token.fb", accessToken);
			PlayerPrefs.Save ();
            GetFacebookID();
        }
        public void GetFacebookID()
		{
        }
        public void GetFacebookBusinessToken()
        {
        }
        public void GetFriends( FriendResponse callback=null )
        {
            m_friendCallback = callback;
        }
        public void GetFriendCount( System.Action<int> callback )
		{
		}

        #region IGTEventHandler
        public void AddCallback(System.Enum type, gtEventHandler.CallbackFunction func, object userData)
        {
            EventHandler.AddCallback(type, func, userData, true);
        }

        public void AddCallback(System.Enum type, System.Reflection.MethodInfo method, object userData)
        {
            EventHandler.AddCallback(type, method, userData);
        }

        public void RemoveCallbacks(System.Enum type)
        {
            EventHandler.RemoveCallbacks(type);
        }

        public void RemoveCallbacks(System.Enum type, gtEventHandler.CallbackFunction func)
        {
            EventHandler.RemoveCallbacks(type, func);
        }

        public void Raise(gtEvent pEvent)
        {
            EventHandler.Raise(pEvent);
        }
        #endregion

		#endregion

		//Private methods
        private void LoginCallback( FBResult result )
		{
            // Checks run in order: any Error means LoginFailure, a result with no error while
            // FB.IsLoggedIn is false means LoginCancel, and everything else is success.
            if( result.Error != null )
            {
                if( m_callback != null )
                    m_callback( EFBResponseType.LoginFailure, null, result.Error , result);
			}
            else
            if ( !FB.IsLoggedIn )
            {
                if (m_callback != null)
                    m_callback( EFBResponseType.LoginCancel, null, result.Error, result );
            }
            else
            {
                // Runs before the success callback so that m_user.accessToken is already filled
                // when the token JSON is valid.
                SetFacebookAccessToken(result.Text);

                if (m_callback != null)
                    m_callback( EFBResponseType.LoginSuccess, m_user, result.Error, result );
			}
		}

        private void OnFacebookBusinessTokenComplete( FBResult result )
        {
            // When there is no result text, the business token is skipped, but the CIDS request
            // coroutine below still starts.
            if( result != null && result.Text != null)
            {
                Dictionary<string, object> dict = (Dictionary<string, object>)(MiniJSON.Json.Deserialize(result.Text));

                if (dict.ContainsKey("token_for_business"))
                {
                    NetworkUserProxy.Instance.FacebookBusinesToken = dict["token_for_business"].ToString();
                }
            }

            StarGameManager.Instance.StartCoroutine(CIDSReport.SendCIDSRequest());
        }

        private void OnFacebookIDComplete( FBResult result )
		{
            Dictionary<string, object> dict = (Dictionary<string, object>)(MiniJSON.Json.Deserialize(result.Text));
            // The "fb_" prefix is added to the raw id; the keys "id" and "name" must exist or the
            // lookup throws before LoginComplete is sent.
            m_user.userID = "fb_" + dict["id"].ToString();
            m_user.name = dict["name"].ToString();

            if (m_callback != null)
                m_callback( EFBResponseType.LoginComplete, m_user, null, result );
		}

        private void OnFindFriendComplete( FBResult result )
		{
            if( result.Error != null )
            {
                // Errors go to the login callback as FriendFetchFail even if no friend callback
                // was given.
                if( m_callback != null )
                    m_callback( EFBResponseType.FriendFetchFail, m_user, result.Error , result );
            }
            else
            {
    			// m_friendCallback comes from GetFriends; without it, the response is not parsed
    			// at all.
    			if( m_friendCallback == null )
    				return;

                Dictionary<string, object> dict = (Dictionary<string, object>)(MiniJSON.Json.Deserialize( result.Text ));
                List<object> data = (List<object>)dict["data"];

                int count = data.Count;
                List<SFacebookUser> users = new List<SFacebookUser>();
                List<SocialId> uids = new List<SocialId>();

				// fake friends for testing in debug builds
				if (Debug.isDebugBuild)
				{
					count += numFakeFriends;
					for( int i = 0; i < numFakeFriends; ++i )
					{
						SFacebookUser user = new SFacebookUser("Fake FB " + i, kFakeFbFriends[i] );
						users.Add(user);
					}
				}

                for(int i = 0; i < data.Count; ++i)
                {
                    // Each "data" entry must be an object with "id" and "name"; every entry adds
                    // one FB_ID_VALUE SocialId and one user at matching positions, after any fake
                    // users.
                    Dictionary<string, object> dict2 = (Dictionary<string, object>)(data[i]);
                    string id = dict2["id"].ToString();
                    string name = dict2["name"].ToString();

					SocialId socialId = new SocialId();
					socialId.id = id;
					socialId.type = SocialId.SocialIdTypeEnum.FB_ID_VALUE;
					uids.Add(socialId);

					users.Add(new SFacebookUser( name, id ));
                }

				// The ID lookup only receives the real friends, since fake users are not added to
				// uids, and it is started before the users are handed to the callback.
				StarFindIDProcess.FindFacebookFriendsZenmetorIDs( uids, null, null );

                m_friendCallback( users );
            }
		}
		
		#region FB Native behaviors

        public class SFacebookUser
        {
            public string name;
            public string userID;
            public string accessToken;

            /// <summary>
            /// This constructor leaves accessToken null, while name and userID start empty.
            /// </summary>
            public SFacebookUser()
            {
                name = string.Empty;
                userID = string.Empty;
            }

            public SFacebookUser( string name, string userId )
            {
                this.name = name;
                userID = userId;
            }
        };

        #endregion
	}
}
