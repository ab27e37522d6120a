/*
 * Popup shown when a project completes. Show takes a data record and raises inspector events for
 * the star count, enables one or two reward slots with cash or xp sprites, fills up to five crew
 * rows and reports weekend multipliers. For a Promo project that is a song recording, OkClicked
 * first offers to share the current song's lyrics and closes only when that flow calls back; in
 * every other case it closes at once. ShowSongSales reads the data kept from the last Show, so
 * Show must run first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

    public class ProjectCompletePopupView : MonoBehaviour, IProjectCompletePopupView
    {
        public UnityEvent OnOneStar;
        public UnityEvent OnTwoStar;
        public UnityEvent OnThreeStar;
        public UnityEvent OnFourStar;
        public UnityEvent OnFiveStar;
        public UnityEvent OnNoCrewRewards;
        public UnityEvent OnClose;
        public UnityEvent OnRecordingProject;
        public UnityEvent OnShowSongSalesDialog;
        public HudCurrencyView.StringEvent OnWeekendEventMultCash;
        public HudCurrencyView.StringEvent OnWeekendEventMultXp;
        /// <summary>
        /// Goes in front of the cash multiplier text only; the xp text is sent without it.
        /// </summary>
        public string multiplierPrefix;
        public HudCurrencyView.IntEvent OnReward1;
        public HudCurrencyView.IntEvent OnReward2;
        public Sprite cash;
        public Sprite xp;
        public Image reward1Image;
        public Image reward2Image;
        public Text reward1Text;
        public Text reward2Text;

        /// <summary>
        /// Five fixed crew rows. Show fills them in list order and drops any crew entries past the
        /// fifth.
        /// </summary>
        public ProjectCompleteCrewRewardItemView crew1;
        public ProjectCompleteCrewRewardItemView crew2;
        public ProjectCompleteCrewRewardItemView crew3;
        public ProjectCompleteCrewRewardItemView crew4;
        public ProjectCompleteCrewRewardItemView crew5;

        public SongSalesPopupView SongSalesView;
        public RectTransform closebtn;

        [Serializable]
        public class ProjectCompletePopupData
        {
            public bool hasTwoRewards;
            /// <summary>
            /// Neither constructor sets the multipliers. They stay 0 and raise no multiplier event
            /// unless they are assigned after construction.
            /// </summary>
            public float xpMultiplier;
            public float cashMultiplier;
            public int numOfStars;
            public int reward1Amount;
            public int reward2Amount;
            public RewardAmountsManager.RewardTypes reward1Type;
            public RewardAmountsManager.RewardTypes reward2Type;
            public List<AssistanceCrewData> crewRewards;
            public ProjectType projectType;
            public int songSales;
            public string songName;
            public bool isSongRecording;

            //first constructor
            public ProjectCompletePopupData(int numOfStars, RewardAmountsManager.RewardTypes rewardType, int rewardAmount, int songSales, List<AssistanceCrewData> crewRewards)
            {
                this.numOfStars = numOfStars;

                hasTwoRewards = false;
                this.reward1Type = rewardType;
                this.reward1Amount = rewardAmount;

                this.crewRewards = crewRewards; 
                this.songSales = songSales;
            }

            //second constructor.
            public ProjectCompletePopupData(int numOfStars, RewardAmountsManager.RewardTypes reward1Type, int reward1Amount, RewardAmountsManager.RewardTypes reward2Type, int reward2Amount, int songSales, string songName, 
                List<AssistanceCrewData> crewRewards, ProjectType projectType, bool isSongRecording)
            {
                this.numOfStars = numOfStars;

                hasTwoRewards = true;
                this.reward1Type = reward1Type;
                this.reward1Amount = reward1Amount;
                this.reward2Type = reward2Type;
                this.reward2Amount = reward2Amount;

                this.crewRewards = crewRewards;
                this.projectType = projectType;
                this.songSales = songSales;
                this.songName = songName;
                this.isSongRecording = isSongRecording;
            }
        }

        /// <summary>
        /// Raised after OnClose with the transform handed to Close; the null check covers the case
        /// of no subscribers.
        /// </summary>
        public event Action<RectTransform> Closed;
        /// <summary>
        /// Kept from the last Show so that ShowSongSales can read sales, stars and song name later.
        /// </summary>
        private ProjectCompletePopupData data;

        //temporary flags
        private bool isRecordingProjectComplete;
        private bool isSongRecording;
        /// <summary>
        /// Close target stored while the share offer is open, so the parameterless Close callback
        /// can finish with it.
        /// </summary>
        RectTransform closeObj;

        public void Show(ProjectCompletePopupData data)
        {
            // Null data leaves the popup untouched, and no event is raised.
            if (data == null)
            {
                return;
            }

            this.data = data;


            // Star counts outside 1 to 5, such as 0, match no case and raise no star event.
            switch (data.numOfStars)
            {
                case 1:
                    OnOneStar.Invoke();
                    break;
                case 2:
                    OnTwoStar.Invoke();
                    break;
                case 3:
                    OnThreeStar.Invoke();
                    break;
                case 4:
                    OnFourStar.Invoke();
                    break;
                case 5:
                    OnFiveStar.Invoke();
                    break;
            }
     
                // Slot 1 is always enabled. Slot 2 is enabled for two-reward data and explicitly
                // disabled otherwise.
                if (data.hasTwoRewards)
                {
                reward1Image.enabled = true;
                reward1Text.enabled = true;
                reward2Image.enabled = true;
                reward2Text.enabled = true;
                SetReward(reward1Image, data.reward1Type, data.reward1Amount, 1);
                SetReward(reward2Image, data.reward2Type, data.reward2Amount, 2);
                }
                else
                {
                reward1Image.enabled = true;
                reward1Text.enabled = true;
                reward2Image.enabled = false;
                reward2Text.enabled = false;
                SetReward(reward1Image, data.reward1Type, data.reward1Amount, 1);
                }
       

            // A null or empty list raises OnNoCrewRewards. The crew rows are left as they are.
            if (data.crewRewards == null || data.crewRewards.Count == 0)
            {
                OnNoCrewRewards.Invoke();
            }
            else
            {
                // Example: with seven crew entries the loop runs for indexes 0 to 4, and the last
                // two entries are not shown.
                for (int i = 0; i < Mathf.Min(data.crewRewards.Count, 5); i++)
                {
                    switch (i)
                    {
                        case 0:
                            SetCrewReward(crew1, data.crewRewards[i]);
                            break;
                        case 1:
                            SetCrewReward(crew2, data.crewRewards[i]);
                            break;
                        case 2:
                            SetCrewReward(crew3, data.crewRewards[i]);
                            break;
                        case 3:
                            SetCrewReward(crew4, data.crewRewards[i]);
                            break;
                        case 4:
                            SetCrewReward(crew5, data.crewRewards[i]);
                            break;
                    }
                }
            }

            
            // Only Promo projects count as recording projects. This flag and isSongRecording
            // together choose the close path in OkClicked.
            isRecordingProjectComplete = data.projectType == ProjectType.Promo;
            isSongRecording = data.isSongRecording;

            if (isRecordingProjectComplete)
            {
                OnRecordingProject.Invoke();
            }

            // Closing the song-sales view goes through OkClicked with the popup's close-button
            // transform.
            SongSalesView.OnClose.AddListener(() => OkClicked(closebtn));

            if (data.cashMultiplier > 1f)
            {
                // A whole multiplier prints with no decimals and any other with one: 2 gives
                // prefix + "2", 1.5 gives prefix + "1.5". Values of 1 or less raise nothing.
                if (data.cashMultiplier % 1 == 0)
                {
                    OnWeekendEventMultCash.Invoke(multiplierPrefix + data.cashMultiplier.ToString("F0"));
                }
                else
                {
                    OnWeekendEventMultCash.Invoke(multiplierPrefix + data.cashMultiplier.ToString("F1"));
                }

            }

            if (data.xpMultiplier > 1f)
            {
                if (data.xpMultiplier % 1 == 0)
                {
                    OnWeekendEventMultXp.Invoke(data.xpMultiplier.ToString("F0"));
                }
                else
                {
                    OnWeekendEventMultXp.Invoke(data.xpMultiplier.ToString("F1"));
                }
            }
        }

        public void OkClicked(RectTransform obj)
        {
            // Sharing is offered only when both flags from the last Show are set and a current
            // song exists; otherwise the popup closes right away.
            if (isRecordingProjectComplete && isSongRecording)
            {
                var currentSong = StarPlayerInfo.Instance.GetCurrentSong();
                if (currentSong != null)
                {
                    string lyrics = string.Empty;
                    // Each rap line is followed by a newline, so the lyrics end with one. A song
                    // without Rap shares empty lyrics.
                    if (currentSong.Rap != null)
                    {
                        foreach (string str in currentSong.Rap.lines)
                        {
                            lyrics += str;
                            lyrics += "\n";
                        }
                    }

                    // Stored before the share offer so the parameterless Close callback can close
                    // with this transform.
                    closeObj = obj;
                    StarShareRapDialogController.RapShareData sdata = new StarShareRapDialogController.RapShareData();
                    sdata.version = StarShareRapDialogController.RapShareData.EVersion.LyricsShareToPromote;
                    sdata.feedId = currentSong.AlbumID;
                    sdata.zenmetorId = NetworkUserProxy.Instance.ZenmetorId;
                    sdata.author = StarPlayerInfo.Instance.m_CharacterFirstName;
                    sdata.rapTitle = currentSong.SongName;
                    sdata.rapLyrics = lyrics;
                    sdata.shareInfo = null;
                    // Close() is handed over as the callback, so the popup closes only when the
                    // share flow invokes it.
                    sdata.onCloseCallback = Close;

                    StarSocialUtil socialUtil = StarGameManager.Instance.GetComponent<StarSocialUtil>();
                    socialUtil.OfferToShareLyrics(sdata, null);
                }
                else
                {
                    Close(obj);
                }
            }
            else
            {
                Close(obj);
            }
        }

        /// <summary>
        /// Callback form of Close. It does nothing until OkClicked has stored closeObj.
        /// </summary>
        void Close()
        {
            if (closeObj != null)
            {
                Close(closeObj);
            }
        }

        /// <summary>
        /// OnClose fires before Closed, so inspector listeners run before code subscribers.
        /// </summary>
        void Close(RectTransform obj)
        {
            OnClose.Invoke();
            if (Closed != null)
            {
                Closed(obj);
            }
        }

        /// <summary>
        /// Activates the row, writes the crew name and passes the reward amount to the row's int
        /// event.
        /// </summary>
        private void SetCrewReward(ProjectCompleteCrewRewardItemView crewView, AssistanceCrewData crewData)
        {
            crewView.gameObject.SetActive(true);
            crewView.CrewName.text = crewData.name;
            crewView.SetRewardAmount(crewData.rewardAmount);
        }

        /// <summary>
        /// Chooses the sprite by reward type, then sends the amount to the event for the slot
        /// index. An index other than 1 or 2 sets the sprite but sends no amount.
        /// </summary>
        private void SetReward(Image rImage, RewardAmountsManager.RewardTypes rType, int rAmount, int rIndex)
        {
            switch (rType)
            {
                case RewardAmountsManager.RewardTypes.cash: rImage.sprite = cash; break;
                case RewardAmountsManager.RewardTypes.xp: rImage.sprite = xp; break;
                default:
                    // Any type other than cash or xp throws, which stops the rest of Show,
                    // including the crew rows and multipliers.
                    throw new ArgumentOutOfRangeException("rType", rType, null);

            }

            switch (rIndex)
            {
                case 1:
                    OnReward1.Invoke(rAmount);
                    break;
                case 2:
                    OnReward2.Invoke(rAmount);
                    break;
            }
        }

        /// <summary>
        /// Reads the record stored by the last Show, so it needs Show to have run first.
        /// </summary>
        public void ShowSongSales()
        {
            SongSalesView.SetData(data.songSales,data.numOfStars,data.songName);
            OnShowSongSalesDialog.Invoke();
        }


}
