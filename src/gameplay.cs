/*
 * Runs the level loop of one scene. A single instance reads the current level from PlayerPrefs
 * every frame, turns on that level's tigers and Enemy objects once, and moves a fill bar forward
 * each time a kill is reported through the static Isdead flag. When the bar is full, or on levels
 * 4 and 7 when the tiger gets close to TigerMate, successwait adds score and calls
 * CompleteMission. CompleteMission raises the saved level and clears levelFlag, missionFlag and
 * positionFlag, so the next frame sets up the next level. The static playerdead flag leads through
 * failwind to Restart, which reloads the scene with the Restart preference set; the rest of the
 * class cycles the skybox, shows leaves on a timer, saves the tiger's position, and drives the
 * pause, info-panel and rewarded-ad UI.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Advertisements;

using GameAnalyticsSDK;

public class gameplay : MonoBehaviour
{

    public GameObject health;
    /// <summary>
    /// Update reads this flag every frame: when it is true, Update starts failwind and clears the
    /// flag, so each time it is set, one fail sequence runs.
    /// </summary>
    public static bool playerdead;
    /// <summary>
    /// Counts seconds only while leaf is false, so the leaves schedule stops while leaves are
    /// showing; its floor is copied into time.
    /// </summary>
    public float myTimer;
    public int EnemyLeft;

    public GameObject Success;

    public GameObject info;
    public GameObject info1;
    public GameObject Alphainfo;
    public GameObject pause;
    public GameObject attackbtn;
    public GameObject AllCanvases;
    public int TotalScore;
    public GameObject cfpp;
    public Text totalScoreScene;

    /// <summary>
    /// Per-animal counters kept as statics so other code can reach them; this class only sets them
    /// to zero, in Start and CompleteMission.
    /// </summary>
    public static int horse;
    public static int hare;
    public static int zebra;
    public static int gazelle;
    public static int fox;
    public static int lion;
    public static int tiger;
    public static int cheeta;
    public static int wolf;

    public static int crocodile;
    public static int jaguar;
    public static int elephant;
    public static int boar;
    public static int bison;
    public static int gorila;
    public static int sheep;

    /// <summary>
    /// Read on level 7 once eatgameplay.deadEnemy is true: each flag that is set shows its
    /// deadAnimal entry, and then both are cleared.
    /// </summary>
    public static bool pickFox;
    public static bool pickGazelle;
    /// <summary>
    /// When true, Update counts one kill (300 score plus the level's fill step) and clears it.
    /// Being a bool, several sets between two frames count as one kill.
    /// </summary>
    public static bool Isdead = false;
    GameObject mainModel;
    public Text[] targettext;
    public GameObject[] Images;
    public GameObject[] Enemy;
    public GameObject[] Animals;
    /// <summary>
    /// Entries 0 to 2 are hidden in Start; level 7 shows 0 or 1 through the pick flags, and level 8
    /// setup hides both again.
    /// </summary>
    public GameObject[] deadAnimal;
    public GameObject Animalsicon;
    /// <summary>
    /// Indexed in step with Animals: the panel loops run to Animalsinfo.Length and index Animals
    /// with the same n, so Animals must be at least this long.
    /// </summary>
    public GameObject[] Animalsinfo;
    public GameObject infoCanvas;
    public GameObject inappPanel;
    public GameObject Leaves;
    public GameObject moreGames;
    public GameObject Map;
    public GameObject HealthTimerCanvas;
    public GameObject BackBtn;


    /// <summary>
    /// Each renderer's main texture is set in Start to texture[setTexture].
    /// </summary>
    public Renderer[] TigerForText;
    public Texture2D[] texture;


    /// <summary>
    /// Found once in Start with FindObjectOfType; it stays null if no such component exists in the
    /// scene.
    /// </summary>
    indexinfo indexscript;

    public GameObject SceneCam;
    public GameObject InfoCam;

    public Transform tigerPos;
    public Transform tigermatePos;
    public GameObject cave;
    public Text infotxt;
    public Text lvltxt;

    /// <summary>
    /// Copied from the "Level" preference every frame in Update, so the preference, not this field,
    /// decides which level block runs.
    /// </summary>
    public int Currentlevel = 1;

    /// <summary>
    /// Holds the "StartLevel" value read in Start before Start overwrites the preference. On a
    /// first run it stays below 2, which keeps the position restore in Update off for that session.
    /// </summary>
    public int startlevel = 1;

    /// <summary>
    /// Index 0 is the tiger whose position is saved and that is checked against TigerMate; index 1
    /// is shown on levels 5, 6, 8 and 12 to 18; index 3 takes the place of 0 on levels 9 to 11.
    /// </summary>
    public Transform[] Tiger;
    public GameObject TigerMate;
    /// <summary>
    /// Index into texture, read from the "setTexture" preference; it reads 0 if never saved, and it
    /// must be below texture.Length.
    /// </summary>
    int setTexture;

    /// <summary>
    /// Distance from Tiger[0] to TigerMate, worked out each frame on levels 4 and 7.
    /// </summary>
    float dist;
    /// <summary>
    /// Set true when TigerMate is reached on levels 4 and 7; reset in Start and CompleteMission.
    /// </summary>
    public static bool find;
    /// <summary>
    /// Mirror of the "Restart" preference. 1 means the scene was reloaded by Restart and the tiger
    /// should start at tigerPos.
    /// </summary>
    public static int restart;
    /// <summary>
    /// True for the 40 seconds that Activeleaves runs; while it is true, myTimer stops and Leaves
    /// is not hidden.
    /// </summary>
    public static bool leaf;

    /// <summary>
    /// The single active instance, set in Start.
    /// </summary>
    public static gameplay ins;
    /// <summary>
    /// Scaled seconds since this component started; drives the skybox cycle.
    /// </summary>
    float sec;
    /// <summary>
    /// Lets sky advance just once per cycle second: cleared when sky advances, set again by the
    /// branches that apply a sky.
    /// </summary>
    bool skybox = true;
    public bool adsTrig;
    public Image lvlimg;
    /// <summary>
    /// Scratch colour filled by ColorUtility.TryParseHtmlString before it is assigned as the
    /// ambient sky colour.
    /// </summary>
    Color col;
    /// <summary>
    /// 0 until the current level's objects have been turned on; on levels 4 and 7 it instead guards
    /// the one-time success trigger.
    /// </summary>
    int levelFlag;
    /// <summary>
    /// On levels 4 and 7 it guards setup; on every level it keeps the fill-bar success check from
    /// starting successwait more than once.
    /// </summary>
    int missionFlag;
    /// <summary>
    /// 1 once the tiger has been placed for this level, either at tigerPos after a restart or at
    /// the saved position.
    /// </summary>
    int positionFlag;
    /// <summary>
    /// Sky phase from 1 to 4. It is 0 before the first advance, which happens in the very first
    /// second.
    /// </summary>
    int sky;
    /// <summary>
    /// Whole seconds of myTimer, compared against the 80-second leaves interval.
    /// </summary>
    int time;
    /// <summary>
    /// The last value of time at which leaves were started, so one trigger second does not start
    /// them twice.
    /// </summary>
    int leavesTime;
    /// <summary>
    /// Sets up one play session: claims the singleton, zeroes the shared counters, hides every
    /// optional object, loads score, level and tiger texture from PlayerPrefs, and may show an
    /// interstitial.
    /// </summary>
    void Start()
    {
        col = new Color();
        // Unity's == treats a destroyed object as null, so after a scene reload the new instance
        // takes over from the old static reference; a second live instance returns here and sets
        // nothing up.
        if (ins == null)
        {
            ins = this;
        }
        else
            return;

        // Time.timeScale is global and carries over scene loads, so a 0 left by exit before
        // leaving the scene would otherwise freeze this scene.
        Time.timeScale = 1f;
        find = false;
        leaf = false;
        horse = 0;
        hare = 0;
        zebra = 0;
        gazelle = 0;
        fox = 0;
        lion = 0;
        tiger = 0;
        cheeta = 0;
        wolf = 0;
        crocodile = 0;
        jaguar = 0;
        elephant = 0;
        boar = 0;
        bison = 0;
        gorila = 0;
        sheep = 0;
        // indexscript is not read anywhere else in this class.
        indexscript = FindObjectOfType(typeof(indexinfo)) as indexinfo;
        info.SetActive(false);
        info1.SetActive(false);
        Alphainfo.SetActive(false);
        deadAnimal[1].SetActive(false);
        deadAnimal[0].SetActive(false);
        deadAnimal[2].SetActive(false);
        for (int n = 0; n < Enemy.Length; n++)
        {
            Enemy[n].SetActive(false);
        }
        Map.SetActive(true);
        for (int n = 0; n < Animals.Length; n++)
        {
            // Animalsinfo is indexed with Animals' bound here, so it must be at least as long as
            // Animals.
            Animals[n].SetActive(false);
            Animalsinfo[n].SetActive(false);
        }

        for (int n = 0; n < Images.Length; n++)
        {
            Images[n].SetActive(false);
        }
        attackbtn.SetActive(true);
        BackBtn.SetActive(false);
        Tiger[1].gameObject.SetActive(false);
        infoCanvas.SetActive(false);
        SceneCam.SetActive(true);
        InfoCam.SetActive(false);
        // GetInt returns 0 for a key that has never been saved, so a new install shows a score of
        // 0.
        TotalScore = PlayerPrefs.GetInt("Totalscore");
        totalScoreScene.text = TotalScore.ToString();
        Success.SetActive(false);
        pause.SetActive(false);
        // On a first run "StartLevel" reads 0, so the branch below forces Level to 1 and stores
        // StartLevel 2; on later runs the saved Level is kept.
        startlevel = PlayerPrefs.GetInt("StartLevel");
        Currentlevel = PlayerPrefs.GetInt("Level");
        if (startlevel < 2)
        {
            Currentlevel = PlayerPrefs.GetInt("Level");
            PlayerPrefs.SetInt("Level", 1);
            Currentlevel = PlayerPrefs.GetInt("Level");
            PlayerPrefs.SetInt("StartLevel", 2);
        }
        else if (startlevel >= 2)
        {
            // Level is written back with its own value, so Currentlevel ends up as the saved
            // level.
            Currentlevel = PlayerPrefs.GetInt("Level");
            PlayerPrefs.SetInt("Level", Currentlevel);
            Currentlevel = PlayerPrefs.GetInt("Level");
        }
        setTexture = PlayerPrefs.GetInt("setTexture");
        for (int t = 0; t < TigerForText.Length; t++)
        {
            // Every renderer gets the same texture, for example texture[2] when the preference
            // holds 2.
            TigerForText[t].material.mainTexture = texture[setTexture];
        }
        // An interstitial is shown when a session starts on a level that divides by 3, such as 3,
        // 6, 9 or 12; a new player on level 1 gets none.
        if (Currentlevel % 3 == 0)
        {
            ConsoliAds.Instance.ShowInterstitial(0);
        }
    }

    /// <summary>
    /// Runs in a fixed order each frame: sky cycle, leaves timer, reload of level and score from
    /// PlayerPrefs, saving and restoring the tiger's position, one-time setup for the current
    /// level, kill counting, then the success and fail checks.
    /// </summary>
    void Update()
    {
        // Uses scaled time, so the sky clock stops while exit holds timeScale at 0.
        sec += Time.deltaTime;
        int secint = Mathf.FloorToInt(sec);
        // While the floored second divides by 180, which includes the whole first second, Update
        // returns here and skips everything below. At secint 0 sky goes from 0 to 1, and at 180,
        // 360 and 540 it moves on to 2, 3 and 4.
        if (secint % 180 == 0)
        {
            if (skybox)
            {
                // Wraps after 4: at second 720 sky goes to 5 and is reset to 1.
                sky++;
                if (sky == 5)
                {
                    sky = 1;
                }
                skybox = false;
            }
            return;
        }
        else
        {
            // Outside the change second, the branch for the current phase runs every frame,
            // reloading the material and setting skybox back to true so the next multiple of 180
            // can advance the phase.
            if (sky == 1)
            {
                RenderSettings.skybox = (Material)Resources.Load("skybox/day");
                RenderSettings.ambientMode = UnityEngine.Rendering.AmbientMode.Trilight;
                skybox = true;
            }
            if (sky == 2)
            {
                RenderSettings.skybox = (Material)Resources.Load("skybox/day");
                RenderSettings.ambientMode = UnityEngine.Rendering.AmbientMode.Trilight;
                // Fills col from a hex colour string; col is only applied after this call has
                // written it.
                ColorUtility.TryParseHtmlString("#685528ff", out col);
                RenderSettings.ambientSkyColor = col;
                skybox = true;
            }
            if (sky == 3)
            {
                RenderSettings.skybox = (Material)Resources.Load("skybox/dusk");
                RenderSettings.ambientMode = UnityEngine.Rendering.AmbientMode.Trilight;
                ColorUtility.TryParseHtmlString("#5B4918FF", out col);
                RenderSettings.ambientSkyColor = col;
                skybox = true;
            }
            if (sky == 4)
            {
                RenderSettings.skybox = (Material)Resources.Load("skybox/night");
                // The night phase takes its ambient light from the skybox instead of trilight
                // colours.
                RenderSettings.ambientMode = UnityEngine.Rendering.AmbientMode.Skybox;
                skybox = true;
            }
        }

        if (leaf == false)
        {
            // While leaves are showing, time stays fixed at the trigger second, for example 80.
            // leavesTime equals it, so no second start happens, and the else branch below is
            // skipped, so Leaves stays on; the count goes on to 160 after the 40 seconds end.
            myTimer += Time.deltaTime;
            time = Mathf.FloorToInt(myTimer);
        }

        // Leaves appear at every 80 seconds of counted time. At 0 they are skipped, so none appear
        // at the start. leavesTime starts them once for each such second.
        if (time % 80 == 0 && time != 0 && time != leavesTime)
        {
            leavesTime = time;
            StartCoroutine(Activeleaves());
        }
        else if (leaf == false)
        {
            // Runs on frames that are not a new trigger second, hiding Leaves once Activeleaves
            // has set leaf back to false.
            Leaves.SetActive(false);
        }

        // Preferences are read again every frame, so a Level written by CompleteMission or a score
        // added by a coroutine shows on the next frame.
        Currentlevel = PlayerPrefs.GetInt("Level");
        restart = PlayerPrefs.GetInt("Restart");
        TotalScore = PlayerPrefs.GetInt("Totalscore");
        totalScoreScene.text = TotalScore.ToString();

        // The saved position is read before this frame's position overwrites it. On the first
        // frame that gets this far after a load, these values are therefore still the ones from
        // the last session.
        float getPosx = PlayerPrefs.GetFloat("SetPosx");
        float getPosy = PlayerPrefs.GetFloat("SetPosy");
        float getPosz = PlayerPrefs.GetFloat("SetPosz");

        PlayerPrefs.SetFloat("SetPosx", Tiger[0].transform.localPosition.x);
        PlayerPrefs.SetFloat("SetPosy", Tiger[0].transform.localPosition.y);
        PlayerPrefs.SetFloat("SetPosz", Tiger[0].transform.localPosition.z);

        // Restart stores 1 before reloading. The tiger is placed at tigerPos, the preference is
        // cleared, and positionFlag is set so the saved position below is not applied over it.
        if (restart == 1)
        {
            Tiger[0].transform.position = tigerPos.transform.position;
            PlayerPrefs.SetInt("Restart", 0);
            restart = PlayerPrefs.GetInt("Restart");
            positionFlag = 1;
        }
        // Restoring the saved position happens at most once per level, and not on levels 4 and 9.
        // positionFlag stays 1 until CompleteMission clears it.
        if (startlevel > 1)
        {
            if (positionFlag == 0)
            {
                if (restart == 0 && Currentlevel != 4 && Currentlevel != 9)
                {

                    // localPosition is used both to save and to restore, so the values are
                    // relative to the tiger's parent.
                    Tiger[0].transform.localPosition = new Vector3(getPosx, getPosy, getPosz);
                    positionFlag = 1;
                }
            }
        }


        // Levels 9 to 11 are played with Tiger[3], so the main tiger is hidden every frame on
        // those levels.
        if (Currentlevel == 9 || Currentlevel == 10 || Currentlevel == 11)
        {

            Tiger[0].gameObject.SetActive(false);

        }
        else
        {
            Tiger[0].gameObject.SetActive(true);
        }

        // Each level block below turns on its objects only while its flag is 0 and then sets it to
        // 1, so setup runs once per level. The Enemy indices need the array to be at least 29 long
        // for most levels and 42 for level 10.
        if (Currentlevel == 1)
        {
            Tiger[2].gameObject.SetActive(false);
            Tiger[3].gameObject.SetActive(false);
            Tiger[1].gameObject.SetActive(false);
            if (levelFlag == 0)
            {
                // Level 1 hides every Enemy before turning on its own set of seven.
                for (int n = 0; n < Enemy.Length; n++)
                {
                    Enemy[n].SetActive(false);
                }
                Enemy[0].SetActive(true);
                Enemy[1].SetActive(true);
                Enemy[2].SetActive(true);
                Enemy[3].SetActive(true);
                Enemy[4].SetActive(true);
                Enemy[22].SetActive(true);
                Enemy[23].SetActive(true);
                levelFlag = 1;
            }

            // cave is turned on every frame that these levels are active.
            cave.SetActive(true);
        }


        if (Currentlevel == 2)
        {
            Tiger[2].gameObject.SetActive(false);
            Tiger[3].gameObject.SetActive(false);
            Tiger[1].gameObject.SetActive(false);
            if (levelFlag == 0)
            {
                Enemy[0].SetActive(true);
                Enemy[1].SetActive(true);
                Enemy[2].SetActive(true);
                Enemy[4].SetActive(true);
                Enemy[4].SetActive(true);
                Enemy[5].SetActive(true);
                Enemy[6].SetActive(true);
                Enemy[7].SetActive(true);
                Enemy[8].SetActive(true);
                Enemy[9].SetActive(true);
                Enemy[10].SetActive(true);
                Enemy[22].SetActive(true);
                Enemy[23].SetActive(true);
                levelFlag = 1;
            }

            cave.SetActive(true);
        }


        if (Currentlevel == 3)
        {

            if (levelFlag == 0)
            {
                Tiger[2].gameObject.SetActive(false);
                Tiger[3].gameObject.SetActive(false);
                Tiger[1].gameObject.SetActive(false);
                Enemy[4].SetActive(true);
                Enemy[5].SetActive(true);
                Enemy[6].SetActive(true);
                Enemy[7].SetActive(true);
                Enemy[8].SetActive(true);
                Enemy[9].SetActive(true);
                Enemy[10].SetActive(true);
                Enemy[11].SetActive(true);
                Enemy[12].SetActive(true);
                Enemy[13].SetActive(true);
                Enemy[14].SetActive(true);
                Enemy[15].SetActive(true);
                Enemy[22].SetActive(true);
                Enemy[23].SetActive(true);
                Enemy[24].SetActive(true);
                levelFlag = 1;
            }

            cave.SetActive(true);
        }



        if (Currentlevel == 3)
        {

            if (levelFlag == 0)
            {
                Tiger[2].gameObject.SetActive(false);
                Tiger[3].gameObject.SetActive(false);
                Tiger[1].gameObject.SetActive(false);
                Enemy[4].SetActive(true);
                Enemy[5].SetActive(true);
                Enemy[6].SetActive(true);
                Enemy[7].SetActive(true);
                Enemy[8].SetActive(true);
                Enemy[9].SetActive(true);
                Enemy[10].SetActive(true);
                Enemy[11].SetActive(true);
                Enemy[12].SetActive(true);
                Enemy[13].SetActive(true);
                Enemy[14].SetActive(true);
                Enemy[15].SetActive(true);
                Enemy[22].SetActive(true);
                Enemy[23].SetActive(true);
                Enemy[24].SetActive(true);
                levelFlag = 1;
            }

            cave.SetActive(true);
        }


        // Setup here is guarded by missionFlag, which leaves levelFlag free for the single success
        // trigger. Because missionFlag is then 1, the fill-bar check further down cannot fire, so
        // this level ends only when TigerMate is reached.
        if (Currentlevel == 4)
        {
            if (missionFlag == 0)
            {
                // The progress bar is hidden on this level, since kills here have no fill step.
                lvlimg.gameObject.SetActive(false);
                Tiger[2].gameObject.SetActive(false);
                Tiger[3].gameObject.SetActive(false);
                Tiger[1].gameObject.SetActive(false);
                Enemy[15].SetActive(true);
                Enemy[19].SetActive(true);
                Enemy[12].SetActive(true);
                Enemy[13].SetActive(true);
                Enemy[14].SetActive(true);
                Enemy[20].SetActive(true);
                TigerMate.gameObject.SetActive(true);
                StartCoroutine("infogame");

                missionFlag = 1;

            }
            for (int n = 0; n < Images.Length; n++)
            {
                Images[n].SetActive(false);
            }

            cave.SetActive(true);

            // The distance is logged to the console every frame on this level.
            dist = Vector3.Distance(Tiger[0].transform.position, TigerMate.transform.position);
            print(dist);

            // For example, at a distance of 9.5 find is set and successwait starts; levelFlag
            // keeps later frames within range from starting it again.
            if (dist < 10)
            {
                if (levelFlag == 0)
                {
                    find = true;
                    StartCoroutine("successwait");

                    levelFlag = 1;
                }
            }
        }

        // From level 5 Tiger[1] is shown together with Tiger[0].
        if (Currentlevel == 5)
        {
            if (levelFlag == 0)
            {
                TigerMate.gameObject.SetActive(false);
                Tiger[2].gameObject.SetActive(false);
                Tiger[3].gameObject.SetActive(false);
                Tiger[1].gameObject.SetActive(true);
                Enemy[10].SetActive(true);
                Enemy[11].SetActive(true);
                Enemy[12].SetActive(true);
                Enemy[13].SetActive(true);
                Enemy[14].SetActive(true);
                Enemy[15].SetActive(true);
                Enemy[16].SetActive(true);
                Enemy[17].SetActive(true);
                Enemy[18].SetActive(true);
                Enemy[19].SetActive(true);
                Enemy[20].SetActive(true);
                Enemy[21].SetActive(true);
                Enemy[22].SetActive(true);
                Enemy[23].SetActive(true);
                Enemy[24].SetActive(true);
                Enemy[25].SetActive(true);
                Enemy[26].SetActive(true);
                Enemy[27].SetActive(true);
                levelFlag = 1;
            }


            cave.SetActive(true);
        }

        if (Currentlevel == 6)
        {
            if (levelFlag == 0)
            {
                Tiger[2].gameObject.SetActive(false);
                Tiger[3].gameObject.SetActive(false);
                Tiger[1].gameObject.SetActive(true);
                Enemy[10].SetActive(true);
                Enemy[11].SetActive(true);
                Enemy[12].SetActive(true);
                Enemy[13].SetActive(true);
                Enemy[14].SetActive(true);
                Enemy[15].SetActive(true);
                Enemy[16].SetActive(true);
                Enemy[17].SetActive(true);
                Enemy[18].SetActive(true);
                Enemy[19].SetActive(true);
                Enemy[20].SetActive(true);
                Enemy[21].SetActive(true);
                Enemy[22].SetActive(true);
                Enemy[23].SetActive(true);
                Enemy[24].SetActive(true);
                Enemy[25].SetActive(true);
                Enemy[26].SetActive(true);
                Enemy[27].SetActive(true);
                levelFlag = 1;
            }


        }

        // Built like level 4: missionFlag guards setup and levelFlag guards success, but the tiger
        // must come within 5 units instead of 10, and TigerMate is first moved to tigermatePos.
        if (Currentlevel == 7)
        {
            if (missionFlag == 0)
            {
                Tiger[2].gameObject.SetActive(false);
                Tiger[3].gameObject.SetActive(false);
                Tiger[1].gameObject.SetActive(false);
                cave.SetActive(false);
                Enemy[0].SetActive(true);
                Enemy[1].SetActive(true);
                Enemy[6].SetActive(true);
                Enemy[7].SetActive(true);
                TigerMate.SetActive(true);
                TigerMate.transform.position = tigermatePos.transform.position;
                StartCoroutine("infogame");
                missionFlag = 1;
            }
            cave.SetActive(true);
            for (int n = 0; n < Images.Length; n++)
            {
                Images[n].SetActive(false);
            }

            // eatgameplay.deadEnemy is a static on another class. Each pick flag that is set shows
            // its carcass, and both are cleared so the show happens once per pick.
            if (eatgameplay.deadEnemy)
            {
                if (pickFox)
                {
                    deadAnimal[0].SetActive(true);
                }
                if (pickGazelle)
                {
                    deadAnimal[1].SetActive(true);
                }
                pickFox = false;
                pickGazelle = false;
                cave.SetActive(true);
            }
            dist = Vector3.Distance(Tiger[0].transform.position, TigerMate.transform.position);

            // deadEnemy is cleared on every frame the tiger is within 5 units, not just on the
            // frame that triggers success.
            if (dist < 5)
            {
                eatgameplay.deadEnemy = false;
                if (levelFlag == 0)
                {
                    find = true;
                    StartCoroutine("successwait");
                    // Only deadAnimal[0] is hidden here; deadAnimal[1] stays until level 8 setup
                    // hides it.
                    deadAnimal[0].SetActive(false);
                    levelFlag = 1;
                }
            }
        }

        if (Currentlevel == 8)
        {
            if (levelFlag == 0)
            {
                TigerMate.gameObject.SetActive(false);
                Tiger[2].gameObject.SetActive(false);
                Tiger[3].gameObject.SetActive(false);
                Tiger[1].gameObject.SetActive(true);
                deadAnimal[1].SetActive(false);
                deadAnimal[0].SetActive(false);
                Enemy[10].SetActive(true);
                Enemy[11].SetActive(true);
                Enemy[12].SetActive(true);
                Enemy[13].SetActive(true);
                Enemy[14].SetActive(true);
                Enemy[15].SetActive(true);
                Enemy[16].SetActive(true);
                Enemy[17].SetActive(true);
                Enemy[18].SetActive(true);
                Enemy[19].SetActive(true);
                Enemy[20].SetActive(true);
                Enemy[21].SetActive(true);
                Enemy[22].SetActive(true);
                Enemy[23].SetActive(true);
                Enemy[24].SetActive(true);
                Enemy[25].SetActive(true);
                Enemy[26].SetActive(true);
                Enemy[27].SetActive(true);
                Enemy[28].SetActive(true);
                levelFlag = 1;
            }


            cave.SetActive(true);
        }

        // Level 9 also starts infogame, which shows Alphainfo for 3 seconds after a 1-second
        // delay.
        if (Currentlevel == 9)
        {

            if (levelFlag == 0)
            {
                StartCoroutine("infogame");
                Tiger[0].gameObject.SetActive(false);
                Tiger[1].gameObject.SetActive(false);
                Tiger[3].gameObject.SetActive(true);
                Enemy[29].SetActive(true);
                Enemy[30].SetActive(true);
                Enemy[31].SetActive(true);
                Enemy[32].SetActive(true);
                Enemy[33].SetActive(true);
                Enemy[34].SetActive(true);
                Enemy[35].SetActive(true);
                levelFlag = 1;
            }
        }

        if (Currentlevel == 10)
        {
            if (levelFlag == 0)
            {
                Tiger[0].gameObject.SetActive(false);
                Tiger[1].gameObject.SetActive(false);
                Tiger[3].gameObject.SetActive(true);
                Enemy[29].SetActive(true);
                Enemy[30].SetActive(true);
                Enemy[31].SetActive(true);
                Enemy[32].SetActive(true);
                Enemy[33].SetActive(true);
                Enemy[34].SetActive(true);
                Enemy[35].SetActive(true);
                Enemy[36].SetActive(true);
                Enemy[37].SetActive(true);
                Enemy[38].SetActive(true);
                Enemy[39].SetActive(true);
                Enemy[40].SetActive(true);
                Enemy[41].SetActive(true);
                levelFlag = 1;
            }
            cave.SetActive(true);
        }


        // Level 11 turns on a smaller Enemy set with Tiger[3].
        if (Currentlevel == 11)
        {
            if (levelFlag == 0)
            {
                Tiger[0].gameObject.SetActive(false);
                Tiger[1].gameObject.SetActive(false);
                Tiger[3].gameObject.SetActive(true);
                Enemy[6].SetActive(true);
                Enemy[7].SetActive(true);
                Enemy[8].SetActive(true);
                Enemy[9].SetActive(true);
                Enemy[11].SetActive(true);
                Enemy[12].SetActive(true);
                levelFlag = 1;
            }
            cave.SetActive(true);
        }

        // Levels 12 to 18 share the same setup: both main tigers and Enemy 5 to 28; only the fill
        // step per kill differs.
        if (Currentlevel == 12)
        {
            if (levelFlag == 0)
            {
                Tiger[0].gameObject.SetActive(true);
                Tiger[1].gameObject.SetActive(true);
                Tiger[3].gameObject.SetActive(false);
                Enemy[5].SetActive(true);
                Enemy[6].SetActive(true);
                Enemy[7].SetActive(true);
                Enemy[8].SetActive(true);
                Enemy[9].SetActive(true);
                Enemy[10].SetActive(true);
                Enemy[11].SetActive(true);
                Enemy[12].SetActive(true);
                Enemy[13].SetActive(true);
                Enemy[14].SetActive(true);
                Enemy[15].SetActive(true);
                Enemy[16].SetActive(true);
                Enemy[17].SetActive(true);
                Enemy[18].SetActive(true);
                Enemy[19].SetActive(true);
                Enemy[20].SetActive(true);
                Enemy[21].SetActive(true);
                Enemy[22].SetActive(true);
                Enemy[23].SetActive(true);
                Enemy[24].SetActive(true);
                Enemy[25].SetActive(true);
                Enemy[26].SetActive(true);
                Enemy[27].SetActive(true);
                Enemy[28].SetActive(true);
                levelFlag = 1;
            }
            cave.SetActive(true);
        }
        if (Currentlevel == 13)
        {
            if (levelFlag == 0)
            {
                Tiger[0].gameObject.SetActive(true);
                Tiger[1].gameObject.SetActive(true);
                Tiger[3].gameObject.SetActive(false);
                Enemy[5].SetActive(true);
                Enemy[6].SetActive(true);
                Enemy[7].SetActive(true);
                Enemy[8].SetActive(true);
                Enemy[9].SetActive(true);
                Enemy[10].SetActive(true);
                Enemy[11].SetActive(true);
                Enemy[12].SetActive(true);
                Enemy[13].SetActive(true);
                Enemy[14].SetActive(true);
                Enemy[15].SetActive(true);
                Enemy[16].SetActive(true);
                Enemy[17].SetActive(true);
                Enemy[18].SetActive(true);
                Enemy[19].SetActive(true);
                Enemy[20].SetActive(true);
                Enemy[21].SetActive(true);
                Enemy[22].SetActive(true);
                Enemy[23].SetActive(true);
                Enemy[24].SetActive(true);
                Enemy[25].SetActive(true);
                Enemy[26].SetActive(true);
                Enemy[27].SetActive(true);
                Enemy[28].SetActive(true);
                levelFlag = 1;
            }
            cave.SetActive(true);
        }

        if (Currentlevel == 14)
        {
            if (levelFlag == 0)
            {
                Tiger[0].gameObject.SetActive(true);
                Tiger[1].gameObject.SetActive(true);
                Tiger[3].gameObject.SetActive(false);
                Enemy[5].SetActive(true);
                Enemy[6].SetActive(true);
                Enemy[7].SetActive(true);
                Enemy[8].SetActive(true);
                Enemy[9].SetActive(true);
                Enemy[10].SetActive(true);
                Enemy[11].SetActive(true);
                Enemy[12].SetActive(true);
                Enemy[13].SetActive(true);
                Enemy[14].SetActive(true);
                Enemy[15].SetActive(true);
                Enemy[16].SetActive(true);
                Enemy[17].SetActive(true);
                Enemy[18].SetActive(true);
                Enemy[19].SetActive(true);
                Enemy[20].SetActive(true);
                Enemy[21].SetActive(true);
                Enemy[22].SetActive(true);
                Enemy[23].SetActive(true);
                Enemy[24].SetActive(true);
                Enemy[25].SetActive(true);
                Enemy[26].SetActive(true);
                Enemy[27].SetActive(true);
                Enemy[28].SetActive(true);
                levelFlag = 1;
            }
            cave.SetActive(true);
        }

        if (Currentlevel == 15)
        {
            if (levelFlag == 0)
            {
                Tiger[0].gameObject.SetActive(true);
                Tiger[1].gameObject.SetActive(true);
                Tiger[3].gameObject.SetActive(false);
                Enemy[5].SetActive(true);
                Enemy[6].SetActive(true);
                Enemy[7].SetActive(true);
                Enemy[8].SetActive(true);
                Enemy[9].SetActive(true);
                Enemy[10].SetActive(true);
                Enemy[11].SetActive(true);
                Enemy[12].SetActive(true);
                Enemy[13].SetActive(true);
                Enemy[14].SetActive(true);
                Enemy[15].SetActive(true);
                Enemy[16].SetActive(true);
                Enemy[17].SetActive(true);
                Enemy[18].SetActive(true);
                Enemy[19].SetActive(true);
                Enemy[20].SetActive(true);
                Enemy[21].SetActive(true);
                Enemy[22].SetActive(true);
                Enemy[23].SetActive(true);
                Enemy[24].SetActive(true);
                Enemy[25].SetActive(true);
                Enemy[26].SetActive(true);
                Enemy[27].SetActive(true);
                Enemy[28].SetActive(true);
                levelFlag = 1;
            }
            cave.SetActive(true);
        }

        if (Currentlevel == 16)
        {
            if (levelFlag == 0)
            {
                Tiger[0].gameObject.SetActive(true);
                Tiger[1].gameObject.SetActive(true);
                Tiger[3].gameObject.SetActive(false);
                Enemy[5].SetActive(true);
                Enemy[6].SetActive(true);
                Enemy[7].SetActive(true);
                Enemy[8].SetActive(true);
                Enemy[9].SetActive(true);
                Enemy[10].SetActive(true);
                Enemy[11].SetActive(true);
                Enemy[12].SetActive(true);
                Enemy[13].SetActive(true);
                Enemy[14].SetActive(true);
                Enemy[15].SetActive(true);
                Enemy[16].SetActive(true);
                Enemy[17].SetActive(true);
                Enemy[18].SetActive(true);
                Enemy[19].SetActive(true);
                Enemy[20].SetActive(true);
                Enemy[21].SetActive(true);
                Enemy[22].SetActive(true);
                Enemy[23].SetActive(true);
                Enemy[24].SetActive(true);
                Enemy[25].SetActive(true);
                Enemy[26].SetActive(true);
                Enemy[27].SetActive(true);
                Enemy[28].SetActive(true);
                levelFlag = 1;
            }
            cave.SetActive(true);
        }

        if (Currentlevel == 17)
        {
            if (levelFlag == 0)
            {
                Tiger[0].gameObject.SetActive(true);
                Tiger[1].gameObject.SetActive(true);
                Tiger[3].gameObject.SetActive(false);
                Enemy[5].SetActive(true);
                Enemy[6].SetActive(true);
                Enemy[7].SetActive(true);
                Enemy[8].SetActive(true);
                Enemy[9].SetActive(true);
                Enemy[10].SetActive(true);
                Enemy[11].SetActive(true);
                Enemy[12].SetActive(true);
                Enemy[13].SetActive(true);
                Enemy[14].SetActive(true);
                Enemy[15].SetActive(true);
                Enemy[16].SetActive(true);
                Enemy[17].SetActive(true);
                Enemy[18].SetActive(true);
                Enemy[19].SetActive(true);
                Enemy[20].SetActive(true);
                Enemy[21].SetActive(true);
                Enemy[22].SetActive(true);
                Enemy[23].SetActive(true);
                Enemy[24].SetActive(true);
                Enemy[25].SetActive(true);
                Enemy[26].SetActive(true);
                Enemy[27].SetActive(true);
                Enemy[28].SetActive(true);
                levelFlag = 1;
            }
            cave.SetActive(true);
        }

        if (Currentlevel == 18)
        {
            if (levelFlag == 0)
            {
                Tiger[0].gameObject.SetActive(true);
                Tiger[1].gameObject.SetActive(true);
                Tiger[3].gameObject.SetActive(false);
                Enemy[5].SetActive(true);
                Enemy[6].SetActive(true);
                Enemy[7].SetActive(true);
                Enemy[8].SetActive(true);
                Enemy[9].SetActive(true);
                Enemy[10].SetActive(true);
                Enemy[11].SetActive(true);
                Enemy[12].SetActive(true);
                Enemy[13].SetActive(true);
                Enemy[14].SetActive(true);
                Enemy[15].SetActive(true);
                Enemy[16].SetActive(true);
                Enemy[17].SetActive(true);
                Enemy[18].SetActive(true);
                Enemy[19].SetActive(true);
                Enemy[20].SetActive(true);
                Enemy[21].SetActive(true);
                Enemy[22].SetActive(true);
                Enemy[23].SetActive(true);
                Enemy[24].SetActive(true);
                Enemy[25].SetActive(true);
                Enemy[26].SetActive(true);
                Enemy[27].SetActive(true);
                Enemy[28].SetActive(true);
                levelFlag = 1;
            }
            cave.SetActive(true);
        }

        // Each reported kill adds 300 to the stored total and then moves the bar by the current
        // level's step.
        if (Isdead)
        {
            PlayerPrefs.SetInt("Totalscore", PlayerPrefs.GetInt("Totalscore") + 300);
            TotalScore = PlayerPrefs.GetInt("Totalscore");
            totalScoreScene.text = TotalScore.ToString();

            if (Currentlevel != 4 || Currentlevel != 7)
            {
                // Image.fillAmount is clamped to the range 0 to 1. With a step of 0.8, two kills
                // give 0.8 and then 1, shown as 80% and 100%. Levels 4 and 7 have no step, so
                // kills there only add score.
                if (Currentlevel == 1)
                {
                    lvlimg.fillAmount += .8f;
                    lvltxt.text = (lvlimg.fillAmount * 100).ToString() + "%";
                }

                if (Currentlevel == 2)
                {
                    lvlimg.fillAmount += .5f;
                    lvltxt.text = (lvlimg.fillAmount * 100).ToString() + "%";
                }
                if (Currentlevel == 3)
                {
                    // With 0.4, three kills reach 0.4, 0.8 and then a clamped 1.
                    lvlimg.fillAmount += .4f;
                    lvltxt.text = (lvlimg.fillAmount * 100).ToString() + "%";
                }
                if (Currentlevel == 5)
                {
                    // With 0.3, four kills are needed: 0.3, 0.6, 0.9, then a clamped 1.
                    lvlimg.fillAmount += .3f;
                    lvltxt.text = (lvlimg.fillAmount * 100).ToString() + "%";
                }
                if (Currentlevel == 6)
                {
                    lvlimg.fillAmount += .2f;
                    lvltxt.text = (lvlimg.fillAmount * 100).ToString() + "%";
                }

                if (Currentlevel == 8)
                {
                    lvlimg.fillAmount += .2f;
                    lvltxt.text = (lvlimg.fillAmount * 100).ToString() + "%";
                }
                if (Currentlevel == 9)
                {

                    // With 0.35, three kills: 0.35, 0.7, then 1.05 clamped to 1.
                    lvlimg.fillAmount += .35f;
                    lvltxt.text = (lvlimg.fillAmount * 100).ToString() + "%";
                }

                if (Currentlevel == 10)
                {
                    lvlimg.fillAmount += .35f;
                    lvltxt.text = (lvlimg.fillAmount * 100).ToString() + "%";
                }
                if (Currentlevel == 11)
                {
                    lvlimg.fillAmount += .2f;
                    lvltxt.text = (lvlimg.fillAmount * 100).ToString() + "%";
                }

                if (Currentlevel == 12)
                {
                    // With 0.15, six kills reach only 0.9, so seven are needed.
                    lvlimg.fillAmount += .15f;
                    lvltxt.text = (lvlimg.fillAmount * 100).ToString() + "%";
                }

                if (Currentlevel == 13)
                {
                    lvlimg.fillAmount += .15f;
                    lvltxt.text = (lvlimg.fillAmount * 100).ToString() + "%";
                }

                // At 0.1 per kill, about ten kills are needed, here and on levels 15, 17 and 18.
                if (Currentlevel == 14)
                {
                    lvlimg.fillAmount += .1f;
                    lvltxt.text = (lvlimg.fillAmount * 100).ToString() + "%";
                }

                if (Currentlevel == 15 || Currentlevel == 17 || Currentlevel == 18)
                {
                    lvlimg.fillAmount += .1f;
                    lvltxt.text = (lvlimg.fillAmount * 100).ToString() + "%";
                }

                if (Currentlevel == 16)
                {
                    // With 0.5, two kills fill the bar.
                    lvlimg.fillAmount += .5f;
                    lvltxt.text = (lvlimg.fillAmount * 100).ToString() + "%";
                }
            }

            Isdead = false;
        }

        // A full bar starts successwait once; missionFlag stays 1 until CompleteMission, so later
        // frames with a full bar do nothing more.
        if (lvlimg.fillAmount >= 1f)
        {
            print(lvlimg.fillAmount);
            if (missionFlag == 0)
            {
                StartCoroutine("successwait");

                missionFlag = 1;
            }
        }

        if (playerdead)
        {
            // failwind waits 2 seconds and then calls Restart, which reloads the scene.
            StartCoroutine("failwind");
            playerdead = false;

        }
    }

    /// <summary>
    /// Shows one animal's model and info page and swaps the icon grid for the back button; indexno
    /// must be valid in both Animals and Animalsinfo. BackToIcon undoes this.
    /// </summary>
    public void animalInfoFunction(int indexno)
    {
        Animals[indexno].SetActive(true);

        Animalsinfo[indexno].SetActive(true);
        Animalsicon.SetActive(false);
        BackBtn.SetActive(true);
    }
    /// <summary>
    /// Closes the info view that InfoPanelOpen opened: it restores fog, the scene camera and the
    /// HUD, and sets timeScale to 1 whatever it was before.
    /// </summary>
    public void EndAllinfo()
    {
        attackbtn.SetActive(true);
        RenderSettings.fog = true;
        infoCanvas.SetActive(false);
        // Animals[12] is hidden by itself here and in the other panel methods; in AnimalIconsPanel
        // and moreGamesPanel it is hidden again after their loops.
        Animals[12].SetActive(false);
        SceneCam.SetActive(true);
        InfoCam.SetActive(false);
        HealthTimerCanvas.SetActive(true);
        Map.SetActive(true);
        health.SetActive(true);
        cfpp.SetActive(true);
        Time.timeScale = 1f;
    }
    /// <summary>
    /// Resets the info view to the icon grid, hiding every model and page and the in-app panel.
    /// </summary>
    public void AnimalIconsPanel()
    {
        infotxt.text = "Info";
        moreGames.SetActive(false);
        Animalsicon.SetActive(true);
        for (int n = 0; n < Animalsinfo.Length; n++)
        {
            Animals[n].SetActive(false);
            Animalsinfo[n].SetActive(false);
        }
        inappPanel.SetActive(false);
        Animals[12].SetActive(false);
    }
    /// <summary>
    /// Switches the info view to the texture panel and shows Animals[16], so Animals needs at least
    /// 17 entries.
    /// </summary>
    public void InappPanel()
    {

        inappPanel.SetActive(true);
        moreGames.SetActive(false);
        infotxt.text = "Textures";
        for (int n = 0; n < Animalsinfo.Length; n++)
        {
            Animals[n].SetActive(false);
            Animalsinfo[n].SetActive(false);
        }
        Animals[16].SetActive(true);
        Animalsicon.SetActive(false);
        BackBtn.SetActive(false);
    }
    /// <summary>
    /// Switches the info view to the games list, hiding models, pages, icons and the in-app panel.
    /// </summary>
    public void moreGamesPanel()
    {
        infotxt.text = "Games";
        moreGames.SetActive(true);
        for (int n = 0; n < Animalsinfo.Length; n++)
        {
            Animals[n].SetActive(false);
            Animalsinfo[n].SetActive(false);
        }
        Animalsicon.SetActive(false);
        BackBtn.SetActive(false);
        inappPanel.SetActive(false);
        Animals[12].SetActive(false);

    }
    /// <summary>
    /// Opens the info view: turns fog off, swaps to InfoCam, and hides the attack button and HUD.
    /// Time.timeScale is not changed here.
    /// </summary>
    public void InfoPanelOpen()
    {
        attackbtn.SetActive(false);
        RenderSettings.fog = false;
        infoCanvas.SetActive(true);
        InfoCam.SetActive(true);
        SceneCam.SetActive(false);
        AnimalIconsPanel();
        HealthTimerCanvas.SetActive(false);
        Map.SetActive(false);
        health.SetActive(false);
        cfpp.SetActive(false);
    }
    /// <summary>
    /// Returns from one animal's page to the icon grid.
    /// </summary>
    public void BackToIcon()
    {
        for (int n = 0; n < Animalsinfo.Length; n++)
        {
            Animals[n].SetActive(false);
            Animalsinfo[n].SetActive(false);
        }
        Animalsicon.SetActive(true);
        BackBtn.SetActive(false);
    }
    /// <summary>
    /// Moves the game on by one level. The flags reset at the end let the next Update run the new
    /// level's setup and position restore; for example, with Level 3 saved, this stores 4 and the
    /// level 4 block runs on the next frame.
    /// </summary>
    public void CompleteMission()
    {
        // The level text is reset to "0", without the percent sign that kills add.
        lvltxt.text = "0";
        Currentlevel = PlayerPrefs.GetInt("Level");
        TigerMate.SetActive(false);
        attackbtn.SetActive(true);
        // Every Enemy is hidden so the next level's setup starts from an empty set; level 1 setup
        // is the only one that does this itself.
        for (int n = 0; n < Enemy.Length; n++)
        {
            Enemy[n].SetActive(false);
        }
        Currentlevel++;
        // Writing the preference is what switches the level, because Update reads Currentlevel
        // from it every frame.
        PlayerPrefs.SetInt("Level", Currentlevel);
        Currentlevel = PlayerPrefs.GetInt("Level");
        ConsoliAds.Instance.ShowInterstitial(1);
        Success.SetActive(false);

        for (int n = 0; n < Images.Length; n++)
        {
            Images[n].SetActive(false);
        }
        lvlimg.fillAmount = 0;
        horse = 0;
        hare = 0;
        zebra = 0;
        gazelle = 0;
        fox = 0;
        lion = 0;
        tiger = 0;
        cheeta = 0;
        wolf = 0;
        crocodile = 0;
        jaguar = 0;
        elephant = 0;
        boar = 0;
        bison = 0;
        gorila = 0;
        sheep = 0;
        find = false;
        levelFlag = 0;
        missionFlag = 0;
        positionFlag = 0;
    }

    /// <summary>
    /// Runs after a success trigger. The waits use scaled time, so a pause stretches them. Success
    /// is shown after 2 seconds and CompleteMission runs 2 seconds later.
    /// </summary>
    IEnumerator successwait()
    {
        yield return new WaitForSeconds(2);
        // TotalScore holds the value before the 300 is added, so the event below reports, for
        // example, Score 1200 while the stored total becomes 1500.
        TotalScore = PlayerPrefs.GetInt("Totalscore");
        PlayerPrefs.SetInt("Totalscore", TotalScore + 300);
        Success.SetActive(true);
        lvlimg.fillAmount = 0;
        GameAnalytics.NewProgressionEvent(GAProgressionStatus.Complete, "Levels", "Level" + Currentlevel, "Score " + TotalScore);

        attackbtn.SetActive(false);
        yield return new WaitForSeconds(2);
        CompleteMission();

    }

    /// <summary>
    /// Sends a fail progression event for the current level, then reloads the scene after 2 scaled
    /// seconds.
    /// </summary>
    IEnumerator failwind()
    {
        GameAnalytics.NewProgressionEvent(GAProgressionStatus.Fail, "Levels", "Level" + Currentlevel, "Score " + TotalScore);
        yield return new WaitForSeconds(2);
        Restart();
    }

    /// <summary>
    /// Opens an external store page through Application.OpenURL; the three link methods differ only
    /// in their target.
    /// </summary>
    public void FuriousTiger()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.solnovik.furious.tiger");
    }
    public void FuriousBear()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.solnovik.bear.furious");
    }

    public void Furiousdragon()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.solnovik.hidden.dragon.simulator");
    }
    /// <summary>
    /// Shows Leaves for 40 scaled seconds; leaf stops myTimer and keeps Update from hiding Leaves
    /// until this ends.
    /// </summary>
    IEnumerator Activeleaves()
    {
        leaf = true;
        Leaves.SetActive(true);
        yield return new WaitForSeconds(40);
        leaf = false;
    }

    /// <summary>
    /// Shows the hint for the current level (4, 7 or 9) after 1 second and hides all three after 3
    /// more. It sets timeScale back to 1 at the end.
    /// </summary>
    IEnumerator infogame()
    {
        yield return new WaitForSeconds(1);
        if (Currentlevel == 4)
        {
            info.SetActive(true);
        }
        if (Currentlevel == 7)
        {
            info1.SetActive(true);
        }
        if (Currentlevel == 9)
        {
            Alphainfo.SetActive(true);
        }
        yield return new WaitForSeconds(3);
        Time.timeScale = 1f;
        info.SetActive(false);
        info1.SetActive(false);
        Alphainfo.SetActive(false);
    }
    /// <summary>
    /// Pauses: hides the HUD and sets timeScale to 0. Update keeps running, but deltaTime is 0, so
    /// sec and myTimer stop and WaitForSeconds coroutines wait.
    /// </summary>
    public void exit()
    {
        TotalScore = PlayerPrefs.GetInt("Totalscore");
        pause.SetActive(true);
        attackbtn.SetActive(false);
        cfpp.SetActive(false);
        AllCanvases.SetActive(false);
        Map.SetActive(false);
        health.SetActive(false);
        Time.timeScale = 0;
    }
    /// <summary>
    /// Reverses exit and turns the HUD back on.
    /// </summary>
    public void Resume()
    {
        Time.timeScale = 1;
        pause.SetActive(false);
        attackbtn.SetActive(true);
        cfpp.SetActive(true);
        AllCanvases.SetActive(true);
        health.SetActive(true);
        Map.SetActive(true);
    }
    /// <summary>
    /// Stores Restart = 1 before reloading the current scene, so the next instance's Update places
    /// the tiger at tigerPos instead of the saved position.
    /// </summary>
    public void Restart()
    {
        ConsoliAds.Instance.ShowInterstitial(2);
        Currentlevel = PlayerPrefs.GetInt("Level");
        PlayerPrefs.SetInt("Restart", 1);
        Application.LoadLevel(Application.loadedLevel);
    }

    /// <summary>
    /// Loads build index 0. timeScale is not reset here; this class's Start sets it to 1 when its
    /// scene loads again.
    /// </summary>
    public void mainmenu()
    {
        Application.LoadLevel(0);

    }

    /// <summary>
    /// Shows the ad only if the zone is ready; otherwise nothing is shown and AdCallbackHandler is
    /// never called.
    /// </summary>
    public void ShowAd(string zone = "rewardedVideo")
    {
        ShowOptions options = new ShowOptions();
        options.resultCallback = AdCallbackHandler;
        if (Advertisement.IsReady(zone))
        {
            Advertisement.Show(zone, options);
        }
    }
    /// <summary>
    /// A finished ad grants the reward; skipped and failed ads are logged and passed to
    /// ifVideoNotWatched.
    /// </summary>
    void AdCallbackHandler(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                ifVideoWatched();
                break;
            case ShowResult.Skipped:
                Debug.Log("Ad Skipped");
                ifVideoNotWatched();
                break;
            case ShowResult.Failed:
                Debug.Log("Ad failed");
                ifVideoNotWatched();
                break;
        }
    }
    /// <summary>
    /// Only the preference is changed; the shown total updates on the next frame, when Update reads
    /// Totalscore again.
    /// </summary>
    public void ifVideoWatched()
    {
        TotalScore = PlayerPrefs.GetInt("Totalscore");
        PlayerPrefs.SetInt("Totalscore", TotalScore + 300);
    }
    public void ifVideoNotWatched()
    {

    }
    /// <summary>
    /// Uses the default zone, "rewardedVideo".
    /// </summary>
    public void watchVideo1()
    {
        ShowAd();
    }

}
