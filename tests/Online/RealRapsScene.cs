/*
 * Builds the RealRaps scene's objects in code: a navigation frame that holds three screens, the
 * recorder, and the popups, each wired to the fields and button listeners its components read. One
 * MicrophoneRecorder and its two audio sources are shared by the navigation, the record screen,
 * its controls and the upload editor. SubscriptionWindow, PlaySongOverlay and BeatOption build
 * reusable parts, and the tests find some of these parts by the child names given here.
 */
using UnityEngine;
using UnityEngine.UI;

namespace ZenroVel.Tests.Online
{
    /// <summary>
    /// The "RealRaps" scene, made as the scene holds it: the navigation frame with its buttons and
    /// its three screens (select a beat, record, name and upload), the recorder and its two sources.
    /// </summary>
    public static class RealRapsScene
    {
        /// <summary>
        /// Registered as the scene's load handler by the tests, so it runs each time the RealRaps
        /// scene loads.
        /// </summary>
        public static void Make()
        {
            new GameObject("Location").AddComponent<pellaNo.GameSystems.Location>();
            GameObject canvas = new GameObject("RealRapsCanvas", typeof(RectTransform), typeof(Canvas));
            GameObject frame = Scenes.Child(canvas, "NavigationFrame");
            // The frame stays inactive while its components are added and wired, because Unity
            // defers Awake on an inactive object until activation, at which point every field
            // below is already set.
            frame.SetActive(false);
            RealRapsNavigation nav = frame.AddComponent<RealRapsNavigation>();
            nav.backButton = Scenes.Add<Button>(frame, "Back");
            nav.backText = Scenes.Add<Text>(frame, "BackText");
            nav.forwardButton = Scenes.Add<Button>(frame, "Forward");
            // The forward button is the only button given a listener here, and the tests move
            // between screens by invoking it.
            nav.forwardButton.onClick.AddListener(nav.NextClicked);
            nav.forwardText = Scenes.Add<Text>(frame, "ForwardText");
            nav.subscribeButton = Scenes.Add<Button>(frame, "Subscribe");
            nav.titleText = Scenes.Add<Text>(frame, "Title");
            nav.subscriptionIndicator = Scenes.Child(frame, "SubscriptionIndicator");
            nav.audioSettingsButton = Scenes.Child(frame, "AudioSettings");
            GameObject loss = Scenes.Child(frame, "LoseProgress");
            // The lose-progress popup starts hidden, and its back reference lets it talk to the
            // navigation bar.
            loss.SetActive(false);
            nav.progressLossPopup = loss.AddComponent<LoseRapProgressPopup>();
            nav.progressLossPopup.navigationBar = nav;

            GameObject recorderObject = Scenes.Child(frame, "Recorder");
            MicrophoneRecorder recorder = recorderObject.AddComponent<MicrophoneRecorder>();
            recorder.introSrc = Scenes.Add<AudioSource>(recorderObject, "Intro");
            recorder.playbackSrc = Scenes.Add<AudioSource>(recorderObject, "Playback");
            // This one recorder is also handed to the record screen, its controls and the upload
            // editor below, so all of them work on the same recording.
            nav.recorder = recorder;

            GameObject select = Scenes.Child(frame, "SelectBeat");
            SelectBeatScreen selectScreen = select.AddComponent<SelectBeatScreen>();
            // The beat option prefab gets the same card children as the record screen's info
            // display.
            selectScreen.beatOptionPrefab = BeatOption(Scenes.Prefab<RapBeatOption>("RapBeatOption").gameObject);
            selectScreen.previewPlayback = Scenes.Add<AudioSource>(select, "Preview");
            selectScreen.beatOptionContainer = Scenes.Child(select, "Beats").transform;
            selectScreen.navigationPane = nav;
            selectScreen.subscriptionPopup = Scenes.Child(select, "SubscriptionPopup");
            // The subscription popup starts hidden, and only the subscribe button's listener,
            // added next, shows it.
            selectScreen.subscriptionPopup.SetActive(false);
            SubscriptionWindow(selectScreen.subscriptionPopup);
            // Tests open the subscription offer through this listener, which is why the subscribe
            // button needs no other wiring.
            nav.subscribeButton.onClick.AddListener(selectScreen.ShowSubscriptionPopup);

            GameObject record = Scenes.Child(frame, "RecordBeat");
            RecordBeatScreen recordScreen = record.AddComponent<RecordBeatScreen>();
            recordScreen.recorder = recorder;
            recordScreen.navBar = nav;
            // BeatOption returns the card itself, so the card's RapBeatOption can be read straight
            // off the returned object.
            recordScreen.infoDisplay = BeatOption(Scenes.Child(record, "BeatInfo")).GetComponent<RapBeatOption>();
            RecordingControls controls = Scenes.Add<RecordingControls>(record, "Controls");
            controls.recorder = recorder;
            controls.controlRect = controls.GetComponent<RectTransform>();
            // The controls share the recorder's intro and playback sources rather than having
            // their own.
            controls.introSrc = recorder.introSrc;
            controls.playbackSrc = recorder.playbackSrc;
            controls.timeBarComp = Scenes.Add<AudioTimeBar>(record, "TimeBar");
            controls.timeBarComp.barBG = controls.timeBarComp.GetComponent<RectTransform>();
            controls.timeBarComp.timeBar = Scenes.Child(controls.timeBarComp.gameObject, "Bar").GetComponent<RectTransform>();
            // The time bar tracks the playback source, which holds the recorded clip.
            controls.timeBarComp.player = recorder.playbackSrc;
            controls.timeBar = Scenes.Add<Image>(record, "TimeBarImage");
            controls.playbackButton = Scenes.Add<Button>(record, "RecordButton");
            controls.actionLabel = Scenes.Add<Text>(record, "ActionLabel");
            controls.buttonBG = Scenes.Add<Image>(record, "ButtonBG");
            controls.recordIcon = Scenes.Add<Image>(record, "RecordIcon");
            controls.playIcon = Scenes.Add<Image>(record, "PlayIcon");
            controls.stopIcon = Scenes.Add<Image>(record, "StopIcon");
            controls.recSpinDown = Scenes.Add<RecordButtonTimer>(record, "SpinDown");
            controls.recSpinDown.spinDownBtn = controls.recordIcon;
            controls.navigationBar = nav;
            controls.equalizerParent = Scenes.Child(record, "Equalizer").transform;
            controls.screenFade = Scenes.Child(record, "ScreenFade");
            controls.halftone = Scenes.Child(record, "Halftone");
            controls.loopTrigger = Scenes.Add<AudioLoopDetector>(record, "LoopTrigger");
            // The loop detector watches the intro source, the same source used for the beat.
            controls.loopTrigger.loopingPlayback = recorder.introSrc;
            recordScreen.controls = controls;

            GameObject upload = Scenes.Child(frame, "NameAndUpload");
            RapInfoEditor editor = upload.AddComponent<RapInfoEditor>();
            editor.recorder = recorder;
            editor.rapName = Scenes.Add<InputField>(upload, "RapName");
            editor.username = Scenes.Add<Text>(upload, "Username");
            editor.thumbnail = Scenes.Add<Image>(upload, "Thumbnail");
            editor.submittingRapOverlay = Scenes.Child(upload, "Submitting");
            editor.navigationPane = nav;

            // The screens are added in the order select, record, upload, which is the order the
            // tests' forward clicks move through.
            nav.screens.Add(select);
            nav.screens.Add(record);
            nav.screens.Add(upload);
            // Activating the frame last runs every component's deferred Awake with its fields
            // already filled.
            frame.SetActive(true);
        }

        /// <summary>
        /// The subscription offer window in its popup, as its prefab holds it: the price, the
        /// subscribe and "no thanks" buttons.
        /// </summary>
        public static RapSubscriptionWindow SubscriptionWindow(GameObject popup)
        {
            GameObject go = Scenes.Child(popup, "Window");
            // The window is built inactive and activated at the end, so its component wakes with
            // its cost text already set.
            go.SetActive(false);
            RapSubscriptionWindow window = go.AddComponent<RapSubscriptionWindow>();
            window.costText = Scenes.Add<Text>(go, "Cost");
            // The tests find these two buttons by the names "BtnSubscribe" and "BtnNoThanks", so
            // the names must stay as written.
            Scenes.Add<Button>(go, "BtnSubscribe").onClick.AddListener(window.OnClickSubscribe);
            Scenes.Add<Button>(go, "BtnNoThanks").onClick.AddListener(window.OnNoThanks);
            go.SetActive(true);
            return window;
        }

        /// <summary>
        /// The overlay that plays a feed entry's rap (Beatbook/MyFeedPage_PlaySong): the entry, the
        /// audio source, the play, stop and time controls and the progress slider.
        /// </summary>
        public static GameObject PlaySongOverlay()
        {
            // The overlay comes from the named prefab, and its fields are then filled with new
            // children.
            RealRapPlaySongOverlay overlay = Scenes.Prefab<RealRapPlaySongOverlay>("MyFeedPage_PlaySong");
            GameObject go = overlay.gameObject;
            Scenes.Add<BeatBookFeedScrollItem>(go, "FeedItem");
            overlay.targetImage = Scenes.Add<RawImage>(go, "Art");
            // The audio source is put on the overlay's own object, and the tests read its clip and
            // playing state.
            overlay.playbackSource = go.AddComponent<AudioSource>();
            overlay.loadingSpinnerGroup = Scenes.Child(go, "Loading");
            overlay.playButton = Scenes.Add<Button>(go, "Play");
            overlay.stopButton = Scenes.Add<Button>(go, "Stop");
            overlay.playTimeText = Scenes.Add<Text>(go, "PlayTime");
            // The slider's background, handle and the two end markers are separate rects.
            overlay.sliderBackGroundRect = Scenes.Child(go, "Slider").GetComponent<RectTransform>();
            overlay.sliderHandleRect = Scenes.Child(go, "Handle").GetComponent<RectTransform>();
            overlay.sliderHandleLeftMarker = Scenes.Child(go, "Left").GetComponent<RectTransform>();
            overlay.sliderHandleRightMarker = Scenes.Child(go, "Right").GetComponent<RectTransform>();
            overlay.prevSongButton = Scenes.Add<Button>(go, "Prev");
            overlay.nextSongButton = Scenes.Add<Button>(go, "Next");
            // The overlay's game object is returned rather than its component.
            return go;
        }

        // A beat card: its name, author and icon, the indicators and the play/pause icons.
        static GameObject BeatOption(GameObject card)
        {
            // An existing RapBeatOption on the card is reused, and one is added only when the card
            // has none, so the record screen's info card is not given a second one.
            RapBeatOption option = card.GetComponent<RapBeatOption>() ?? card.AddComponent<RapBeatOption>();
            option.beatNameBG = Scenes.Add<Image>(card, "NameBG");
            option.beatInfoBG = Scenes.Add<Image>(card, "InfoBG");
            option.beatIcon = Scenes.Add<Image>(card, "Icon");
            option.playIcon = Scenes.Add<Image>(card, "Play");
            option.pauseIcon = Scenes.Add<Image>(card, "Pause");
            option.beatNameText = Scenes.Add<Text>(card, "Name");
            option.beatAuthorText = Scenes.Add<Text>(card, "Author");
            // The same card is returned, so calls can be chained on it.
            return card;
        }
    }
}
