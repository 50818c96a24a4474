/*
 * Runs one level of a truck delivery game in Unity, from setup to the win or loss dialog. Start
 * resets every counter and shared GameManager flag, picks the level's time limit, turns on the
 * chosen vehicle and points the follow camera at it. Update then ticks the countdown, brakes the
 * truck while speedZero holds, reacts to damage, lost boxes and reward videos, and keeps launching
 * reachDestinationMethod, whose copies step through the level's stops as portsReached rises. Those
 * copies pay coins into the static coinsval and raise youWin, which Update hands to gameWin.
 * gameWin and gameOver set gameStatus before showDialog, and the dialog's button handlers resume,
 * replay, advance or leave the level.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine.EventSystems;

/// <summary>
/// Drives one delivery run. Update polls shared flags on GameManager, collisionDetection and
/// PortDetection, and restarts reachDestinationMethod every frame until a stage clears
/// destinationmethodstart. Because of that, the int stage markers (level3Stage..level6Stage,
/// dc1..dc4, ds1..ds3, map1..map3) gate every one-time step.
/// </summary>
public class GameLogicScript : MonoBehaviour
{

    public GameObject BOX;
                                                                                    // Buttons and other objects
    private GameObject accelTutorial;                                               // Acceleration tutorial object.
    private GameObject brakeTutorial;                                               // Brake tutorial object.
    private GameObject speedoMetterTutorial;                                        // SpeedoMetter tutorial object.
    private GameObject steeringTutorial;                                            // Steering tutorial object.
    private GameObject mapTutorial;                                                 // Map tutorial object.

    /// <summary>
    /// While true, Update calls ApplyBrake every frame, so the active vehicle loses a tenth of its
    /// velocity per frame. Stage code sets it on arrival at a stop and clears it to let the player
    /// drive on; time-up and the win also set it.
    /// </summary>
    private bool speedZero;                                                         // Speed=0 flag.
    private GameObject dialogBox;                                                   // DialogBox object.
    private GameObject gameOverText;                                                // GameOver text object.
    private GameObject winText;                                                     // Win text object.
    private GameObject pauseText;                                                   // Pause text object.
    private GameObject nextLevelBtn;                                                // NextBtn object.
    private GameObject resumeBtnObj;                                                // ResumeButton object.
    private GameObject gameStop;                                                    // Gamepause object.

    private GameObject frontWheel;                                                  // FrontWheel object.
    private GameObject rearWheel;                                                   // RearWheel object.
    private GameObject helpScreen;                                                  // HelpScreen object.

    /// <summary>
    /// Seconds left in this run. Start sets it per level, Update lowers it by Time.deltaTime and
    /// copies it into GameManager.timerTime, ExtendTime adds 100, and GameWinStars reads what is
    /// left to award stars.
    /// </summary>
    private float lapTime;                                                          // Lap Time.
    /// <summary>
    /// Set the first time the timer drops below 30 seconds, so the fuel warning sound starts once
    /// instead of every frame. Nothing in this class clears it after Start.
    /// </summary>
    private bool isFuelReserve;                                                     // Fuel Reserve flag.

    public GameObject levelCompleteBarObj;                                          // LevelCompleteBar object.
    private bool youWin;                                                            // Player wins flag
    /// <summary>
    /// Holds "pause", "gameover" or "win". It must be set before showDialog, which picks texts and
    /// buttons from it, and replayBtn reads it to know whether gameWin has already moved
    /// currentLevel on.
    /// </summary>
    private string gameStatus;                                                      // GameStatus object.
    private bool checkDryPort;                                                      // Port check flag.
    public GameObject[] allLevelsArrayObj;                                          // List of all level objects.
    public GameObject[] DryPorts;                                                   // List of all port objects.
    public GameObject controlsObj;                                                  // Controls object.

    private int countValue;
    /// <summary>
    /// Number of PortDetected events consumed in this run. reachDestinationMethod branches on it,
    /// so each increment moves the level to its next stop; setDummyPositions and
    /// AnimationCamera_Activation_And_Position_Method also read it to place props and cameras.
    /// </summary>
    private int portsReached;                                                       // Ports reached in this level.
    private int numberOfLevels;                                                     // Total number of levels.

    public GameObject mainCamera;                                                   // Main player camera. 
    public GameObject animationCamera;                                              // Animation camera.

    private GameObject ResettingObj;                                                // Resetting game object

    /// <summary>
    /// GameWinStars uses entries 0, 1 and 2, so three stars must be assigned.
    /// </summary>
    public GameObject[] starObjArry;                                                // Reward stars.
    /// <summary>
    /// Indexed by GameManager.truckColor. Start and CameraChange_Method test entries 0 to 3, and
    /// Start hides them all before EnableVehiclesCheck shows the selected one, so at most one is
    /// active during play.
    /// </summary>
    public GameObject[] playerVehiclesArray;                                        // Player vehicles array.

    /// <summary>
    /// Each cameraArray needs four angles: Start hides entries 1 to 3, and
    /// CameraChange_General_Method cycles through entries 0 to 3 of the array that belongs to the
    /// active vehicle.
    /// </summary>
    public GameObject[] cameraArray1;                                               // Camera array for vehicle1 camera angles.
    public GameObject[] cameraArray2;                                               // Camera array for vehicle2 camera angles.
    public GameObject[] cameraArray3;                                               // Camera array for vehicle3 camera angles.
    public GameObject[] cameraArray4;                                               // Camera array for vehicle4 camera angles.

    private GameObject[] activePassangers;                                          // Array of passengers objects.

    public GameObject AnimationBus;                                                 // Animation Bus obj.
    public GameObject busBody;                                                      // Bus Body obj.
    /// <summary>
    /// Damage limit: Update ends the run once GameManager.damagePlayer reaches this value. Start
    /// sets it from the active vehicle: 3 for the first, 4 for the second and third, 5 for the
    /// fourth.
    /// </summary>
    int truckLife;                                                                  // Truck life value.
    /// <summary>
    /// Index of the angle shown in the active vehicle's camera array, kept between 0 and 3 by
    /// CameraChange_General_Method.
    /// </summary>
    int cameraCount;                                                                // Camera angle counter.

    private float initialTime;                                                      // StartTime for game.

    public GameObject p1;                                                           // Point for arrow to follow.
    public GameObject p2;                                                           // Point for arrow to follow.
    /// <summary>
    /// Six cargo boxes, indexed like collisionDetection.droppedBox. Levels deliver them in pairs 0
    /// and 3, 1 and 4, 2 and 5, and the stage loss tests end the run only when both boxes of the
    /// pair due at that stop have dropped.
    /// </summary>
    public GameObject[] Boxes;                                                      // Boxes object.
    /// <summary>
    /// Boxes shown at a handover. BoxesCheckMethod turns on the ones whose real box is still
    /// aboard, and one of them becomes taphere for the player to tap.
    /// </summary>
    public GameObject[] DummyBoxes;                                                 // Dummy Boxes
    public GameObject dummyvehicle;                                                 // Dummy vehicle.
    public GameObject justvan;                                                      // Dummy van vehicle.
    /// <summary>
    /// Only entry 0 is used; stages show it at a handover and setDummyPositions moves it to the
    /// current stop.
    /// </summary>
    public GameObject[] DummyVans;                                                  // Dummy van vehicles array.
    public GameObject reqtext;                                                      // Required text.
    /// <summary>
    /// While true, Update replays the waving animation on p1 and p2 every frame. Stage code clears
    /// it on arriving at a stop and sets it again when the truck drives off.
    /// </summary>
    public bool animate;                                                            // Animate true or false

    /// <summary>
    /// The DummyBoxes entry waiting to be tapped at the current handover, or null. Update raycasts
    /// only when it is set and tweens it to boxrec on a tap; stages set it back to null when they
    /// release the truck.
    /// </summary>
    private GameObject taphere;                                                     // Tap here object.
    /// <summary>
    /// Where the tapped box is tweened to. setDummyPositions moves it for each level and stop every
    /// frame.
    /// </summary>
    public GameObject boxrec;                                                       // Dropping of the packages.
    public GameObject[] tapArrows;                                                  // Tap arrows array.
    public GameObject tapdialogue;                                                  // Tap dialogue object.
    /// <summary>
    /// Raised by mymethod when the tap tween ends. Stages test it to start the payout and clear it
    /// when they hand control back, so the next handover needs a fresh tap.
    /// </summary>
    private bool delivered = false;                                                 // deliverd true or false.
    /// <summary>
    /// Cleared by a level's final stop and by gameWin. Copies of reachDestinationMethod that have
    /// already started keep running through their own waits; only new starts stop.
    /// </summary>
    private bool destinationmethodstart = true;     // destinationmethodstart
    /// <summary>
    /// level3Stage to level6Stage only count upward. A test such as level3Stage == 0 lets the first
    /// copy to arrive do a one-time step, and when that copy moves the value on before yielding,
    /// later copies skip the step.
    /// </summary>
    private int level3Stage;
    private int level4Stage;                                                        // Level 4 stage.
    private int level5Stage;                                                        // Level 5 stage.
    private int level6Stage;                                                        // Level 6 stage.
    public GameObject damagedtruck;                                                 // Damaged truck object
    public GameObject boxpicktxt;
    public GameObject boxdeliverdtxt;
    public GameObject gearboxf;
    public GameObject gearboxr;
    public GameObject forwardbtn;
    public GameObject reversebtn;
    /// <summary>
    /// Level 1's tutorial uses buttons and labels 0 to 9 in order, so both arrays need ten entries.
    /// </summary>
    public GameObject[] buttons;
    /// <summary>
    /// Tutorial steps done on level 1. switchToNextButton raises it by one per step;
    /// reachDestinationMethod enables buttons up to it and raises the win when it reaches 10.
    /// </summary>
    public int tutorialCounter;
    public GameObject[] labels;
    public GameObject arrow;                                                        // Arrow object.
    /// <summary>
    /// Lets gameWin run once. Update calls gameWin directly and also names it as the onComplete of
    /// the level bar tween; only the first call finds this true.
    /// </summary>
    bool checkwin = true;                                                          // Checkwin flag.
    public GameObject coins;                                                        // Coins object.
    /// <summary>
    /// Static coin total. Start loads it from PlayerPrefs, payouts add to it one tick at a time,
    /// Update redraws the label every frame, and levels save it back after their last payout.
    /// </summary>
    public static int coinsval;

    /// <summary>
    /// dc1..dc4 follow one pattern: odd while a coin loop is running, even once it has finished. A
    /// copy that arrives mid-loop therefore fails both the "== even" start test and the follow-up
    /// test. The last payout's follow-up moves it one step on, so only one copy raises the win.
    /// </summary>
    public int deliveredCount;
    public int dc1;
    public int dc2;
    public int dc3;
    public int dc4;
    /// <summary>
    /// ds1 and ds2 gate one-time text and box steps in levels 4 and 5; ds2 also moves through the
    /// level 5 delivery checks, from 1 up to 4.
    /// </summary>
    public int ds1;
    public int ds2;
    public int ds3;
    /// <summary>
    /// map1, map2 and map3 count minimap removals in levels 4, 5 and 6. Each stop removes the
    /// DirectionalArrowPoint item only when the counter matches that stop and raises it in the same
    /// pass, so many copies still cause one removal per stop.
    /// </summary>
    public int map1;
    public int map2;
    public int map3;

    public GameObject truckdialogue;
    public GameObject[] damagetruckboxes;
    public GameObject[] planes;
    public GameObject timerBar;
    public GameObject level5text;
    public GameObject[] missions;
    /// <summary>
    /// Becomes 1 on the first gameOver, so later calls from Update, allBoxesDroppedMethod or other
    /// coroutine copies change nothing.
    /// </summary>
    public int gameovercounter;
    /// <summary>
    /// Number of cargo pairs already handed over at tap or drop-off stops. A handover marks its own
    /// pair as dropped in collisionDetection, so copies still running at that stop would read the
    /// pair as lost; the loss tests compare against this count to skip that case. Example: in level
    /// 3, after pair 1 and 4 is handed over it becomes 1, and the stop-1 loss needs 0.
    /// </summary>
    public int gameoverstopper;
    public GameObject allBoxDroppedText;
    private bool allBoxesLost;                                                      // allBoxesDroppedMethod started.

    /// <summary>
    /// Starts the waving animation before the first frame; Update replays it while animate holds.
    /// </summary>
    private void Awake()
    {
        p1.GetComponent<Animation>().Play("waving");
        p2.GetComponent<Animation>().Play("waving");
    }

    void Start()
    {   // Initializing all objects.

        // Counters and stage markers start at 0 here because public ints can carry values set in
        // the Inspector, and every stage test assumes a fresh 0.
        gameovercounter = 0;
        gameoverstopper = 0;

        // On level 1 the arrow stays off; its stage code also hides it on every pass.
        if (GameManager.Instance.currentLevel != 1)
        {
            arrow.SetActive(true);
        }

        // GetInt returns 0 when the key is missing, so a first run starts with no coins.
        coinsval = PlayerPrefs.GetInt("stringToStoreCoins");

        coins.GetComponent<Text>().text = coinsval.ToString();

        dc1 = 0;
        dc2 = 0;
        dc3 = 0;
        dc4 = 0;
        ds1 = 0;
        ds2 = 0;
        ds3 = 0;
        map1 = 0;
        map2 = 0;
        map3 = 0;
        deliveredCount = 0;
        level3Stage = 0;
        level4Stage = 0;
        level5Stage = 0;
        level6Stage = 0;
        checkwin = true;
        tutorialCounter = 0;
        destinationmethodstart = true;
        delivered = false;


        /**************************************************************************/
        animate = true;
        // Moves the selected vehicle to the level's start pose before Start hides all vehicles and
        // EnableVehiclesCheck shows the chosen one again; setting a transform works whatever the
        // object's active state.
        levelStartPositionSetMethod();
        animationCamera.SetActive(false);
        initialTime = Time.timeSinceLevelLoad;                                     // Current levelsStart time.
        cameraCount = 0;                                                            // Camera count initialize to 0.
        all_Hide_On_Start_Method(allLevelsArrayObj);                                // All levels set false
        all_Hide_On_Start_Method(DryPorts);                                         // Dry ports set false.
        hideHelpScreen();                                                           // Hidehelp screen method.

        // Angle 0 of each array keeps its scene state; 1 to 3 are hidden so the cycle in
        // CameraChange_General_Method starts at angle 0 with cameraCount 0.
        for (int j = 1; j <= 3; j++)                                                // Set false all cameras.
        {
            cameraArray1[j].SetActive(false);
            cameraArray2[j].SetActive(false);
            cameraArray3[j].SetActive(false);
            cameraArray4[j].SetActive(false);
        }
        ResettingObj = GameObject.Find("ResettingObject");
        // Every vehicle is hidden here; EnableVehiclesCheck further down turns only the selected
        // one back on.
        all_Hide_On_Start_Method(playerVehiclesArray);                              // Set false all player vehicles.
        all_Hide_On_Start_Method(starObjArry);                                      // Set false all stars.

        levelCompleteBarObj.SetActive(false);
        youWin = false;

        portsReached = 0;
        numberOfLevels = 0;
        checkDryPort = false;

        isFuelReserve = false;
        accelTutorial = GameObject.Find("ToturialAcc");
        brakeTutorial = GameObject.Find("ToturialBrake");
        speedoMetterTutorial = GameObject.Find("ToturialSpeedo");
        steeringTutorial = GameObject.Find("ToturialSteering");
        mapTutorial = GameObject.Find("ToturialMap");
        // GameManager is reached through its static Instance, so its run flags are cleared here
        // instead of being assumed fresh after a scene load.
        GameManager.Instance.FuelEmpty = false;

        GameManager.Instance.pauseG = false;
        GameManager.Instance.winG = false;
        GameManager.Instance.overG = false;
        // Setting GameManager object variables.
        speedZero = false;
        GameManager.Instance.activeLevels = false;
        GameManager.Instance.sulphateCounter = 0;
        // timeScale and AudioListener.pause are global, and several paths in this class set them
        // to 0 and true; the run starts at normal speed with sound.
        Time.timeScale = 1.0f;
        AudioListener.pause = false;                                                // AudioPause = false
        dialogBox = GameObject.Find("DialogBox");
        gameOverText = GameObject.Find("GameOverText");
        resumeBtnObj = GameObject.Find("ResumeBtn");
        winText = GameObject.Find("WinText");
        pauseText = GameObject.Find("PauseText");
        frontWheel = GameObject.Find("FL");
        rearWheel = GameObject.Find("RR");
        nextLevelBtn = GameObject.Find("NextButton");

        // Levels 1 to 6 each have a fixed limit and the default covers higher levels. For a level
        // below 1 neither value is set, lapTime keeps its default 0, and Update's zero test stops
        // time on the first frame.
        switch (GameManager.Instance.currentLevel)
        {
            case 1:                                                                  // Level1: 16 Min + 40 Sec.
                lapTime = 1000.0f;
                GameManager.Instance.timerTime = 1000.0f;
                break;
            case 2:                                                                  // Level2: 2 Min + 0 Sec.
                lapTime = 120.0f;
                GameManager.Instance.timerTime = 120.0f;
                break;
            case 3:                                                                  // Level3: 3 Min + 0 Sec.
                lapTime = 180.0f;
                GameManager.Instance.timerTime = 180.0f;
                break;
            // Levels 4, 5 and 6 all get 240 seconds, 4 minutes.
            case 4:
                lapTime = 240.0f;
                GameManager.Instance.timerTime = 240.0f;
                break;
            case 5:
                lapTime = 240.0f;
                GameManager.Instance.timerTime = 240.0f;
                break;
            case 6:
                lapTime = 240.0f;
                GameManager.Instance.timerTime = 240.0f;
                break;

            default:  // Levels above 6: 8 Min + 40 Sec.
                if (GameManager.Instance.currentLevel > 6)
                {
                    lapTime = 520.0f;
                    GameManager.Instance.timerTime = 520.0f;
                }
                break;
        }
        isFuelReserve = false;
        // x = -900 parks the dialog off screen; showDialog moves it to x = 0 and resumeBtn sends
        // it back.
        dialogBox.transform.localPosition = new Vector3(-900, 0, 6.0f); ;             // Initializing DialogBox object.
        activePassangers = GameObject.FindGameObjectsWithTag("passenger");          // Initializing Passangers object.
        EnableVehiclesCheck();                                                      // Initializing Players vehicle.

        // The first active vehicle decides the settings: the first uses camera height 2 and
        // distance 5, the other three height 5 and distance 15.
        if (playerVehiclesArray[0].activeSelf)                                      // if 1st vehicle is active then setting truck life to 3.
        {
            truckLife = 3;
            CameraSetting_Method(playerVehiclesArray[0], 2.0f, 5.0f);                                // Vehicle camera setting
        }
        else if (playerVehiclesArray[1].activeSelf)                                 // if 2st vehicle is active then setting truck life to 4.
        {
            truckLife = 4;
            CameraSetting_Method(playerVehiclesArray[1], 5.0f, 15.0f);                               // Vehicle camera setting    
        }
        else if (playerVehiclesArray[2].activeSelf)                                 // if 3rd vehicle is active then setting truck life to 4.
        {
            truckLife = 4;
            CameraSetting_Method(playerVehiclesArray[2], 5.0f, 15.0f);                               // Vehicle camera setting    
        }
        else if (playerVehiclesArray[3].activeSelf)                                 // if 4th vehicle is active then setting truck life to 5.
        {
            truckLife = 5;
            CameraSetting_Method(playerVehiclesArray[3], 5.0f, 15.0f);                               // Vehicle camera setting   
        }
        GameManager.Instance.pauseStatus = false;
        GameManager.Instance.gameoverStatus = false;
        // startTimer lets Update's countdown run; gameOver clears it.
        GameManager.Instance.startTimer = true;

        // BusBody_Method runs once, after 2 seconds of scaled time.
        Invoke("BusBody_Method", 2.0f);
    }

    /**************************************************************************/
    private void mymethod()
    {
        // iTween calls this by name on this object when the tap tween from Update ends. Hiding the
        // tapped box and raising delivered lets the waiting stage copies start the payout.
        Debug.Log("Itween Method Complete________");
        taphere.SetActive(false);
        delivered = true;
        Debug.Log("**********delivered=" + delivered);
    }
    /*************************************************************************/

    void Update()
    {

        // Exact-zero test. A countdown that steps from above 0 to below it skips this and is
        // caught by the <= 0 branch further down; when it does match, the control buttons hide and
        // time and audio freeze every frame.
        if (GameManager.Instance.timerTime == 0 || lapTime == 0)
        {
            foreach (GameObject button in buttons)
            {
                button.SetActive(false);
            }
            stopEnvironment();
        }
        // Level 1 hides the timer bar every frame.
        if (GameManager.Instance.currentLevel == 1)
        {
            timerBar.SetActive(false);
        }
        // Each box flagged by collisionDetection is unparented so it stops moving with the truck,
        // and untagged so tag lookups skip it. The test repeats every frame, so it also catches
        // pairs that stage code marks dropped after a handover.
        if (collisionDetection.droppedBox[0])
        {
            Boxes[0].transform.parent = null;
            Boxes[0].tag = "Untagged";
        }
        if (collisionDetection.droppedBox[1])
        {
            Boxes[1].transform.parent = null;
            Boxes[1].tag = "Untagged";
        }
        if (collisionDetection.droppedBox[2])
        {
            Boxes[2].transform.parent = null;
            Boxes[2].tag = "Untagged";
        }
        if (collisionDetection.droppedBox[3])
        {
            Boxes[3].transform.parent = null;
            Boxes[3].tag = "Untagged";
        }
        if (collisionDetection.droppedBox[4])
        {
            Boxes[4].transform.parent = null;
            Boxes[4].tag = "Untagged";
        }
        if (collisionDetection.droppedBox[5])
        {
            Boxes[5].transform.parent = null;
            Boxes[5].tag = "Untagged";
        }

        // Redrawn every frame from the static total, so coins added by any coroutine copy show at
        // once.
        coins.GetComponent<Text>().text = coinsval.ToString();
        Debug.Log("*******coinsval=" + coinsval);
        // Props for the current level and stop are re-placed every frame, so they move as soon as
        // portsReached changes.
        setDummyPositions();


        /**********************************************************************/
        
            Ray tapRay = animationCamera.GetComponent<Camera>().ScreenPointToRay(Input.mousePosition);
            // The ray is cast from the animation camera because handovers switch to it. Nothing
            // happens until a stage has set taphere.
            if (taphere != null)
            {
                Debug.Log("tappppppppppppppppppppppppppppppppppppppppppppppp");
                RaycastHit tapHit;
                if (Physics.Raycast(tapRay, out tapHit))
                {
                    // GetMouseButtonDown is true only in the frame the button goes down, so one
                    // click starts at most one tween.
                    if (Input.GetMouseButtonDown(0))
                    {
                        if (tapHit.transform.gameObject == taphere)
                        {
                            Debug.Log("cccllliiicckkiinnggggggg********************");
                            // Only a hit on the current target counts. iTween moves it at speed 1
                            // with linear easing toward the value of
                            // boxrec.transform.localPosition, with islocal false, and then calls
                            // mymethod on this object.
                            iTween.MoveTo(taphere, iTween.Hash("position", boxrec.transform.localPosition, "easetype", iTween.EaseType.linear, "speed", 1, "islocal", false, "oncomplete", "mymethod", "oncompletetarget", gameObject));
                        }
                    }
                }
            }

            // Replays the waving animation on every frame while animate holds.
            if (animate)
            {

                p1.GetComponent<Animation>().Play("waving");
                p2.GetComponent<Animation>().Play("waving");
            }
        Debug.Log("destinationmethodstartvalue********************" + destinationmethodstart);
        // A new copy starts on each frame this holds, and each copy lives until its own waits
        // finish. Example: at 60 frames per second a stop that waits 5 seconds has about 300
        // copies running at once; the stage markers, dc counters and gameovercounter decide which
        // copy acts.
        if (destinationmethodstart)
        {
            StartCoroutine(reachDestinationMethod());
        }
        // Losing all six boxes ends the run. allBoxesLost starts allBoxesDroppedMethod only once.
        if (collisionDetection.droppedBox[0] && collisionDetection.droppedBox[1] && collisionDetection.droppedBox[2] && collisionDetection.droppedBox[3] && collisionDetection.droppedBox[4] && collisionDetection.droppedBox[5] && !allBoxesLost)
        {
            allBoxesLost = true;
            StartCoroutine(allBoxesDroppedMethod());
        }

        Debug.Log("GameManager.Instance.Rewardvideo" + GameManager.Instance.Rewardvideo);
        // When GameManager.Rewardvideo is raised, speed comes back, the FuelRunout panel moves off
        // screen to x = 900 and ExtendTime adds time; clearing the flag makes this run once per
        // raise.
        if (GameManager.Instance.Rewardvideo == true)
        {
            Time.timeScale = 1;
            GameObject.Find("FuelRunout").transform.localPosition = new Vector3(900, 0, 6.9f);
            ExtendTime();
            GameManager.Instance.Rewardvideo = false;
        }

        // youWin comes from stage copies or LevelBar_IEnumerator. Clearing it makes this block run
        // once per raise: it shows the level bar and starts a 5-second tween naming gameWin as its
        // onComplete, but gameWin is called at once first and clears checkwin, so any later call
        // does nothing.
        if (youWin)
        {
            Debug.Log("win Method in Update");
            speedZero = true;
            levelCompleteBarObj.SetActive(true);
            iTween.ScaleTo(GameObject.Find("LevelProBar"), iTween.Hash("x", 1.9, "easeType", iTween.EaseType.linear, "islocal", true, "time", 5.0f, "onComplete", "gameWin", "oncompletetarget", gameObject));

            if (checkwin)
                gameWin();
            youWin = false;
            GameObject.Find("FuelSound").GetComponent<AudioSource>().Stop();
        }
        // Runs every frame, so the brake keeps biting until speedZero is cleared.
        if (speedZero)
            ApplyBrake();
        // gameOver shows the game-over dialog and sets timeScale to 1; stopEnvironment runs after
        // it in the same frame, so time and audio end up frozen.
        if (GameManager.Instance.myGameOver)
        {
            gameOver();
            GameManager.Instance.myGameOver = false;
            stopEnvironment();
        }

        // Damage at or above truckLife ends the run. Resetting damagePlayer keeps this from firing
        // again next frame, and gameOver itself runs once anyway. Example: the first vehicle has
        // truckLife 3, so damagePlayer 3 ends it.
        if (GameManager.Instance.damagePlayer >= truckLife)
        {
            gameOver();
            GameManager.Instance.damagePlayer = 0;
            GameObject.Find("FuelSound").GetComponent<AudioSource>().Stop();
            stopEnvironment();
        }
        // In selectedMode 2 a port collision reported by GameManager is consumed here and
        // checkDryPort is cleared.
        if (GameManager.Instance.selectedMode == 2)
        {
            if (GameManager.Instance.collideWithPort == true)
            {
                checkDryPort = false;
                GameManager.Instance.collideWithPort = false;
            }
        }
        /** Time up means FuelEmpty. */
        if (GameManager.Instance.timerTime <= 0 && !GameManager.Instance.FuelEmpty)
        {
            // Time up, handled once because FuelEmpty is set. The truck brakes, the fuel sound
            // stops, the FuelRunout panel moves on screen and the controls move to x = 900, off
            // screen; timeScale stays 1 so the game keeps running under the panel. ExtendTime and
            // the Rewardvideo block undo these steps.
            speedZero = true;
            GameManager.Instance.FuelEmpty = true;
            GameObject.Find("FuelSound").GetComponent<AudioSource>().Stop();
            GameObject.Find("FuelRunout").transform.localPosition = new Vector3(0, 0, 6.0f);
            GameManager.Instance.pauseStatus = true;

            Time.timeScale = 1;
            controlsObj.transform.position = new Vector3(900, 20, 0);
        }
        else if (GameManager.Instance.startTimer && !GameManager.Instance.pauseStatus && !GameManager.Instance.winG)
        {
            // Counting happens only in selectedMode 2, while the timer is started and the game is
            // neither paused nor won. gameFreeMode holds lapTime still, but it is still copied
            // into timerTime each frame.
            if ((GameManager.Instance.selectedMode == 2))
            {
                if (!GameManager.Instance.gameFreeMode)
                {
                    lapTime = lapTime - Time.deltaTime;
                }
                GameManager.Instance.timerTime = lapTime;
                // Below 30 seconds the fuel sound starts once per run; after a loss or win it
                // stays silent.
                if (GameManager.Instance.timerTime < 30 && !isFuelReserve && !GameManager.Instance.gameoverStatus && !youWin)
                {
                    isFuelReserve = true;
                    GameObject.Find("FuelSound").GetComponent<AudioSource>().Play();
                }
            }
        }
    }

    /**************************************************************************/
    private IEnumerator allBoxesDroppedMethod()
    {
        // Waits 3 seconds, shows the all-boxes-lost text for 3 more, then ends the run.
        // WaitForSeconds uses scaled time, so a pause with timeScale 0 holds both waits.
        yield return new WaitForSeconds(3f);
        allBoxDroppedText.SetActive(true);
        yield return new WaitForSeconds(3f);
        allBoxDroppedText.SetActive(false);
        gameOver();
    }
    /************************
     * gearbox forward method*
     ************************/
    public void gearboxforward()
    {
        // Shows the reverse gear icon and button, hides the forward ones and clears
        // GameManager.isForwardEnable.
        gearboxf.SetActive(false);
        gearboxr.SetActive(true);
        forwardbtn.SetActive(false);
        reversebtn.SetActive(true);
        GameManager.Instance.isForwardEnable = false;
    }
    /***********************
     * gearbox reverse method
     ***********************/
    public void gearboxreverse()
    {
        // Shows the forward gear icon and button, hides the reverse ones and sets
        // GameManager.isForwardEnable.
        gearboxf.SetActive(true);
        gearboxr.SetActive(false);
        reversebtn.SetActive(false);
        forwardbtn.SetActive(true);
        GameManager.Instance.isForwardEnable = true;
    }
    /// <summary>
    /// Resumes after the map: restarts the timer, clears pauseStatus, releases the brake and
    /// unpauses audio; timeScale is left as it is.
    /// </summary>
    private void spotOk()
    {   // for map close Method....
        GameManager.Instance.startTimer = true;
        GameManager.Instance.pauseStatus = false;
        speedZero = false;
        AudioListener.pause = false;
    }
    /// <summary>
    /// Lowers busBody by 0.193 on world y and keeps x and z; Start schedules it once with Invoke.
    /// </summary>
    private void BusBody_Method()
    {
        busBody.transform.position = new Vector3(busBody.gameObject.transform.position.x, busBody.gameObject.transform.position.y - 0.193f, busBody.gameObject.transform.position.z);
    }

    /// <summary>
    /// Swaps to the animation camera and, for levels 1 and 3 to 10, sets AnimationBus and the
    /// camera to fixed poses chosen by portsReached 1 or 2. Level 2, other levels and other counts
    /// keep whatever pose the two objects already have.
    /// </summary>
    void AnimationCamera_Activation_And_Position_Method()
    {   // Animation camera positions and angels.
        animationCamera.SetActive(true);                                            // Initialy animation camera is On after level start Animationcamera wil become false and main camera moved to true.
        mainCamera.SetActive(false);

        /* Animation cam initial positions, in relation with levels */
        if (GameManager.Instance.currentLevel == 1)
        {
            if (portsReached == 1)
            {
                GameObjectPostion_Rotation_Method(AnimationBus, -138.96f, 715.92f, 2293.0f, 4f, 240.0f, 10.76f);
                GameObjectPostion_Rotation_Method(animationCamera, 591.1f, -1096.0f, 1724f, 25f, 67.6f, 1.7f);
            }
            else if (portsReached == 2)
            {
                GameObjectPostion_Rotation_Method(AnimationBus, -21.95f, 763.21f, 2516.56f, 349.29f, 329.12f, 4.31f);
                GameObjectPostion_Rotation_Method(animationCamera, 816.34f, -1096.61f, 1861.32f, 19f, 3208f, -4.52f);
            }
        }

        if (GameManager.Instance.currentLevel == 3)
        {
            if (portsReached == 1)
            {
                GameObjectPostion_Rotation_Method(AnimationBus, -139.12f, 715.92f, 2293.0f, 4f, 240.0f, 10.76f);
                GameObjectPostion_Rotation_Method(animationCamera, 591.1f, -1096.0f, 1724f, 25f, 67.6f, 1.7f);
            }
            else if (portsReached == 2)
            {
                GameObjectPostion_Rotation_Method(AnimationBus, 194.50f, 730.0f, 2226.78f, 349.23f, 329.97f, 4.15f);
                GameObjectPostion_Rotation_Method(animationCamera, 859.7f, -1066.6f, 1497.6f, 24f, 328f, 355.48f);
            }
        }

        if (GameManager.Instance.currentLevel == 4)
        {
            if (portsReached == 1)
            {
                GameObjectPostion_Rotation_Method(AnimationBus, -317.85f, 793.57f, 2741.0f, 361.0f, 254.0f, 11.46f);
                GameObjectPostion_Rotation_Method(animationCamera, 677.8f, -1112.0f, 2208f, 25f, 250f, 0);
            }
            else if (portsReached == 2)
            {
                GameObjectPostion_Rotation_Method(AnimationBus, -21.95f, 763.21f, 2516.56f, 349.29f, 329.12f, 4.31f);
                GameObjectPostion_Rotation_Method(animationCamera, 816.34f, -1096.61f, 1861.32f, 19f, 3208f, -4.52f);
            }
        }

        if (GameManager.Instance.currentLevel == 5)
        {
            if (portsReached == 1)
            {
                GameObjectPostion_Rotation_Method(AnimationBus, -135.8f, 716.52f, 2296.52f, 4f, 240.0f, 10.76f);
                GameObjectPostion_Rotation_Method(animationCamera, 610.9f, -1097.2f, 1728.14f, 25f, 259.3f, 0);
            }
            else if (portsReached == 2)
            {
                GameObjectPostion_Rotation_Method(AnimationBus, -21.95f, 763.21f, 2516.56f, 349.29f, 329.12f, 4.31f);
                GameObjectPostion_Rotation_Method(animationCamera, 816.34f, -1096.61f, 1861.32f, 19f, 3208f, -4.52f);
            }
        }

        if (GameManager.Instance.currentLevel == 6)
        {
            if (portsReached == 1)
            {
                GameObjectPostion_Rotation_Method(AnimationBus, 97.42f, 756.35f, 2488.44f, 5.66f, 238.74f, 9.68f);
                GameObjectPostion_Rotation_Method(animationCamera, 909.8f, -1096.8f, 1781.8f, 25f, 302f, 0);
            }
            else if (portsReached == 2)
            {
                GameObjectPostion_Rotation_Method(AnimationBus, 195.33f, 729.7f, 2222.18f, -9.20f, 329.44f, 7.75f);
                GameObjectPostion_Rotation_Method(animationCamera, 859.7f, -1066.6f, 1497.6f, 24f, 328f, 355.48f);
            }
        }

        if (GameManager.Instance.currentLevel == 7)
        {
            if (portsReached == 1)
            {
                GameObjectPostion_Rotation_Method(AnimationBus, -138.96f, 715.92f, 2293.0f, 4f, 240.0f, 10.76f);
                GameObjectPostion_Rotation_Method(animationCamera, 591.1f, -1096.0f, 1724f, 25f, 67.6f, 1.7f);
            }
            else if (portsReached == 2)
            {
                GameObjectPostion_Rotation_Method(AnimationBus, 93.99f, 684.16f, 2007.84f, 5.81f, 241.9f, 9.4f);
                GameObjectPostion_Rotation_Method(animationCamera, 667.2f, -1069.0f, 1363.5f, 25f, 242.2f, 355.48f);
            }
        }

        if (GameManager.Instance.currentLevel == 8)
        {
            if (portsReached == 1)
            {
                GameObjectPostion_Rotation_Method(AnimationBus, -138.96f, 715.92f, 2293.0f, 4f, 240.0f, 10.76f);
                GameObjectPostion_Rotation_Method(animationCamera, 591.1f, -1096.0f, 1724f, 25f, 67.6f, 1.7f);
            }
            else if (portsReached == 2)
            {
                GameObjectPostion_Rotation_Method(AnimationBus, -21.95f, 763.21f, 2516.56f, 349.29f, 329.12f, 4.31f);
                GameObjectPostion_Rotation_Method(animationCamera, 816.34f, -1096.61f, 1861.32f, 19f, 3208f, -4.52f);
            }
        }

        if (GameManager.Instance.currentLevel == 9)
        {
            if (portsReached == 1)
            {
                GameObjectPostion_Rotation_Method(AnimationBus, -321.61f, 794.74f, 2747.03f, -2.4f, 280.996f, 10.94f);
                GameObjectPostion_Rotation_Method(animationCamera, 674.0f, -1110.82f, 2210.47f, 25f, 331.6f, 1.7f);
            }
            else if (portsReached == 2)
            {
                GameObjectPostion_Rotation_Method(AnimationBus, 93.99f, 684.16f, 2007.84f, 5.81f, 241.9f, 9.4f);
                GameObjectPostion_Rotation_Method(animationCamera, 668, -1069.0f, 1365.0f, 25f, 236.0f, 355.5f);
            }
        }

        if (GameManager.Instance.currentLevel == 10)
        {
            if (portsReached == 1)
            {

                GameObjectPostion_Rotation_Method(AnimationBus, -306.0f, 795.07f, 2748.47f, -9.68f, 328.23f, 5.60f);
                GameObjectPostion_Rotation_Method(animationCamera, 683.10f, -1112.71f, 2203.28f, 25.0f, 16.2f, 1.7f);
            }
            else if (portsReached == 2)
            {
                GameObjectPostion_Rotation_Method(AnimationBus, 93.99f, 684.16f, 2007.84f, 5.81f, 241.9f, 9.4f);
                GameObjectPostion_Rotation_Method(animationCamera, 668f, -1069f, 1365f, 25f, 236.0f, 355.5f);
            }
        }
    }

    /// <summary>
    /// Steps to the next angle of the given array and wraps after the fourth. Example: cameraCount
    /// 1 becomes 2, hiding angle 1 and showing angle 2; from 3 it becomes 4, so angle 3 hides,
    /// angle 0 shows and the count returns to 0.
    /// </summary>
    void CameraChange_General_Method(GameObject[] cameras)
    {   // Helper class for camera angle change method.
        cameraCount++;
        if (cameraCount < 4)
        {
            cameras[cameraCount - 1].SetActive(false);
            cameras[cameraCount].SetActive(true);
        }
        if (cameraCount == 4)
        {
            cameras[3].SetActive(false);
            cameras[0].SetActive(true);
            cameraCount = 0;
        }
    }
    /// <summary>
    /// Advances the angle of whichever vehicle is active; only one is, so one array steps per call
    /// and cameraCount serves it.
    /// </summary>
    public void CameraChange_Method()
    {   // Camera angle change method for all vehicles.
        if (playerVehiclesArray[0].activeSelf)
        {
            CameraChange_General_Method(cameraArray1);
        }
        if (playerVehiclesArray[1].activeSelf)
        {
            CameraChange_General_Method(cameraArray2);
        }
        if (playerVehiclesArray[2].activeSelf)
        {
            CameraChange_General_Method(cameraArray3);
        }
        if (playerVehiclesArray[3].activeSelf)
        {
            CameraChange_General_Method(cameraArray4);
        }
    }

    void EnableVehiclesCheck()
    {   // Check which vehicle is selected from the main menu and make it active.
        // truckColor indexes the array directly, so it must lie between 0 and the array's length
        // minus one, or this throws during Start.
        playerVehiclesArray[GameManager.Instance.truckColor].SetActive(true);
    }

    /// <summary>
    /// Points RCCCarCamera on the main camera at the given vehicle and sets its follow height and
    /// distance.
    /// </summary>
    void CameraSetting_Method(GameObject playerObj, float localHeight, float localDistance)
    {
        mainCamera.GetComponent<RCCCarCamera>().height = localHeight;
        mainCamera.GetComponent<RCCCarCamera>().distance = localDistance;
        mainCamera.GetComponent<RCCCarCamera>().playerCar = playerObj.transform;
    }

    /// <summary>
    /// Deactivates every entry; an empty slot in an Inspector array would throw here.
    /// </summary>
    void all_Hide_On_Start_Method(GameObject[] hideGameobject)
    {
        foreach (GameObject ho in hideGameobject)
        {
            ho.SetActive(false);
        }
    }

    /// <summary>
    /// Sets local position and Euler rotation in one call, for the bus as well as the cameras.
    /// </summary>
    void GameObjectPostion_Rotation_Method(GameObject target, float pX, float pY, float pZ, float rX, float rY, float rZ)
    {
        // Values are applied in local space, and Quaternion.Euler accepts angles outside 0 to 360.
        target.transform.localPosition = new Vector3(pX, pY, pZ);
        target.transform.localRotation = Quaternion.Euler(rX, rY, rZ);
    }

    /// <summary>
    /// Named as onComplete by the tween in LevelBar_IEnumerator: collapses LevelProBar to zero x
    /// scale and hides the bar.
    /// </summary>
    void HidetheLevelBar()
    {
        GameObject.Find("LevelProBar").transform.localScale = new Vector3(0, 0.5f, 0);
        levelCompleteBarObj.SetActive(false);
    }

    /// <summary>
    /// Shows the level bar and fills it over 5 seconds, but raises youWin after 4, so Update's win
    /// handling starts before the tween ends.
    /// </summary>
    IEnumerator LevelBar_IEnumerator()
    {
        levelCompleteBarObj.SetActive(true);
        iTween.ScaleTo(GameObject.Find("LevelProBar"), iTween.Hash("x", 1.9, "easeType", iTween.EaseType.linear, "islocal", true, "time", 5.0f, "onComplete", "HidetheLevelBar", "oncompletetarget", gameObject));
        yield return new WaitForSeconds(4.0f);
        youWin = true;
    }

    /// <summary>
    /// Shows the four control tutorials on level 1 only.
    /// </summary>
    void toturialActive()
    {
        if (GameManager.Instance.currentLevel == 1)
        {
            accelTutorial.SetActive(true);
            brakeTutorial.SetActive(true);
            speedoMetterTutorial.SetActive(true);
            steeringTutorial.SetActive(true);
        }
    }

    /// <summary>
    /// Ignored while paused or after game over, so a press can only pause: the toggle turns
    /// pauseStatus from false to true and pauseGame sets it true again.
    /// </summary>
    public void pauseButton()
    {

        if (!isGamePaused())
        {
            Debug.Log("In**********************************");
            GameManager.Instance.pauseStatus = !GameManager.Instance.pauseStatus;
            pauseGame();
        }
    }

    /// <summary>
    /// Scales the first active vehicle's velocity by 0.9 per call. Update calls it every frame
    /// while speedZero holds, so speed halves in about 7 frames and drops to about 0.2% after 60.
    /// </summary>
    void ApplyBrake()
    {
        int i;
        for (i = 0; i < playerVehiclesArray.Length; i++)
        {
            if (playerVehiclesArray[i].activeSelf)
            {
                Debug.Log("Ente in Break_________________________");
                GameObject playerObj = playerVehiclesArray[i];
                playerObj.GetComponent<Rigidbody>().velocity = playerObj.GetComponent<Rigidbody>().velocity * .90f;
                break;
            }
        }
    }

    /// <summary>
    /// True while paused or after game over; pauseButton uses it to ignore presses.
    /// </summary>
    bool isGamePaused()
    {
        if (GameManager.Instance.pauseStatus || GameManager.Instance.gameoverStatus)
            return true;
        return false;
    }

    /// <summary>
    /// gameStatus is set before showDialog so the pause layout is chosen, and then time freezes.
    /// resumeBtn restores time, audio and pauseStatus.
    /// </summary>
    void pauseGame()
    {
        GameManager.Instance.pauseG = true;
        GameManager.Instance.pauseStatus = true;
        gameStatus = "pause";
        AudioListener.pause = true;
        showDialog();
        Time.timeScale = 0;
    }

    /// <summary>
    /// The first call hides the vehicle, stops the timer, the music and the fuel sound, plays the
    /// game-over sound and shows the dialog; gameovercounter makes every later call do nothing for
    /// the rest of the scene.
    /// </summary>
    void gameOver()
    {
        if (gameovercounter == 0)
        {
            gameovercounter = 1;
            GameManager.Instance.overG = true;
            GameManager.Instance.startTimer = false;
            GameManager.Instance.gameoverStatus = true;
            gameStatus = "gameover";
            playerVehiclesArray[GameManager.Instance.truckColor].SetActive(false);
            GameObject.Find("BackGround").GetComponent<AudioSource>().Stop();
            GameObject.Find("FuelSound").GetComponent<AudioSource>().Stop();
            GameObject.Find("GameOverSound").GetComponent<AudioSource>().Play();
            GameManager.Instance.pauseStatus = true;
            Debug.Log("******gameover sound playing****");

            showDialog();

        }
    }

    /// <summary>
    /// Runs once per scene because checkwin is cleared first. It hides the vehicle, marks the win,
    /// shows the dialog and stars, then moves currentLevel on so NextBtn's reload starts the next
    /// level and replayBtn can step back.
    /// </summary>
    void gameWin()
    {
        if (checkwin)
        {
            checkwin = false;
            youWin = false;

            Debug.Log("*************current levelinwin:" + GameManager.Instance.currentLevel);
            Debug.Log("TTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTT");

            GameManager.Instance.winG = true;
            levelCompleteBarObj.SetActive(false);
            GameManager.Instance.pauseStatus = true;
            gameStatus = "win";
            Debug.Log("*************current levelinwin2:" + GameManager.Instance.currentLevel);
            playerVehiclesArray[GameManager.Instance.truckColor].SetActive(false);


            GameObject.Find("BackGround").GetComponent<AudioSource>().Stop();
            GameObject.Find("WinSound").GetComponent<AudioSource>().Play();
            GameManager.Instance.pauseStatus = true;

            showDialog();
            StartCoroutine(GameWinStars());

            // Example: a win on level 6 gives currentLevel 7; levels 7 and above are left
            // unchanged.
            switch (GameManager.Instance.currentLevel)
            {// Advance to the next level.
                case 1:
                    GameManager.Instance.currentLevel = 2;
                    break;
                case 2:
                    GameManager.Instance.currentLevel = 3;
                    break;
                case 3:
                    GameManager.Instance.currentLevel = 4;
                    break;
                case 4:
                    GameManager.Instance.currentLevel = 5;
                    break;
                case 5:
                    GameManager.Instance.currentLevel = 6;
                    break;
                case 6:
                    GameManager.Instance.currentLevel = 7;
                    break;
            }
            Debug.Log("*************current level3:" + GameManager.Instance.currentLevel);

            // Stops new stage copies; those already running finish their own waits.
            destinationmethodstart = false;

            // trackcounter is the saved count of unlocked levels. It rises by at most one per win
            // and stops at 6. Example: unlockedLevels = 2 and a win on level 2 (now level 3) gives
            // 3 > 2, so unlockedLevels becomes 3.
            int unlockedLevels = PlayerPrefs.GetInt("trackcounter", 0);
            if (unlockedLevels < 6)
            {
                if (GameManager.Instance.currentLevel > unlockedLevels)
                {
                    unlockedLevels++;
                    PlayerPrefs.SetInt("trackcounter", unlockedLevels);
                }
            }
        }
    }

    /// <summary>
    /// Asks the ad singleton for sequence 5; no game state changes here.
    /// </summary>
    public void WatchVideo_To_GetTime()
    {
        Debug.Log("Enter in Fuel Run Out");
        ConsoliAds.Instance.ShowSequence(5);
        
    }
    /// <summary>
    /// Undoes the time-up state: clears FuelEmpty, hides the buy panel, releases the pause and the
    /// brake, restores timeScale and moves the controls back to x = 0.
    /// </summary>
    void ExtendTime()
    {
        GameManager.Instance.timerTime = 100.0f;
        GameManager.Instance.FuelEmpty = false;
        GameObject.Find("BuyFuelDiaLog").transform.localPosition = new Vector3(900, 0, 6.9f);
        // timerTime is set to 100 but lapTime gains 100, and the next counting frame copies
        // lapTime over timerTime. Example: lapTime -0.5 becomes 99.5, and timerTime follows on
        // that frame.
        lapTime = lapTime + 100.0f;                                           // Extending 100 sec.
        GameManager.Instance.pauseStatus = false;
        speedZero = false;
        Time.timeScale = 1;
        controlsObj.transform.localPosition = new Vector3(0, 20, 0);
    }

    /// <summary>
    /// gameStatus must already be set. Each branch switches texts and buttons, and every call then
    /// moves the dialog on screen.
    /// </summary>
    void showDialog()
    {
        if (gameStatus == "gameover")
        {
            winText.SetActive(false);
            gameOverText.SetActive(true);
            pauseText.SetActive(false);
            resumeBtnObj.SetActive(false);
            nextLevelBtn.SetActive(false);
            GameManager.Instance.myGameOver = false;
            // The game-over dialog keeps time running; a loss raised from Update's damage or
            // myGameOver checks freezes time again right after.
            Time.timeScale = 1;
        }
        else if (gameStatus == "win")
        {
            GameManager.Instance.steeringStatus = false;
            winText.SetActive(true);
            gameOverText.SetActive(false);
            pauseText.SetActive(false);
            nextLevelBtn.SetActive(true);
            resumeBtnObj.SetActive(false);
            ConsoliAds.Instance.ShowSequence(4);
            // Level 6 is the last level, so its win offers no Next button. gameWin shows the
            // dialog before it advances currentLevel.
            if (GameManager.Instance.currentLevel == 6)
            {
                nextLevelBtn.SetActive(false);
            }
        }
        else  if (gameStatus == "pause")
        {
            
            
            winText.SetActive(false);
            gameOverText.SetActive(false);
            nextLevelBtn.SetActive(false);
            ConsoliAds.Instance.ShowSequence(2);
            
        }
        dialogBox.transform.localPosition = new Vector3(0, 0, 6);
    }

    IEnumerator GameWinStars()
    { // Stars to be displayed accourding to the time taken by the player to complete this level.
        // Stars come from the seconds left: above 60 gives three, above 40 two, above 10 one,
        // otherwise none. Example: lapTime 45 shows stars 0 and 1 and hides star 2.
        if (lapTime > 60.0f)
        {
            Debug.Log("Enter in Sixty");
            yield return new WaitForSeconds(0.5f);                                 // Star 1.
            starObjArry[0].SetActive(true);
            iTween.PunchPosition(starObjArry[0], iTween.Hash("y", 50, "time", 2));
            yield return new WaitForSeconds(0.5f);                                 // Star 2.
            starObjArry[1].SetActive(true);
            iTween.PunchPosition(starObjArry[1], iTween.Hash("y", 50, "time", 2));
            yield return new WaitForSeconds(0.5f);                                 // Star 3.
            starObjArry[2].SetActive(true);
            iTween.PunchPosition(starObjArry[2], iTween.Hash("y", 50, "time", 2));
        }
        else if (lapTime > 40.0f)
        {
            yield return new WaitForSeconds(1f);                                  // Only 2 Stars.
            starObjArry[0].SetActive(true);
            iTween.PunchPosition(starObjArry[0], iTween.Hash("y", 1, "time", 1));
            yield return new WaitForSeconds(1f);
            starObjArry[1].SetActive(true);
            iTween.PunchPosition(starObjArry[1], iTween.Hash("y", 1, "time", 1));
            starObjArry[2].SetActive(false);
        }
        else if (lapTime > 10.0f)
        {
            yield return new WaitForSeconds(1f);                                  // Only 1 Star.
            starObjArry[0].SetActive(true);
            iTween.PunchPosition(starObjArry[0], iTween.Hash("y", 1, "time", 1));
            starObjArry[1].SetActive(false);
            starObjArry[2].SetActive(false);
        }
        yield return new WaitForSeconds(1f);
        // One second after the stars, time freezes; the dialog buttons restore timeScale.
        Time.timeScale = 0;
    }

    /*
     *  These are all buttons which are attached with dialog box,
     *  Call Back methods of buttons which are placed on dialog box if it is open.
     */
    public void resumeBtn()
    {
        // Moves the dialog back to x = -900 and restores time, audio and pauseStatus; gameStatus
        // keeps its last value.
        Debug.Log("Resume button clicked !");
        GameManager.Instance.pauseStatus = false;
        Time.timeScale = 1;
        AudioListener.pause = false;
        dialogBox.transform.localPosition = new Vector3(-900, 0, 6.0f);
    }
    /*
     *  These are all buttons which are attached with dialog box,
     *  Call Back methods of buttons which are placed on dialog box if it is open.
     */
    public void mainMenuBtn()
    {
        // timeScale is global and survives a scene load, so it is reset before loading scene 0.
        Time.timeScale = 1;
        Application.LoadLevel(0);
    }
    /*
     *  These are all buttons which are attached with dialog box,
     *  Call Back methods of buttons which are placed on dialog box if it is open.
     */
    public void replayBtn()
    {
        Debug.Log("*************current level4:" + GameManager.Instance.currentLevel);
        // gameWin has already moved currentLevel on, so after a win it steps back one before the
        // reload. Example: winning level 3 leaves 4, and replay sets 3 again.
        if (gameStatus == "win")
        {
            GameManager.Instance.currentLevel = GameManager.Instance.currentLevel - 1;
         }    
         Time.timeScale = 1;
         Debug.Log("*************current level5:" + GameManager.Instance.currentLevel);
         Application.LoadLevel(Application.loadedLevel);
        Debug.Log("*************current level6:" + GameManager.Instance.currentLevel);
    }
    /*
     *  These are all buttons which are attached with dialog box,
     *  Call Back methods of buttons which are placed on dialog box if it is open.
     */
    public void NextBtn()
    {
        // currentLevel was moved on by gameWin, so reloading this scene runs Start for the next
        // level. The buttons are moved and nextlevel is set before the reload.
        Time.timeScale = 1;
        Debug.Log("*************current level1:" + GameManager.Instance.currentLevel);
        GameManager.Instance.nextlevel = true;
        GameObject.Find("RestartBtn").transform.localPosition = new Vector3(7.0f, GameObject.Find("RestartBtn").transform.position.y, GameObject.Find("RestartBtn").transform.position.z);
        GameObject.Find("MainMenuBtn").transform.localPosition = new Vector3(-7.0f, GameObject.Find("MainMenuBtn").transform.position.y, GameObject.Find("MainMenuBtn").transform.position.z);
        GameObject.Find("NextButton").transform.localPosition = new Vector3(-7.0f, GameObject.Find("MainMenuBtn").transform.position.y, GameObject.Find("MainMenuBtn").transform.position.z);
        Debug.Log("*************current level2:" + GameManager.Instance.currentLevel);
        Application.LoadLevel(Application.loadedLevel);
        Debug.Log("*************current level3:" + GameManager.Instance.currentLevel);
    }
    /*
     *  These are all buttons which are attached with dialog box,
     *  Call Back methods of buttons which are placed on dialog box if it is open.
     */
    public void showHelpScreen()
    {
        // Moves HelpScreen on screen and sets pauseStatus, which stops Update's countdown;
        // timeScale is left alone, so physics keeps running.
        GameManager.Instance.helpEnable = false;
        GameManager.Instance.pauseStatus = true;
        animateDialog(GameObject.Find("HelpScreen"), new Vector3(0, 0, 6.0f));
        GameObject.Find("HelpScreen").transform.localPosition = new Vector3(0, 0, 6.0f);
    }
    /*
     *  These are all buttons which are attached with dialog box,
     *  Call Back methods of buttons which are placed on dialog box if it is open.
     */
    public void hideHelpScreen()
    {
        // Start calls this too, so each run begins with help off screen and pauseStatus and
        // gameoverStatus cleared. GameObject.Find only returns active objects, so HelpScreen is
        // hidden by moving it to x = -900 rather than by deactivating it.
        GameObject.Find("HelpScreen").transform.localPosition = new Vector3(-900, 0, 6.0f);
        animateDialog(GameObject.Find("HelpScreen"), new Vector3(-900, 0, 6.0f));
        GameManager.Instance.pauseStatus = false;
        GameManager.Instance.gameoverStatus = false;
    }
    /*
    * This method is to show Info: missions to be achieved in 
    * the respective levels.
    */
    public void showInfo()
    {
        // Shows missions entry currentLevel minus 1 for levels 1 to 6, so missions needs six
        // entries; other levels show nothing.
        Debug.Log("******show info*******");
        if (GameManager.Instance.currentLevel == 1)
        {
            missions[0].SetActive(true);
        } else if (GameManager.Instance.currentLevel == 2)
        {
            missions[1].SetActive(true);
        } else if (GameManager.Instance.currentLevel == 3)
        {
            missions[2].SetActive(true);
        } else if (GameManager.Instance.currentLevel == 4)
        {
            missions[3].SetActive(true);
        } else if (GameManager.Instance.currentLevel == 5)
        {
            missions[4].SetActive(true);
        } else if (GameManager.Instance.currentLevel == 6)
        {
            missions[5].SetActive(true);
        }
    }

    public void hideInfo()
    {
        // Hides the entry that showInfo showed for the same level.
        Debug.Log("*****hideinfo*******");
        if (GameManager.Instance.currentLevel == 1)
        {
            missions[0].SetActive(false);
        }
        else if (GameManager.Instance.currentLevel == 2)
        {
            missions[1].SetActive(false);
        }
        else if (GameManager.Instance.currentLevel == 3)
        {
            missions[2].SetActive(false);
        }
        else if (GameManager.Instance.currentLevel == 4)
        {
            missions[3].SetActive(false);
        }
        else if (GameManager.Instance.currentLevel == 5)
        {
            missions[4].SetActive(false);
        }
        else if (GameManager.Instance.currentLevel == 6)
        {
            missions[5].SetActive(false);
        }
    }

    /// <summary>
    /// Freezes time and audio; WaitForSeconds waits in the stage coroutines stall until timeScale
    /// returns.
    /// </summary>
    void stopEnvironment()
    {
        // Audio stop.
        AudioListener.pause = true;
        // Time stop.........
        Time.timeScale = 0;
    }

    /// <summary>
    /// Restores what stopEnvironment froze.
    /// </summary>
    void resumeEnvironment()
    {
        // Time start.
        Time.timeScale = 1;
        // Audio start.
        AudioListener.pause = false;
    }

    void animateDialog(GameObject gameObj, Vector3 points)
    {
    }
    /// <summary>
    /// Sets the selected vehicle's start pose for levels 3 to 6 only; other levels keep the pose
    /// from the scene.
    /// </summary>
    void levelStartPositionSetMethod()
    {

        Debug.Log("*************im in level start position set method*********************");
        if (GameManager.Instance.currentLevel == 3)
        {
            playerVehiclesArray[GameManager.Instance.truckColor].transform.localPosition = new Vector3(314.29f, 950f, 2487.4f);
            playerVehiclesArray[GameManager.Instance.truckColor].transform.localRotation = Quaternion.Euler(-3.184f, -292.89f, -10.27f);
        }
        else if (GameManager.Instance.currentLevel == 4)
        {
            playerVehiclesArray[GameManager.Instance.truckColor].transform.localPosition = new Vector3(259.89f, 970.9f, 2689.0f);
            playerVehiclesArray[GameManager.Instance.truckColor].transform.localRotation = Quaternion.Euler(364.1f, 106.59f, 350.64f);
        }
        else if (GameManager.Instance.currentLevel == 5)
        {
            playerVehiclesArray[GameManager.Instance.truckColor].transform.localPosition = new Vector3(605.52f, 995.1f, 2763.7f);
            playerVehiclesArray[GameManager.Instance.truckColor].transform.localRotation = Quaternion.Euler(365.96f, -145.8f, 365.14f);
        }
        else if (GameManager.Instance.currentLevel == 6)
        {
            playerVehiclesArray[GameManager.Instance.truckColor].transform.localPosition = new Vector3(657.43f, 917.6f, 2506.4f);
            playerVehiclesArray[GameManager.Instance.truckColor].transform.localRotation = Quaternion.Euler(356.11f, -109.93f, 375.17f);
        }
    }
    /// <summary>
    /// Shows DummyBoxes i for each i from 0 to 5 whose box has not dropped, so the handover mirrors
    /// the load. It only turns boxes on; stages hide delivered pairs themselves.
    /// </summary>
    private void BoxesCheckMethod()
    {
        int i;
        for (i = 0; i < 6; i++)
        {
            if (!collisionDetection.droppedBox[i])
            {
                DummyBoxes[i].SetActive(true);
                Debug.Log("box:" + i + "=" + collisionDetection.droppedBox[i]);
            }
        }
    }
    /// <summary>
    /// Activates Boxes i for each DummyBoxes entry that passes Unity's object-to-bool test, meaning
    /// it is assigned and not destroyed; its active state does not matter.
    /// </summary>
    private void BoxesCheckMethod2()
    {
        int i;
        for (i = 0; i < 6; i++)
        {
            if (DummyBoxes[i] == true)
            {
                Boxes[i].SetActive(true);
                Debug.Log("box:" + i + "=" + collisionDetection.droppedBox[i]);
            }
        }
    }
    /// <summary>
    /// Starts a 0.5-second linear scale tween to 1.2 on x and y, passing the ping-pong loop type in
    /// its hash.
    /// </summary>
    void LabelScalingMethod(GameObject objToScale)
    {
        iTween.ScaleTo(objToScale, iTween.Hash("x", 1.2, "y", 1.2, "islocal", true, "easeType", iTween.EaseType.linear, "LoopType", iTween.LoopType.pingPong, "time", 0.5f, "oncompletetarget", gameObject));
    }
    /// <summary>
    /// Called every frame from Update. For levels 3, 4 and 5 it moves p1, p2, DummyVans[0] and
    /// boxrec to fixed poses picked by portsReached; other levels and counts change nothing.
    /// </summary>
    void setDummyPositions()
    {
        if (GameManager.Instance.currentLevel == 3)
        {
            if (portsReached == 0)
            {
                p1.transform.localPosition = new Vector3(1942.5f, 432.63f, 2404.3f);
                p1.transform.localRotation = Quaternion.Euler(-1.18f, -135.7f, 0.9151f);
            }
            if (portsReached == 1)
            {
                p2.transform.localPosition = new Vector3(1985.2f, 417.16f, 2525.6f);
                p2.transform.localRotation = Quaternion.Euler(1.1137f, 40.232f, -0.995f);
                DummyVans[0].transform.localPosition = new Vector3(1945.2f, 434.67f, 2405.2f);
                DummyVans[0].transform.localRotation = Quaternion.Euler(367.6f, 306.9f, 360.54f);
                boxrec.transform.localPosition = new Vector3(1942.5f, 436.63f, 2404.3f);
                boxrec.transform.localRotation = Quaternion.Euler(-1.18f, -135.7f, 0.9151f);
            }
            else if (portsReached == 2)
            {
                DummyVans[0].transform.localPosition = new Vector3(1982.0f, 418.99f, 2525.9f);
                DummyVans[0].transform.localRotation = Quaternion.Euler(0.7322f, 135.85f, 1.8509f);
                boxrec.transform.localPosition = new Vector3(1985.2f, 421.16f, 2525.6f);
                boxrec.transform.localRotation = Quaternion.Euler(1.1137f, 40.232f, -0.995f);
            }
        }
        if (GameManager.Instance.currentLevel == 4)
        {
            if (portsReached == 1)
            {
                p1.transform.localPosition = new Vector3(2242.5f, 399.4f, 2518.2f);
                p1.transform.localRotation = Quaternion.Euler(1.2489f, 126.86f, 0.8196f);
            }
            if (portsReached == 2)
            {
                p2.transform.localPosition = new Vector3(2171.0f, 404.75f, 2458.1f);
                p2.transform.localRotation = Quaternion.Euler(-1.842f, 87.664f, 3.5731f);
                DummyVans[0].transform.localPosition = new Vector3(2242.3f, 401.38f, 2521.7f);
                DummyVans[0].transform.localRotation = Quaternion.Euler(360.08f, 230.12f, 1.5208f);
                boxrec.transform.localPosition = new Vector3(2242.5f, 403.34f, 2518.2f);
                boxrec.transform.localRotation = Quaternion.Euler(1.2489f, 126.86f, 0.8196f);
            }
            else if (portsReached == 3)
            {
                p1.transform.localPosition = new Vector3(2320.5f, 425.78f, 2417.6f);
                p1.transform.localRotation = Quaternion.Euler(-1.842f, 142.76f, 3.5731f);
                DummyVans[0].transform.localPosition = new Vector3(2168.3f, 406.37f, 2459.4f);
                DummyVans[0].transform.localRotation = Quaternion.Euler(356.53f, 171.44f, 358.6f);
                boxrec.transform.localPosition = new Vector3(2171.0f, 408.75f, 2458.1f);
                boxrec.transform.localRotation = Quaternion.Euler(-1.842f, 87.664f, 3.5731f);
            }
            else if (portsReached == 4)
            {
                DummyVans[0].transform.localPosition = new Vector3(2321.1f, 427.43f, 2420.5f);
                DummyVans[0].transform.localRotation = Quaternion.Euler(358.74f, 249.86f, 358.44f);
                boxrec.transform.localPosition = new Vector3(2320.5f, 428.78f, 2417.6f);
                boxrec.transform.localRotation = Quaternion.Euler(-1.842f, 142.76f, 3.5731f);
            }

        }
        if (GameManager.Instance.currentLevel == 5)
        {
            if (portsReached == 0)
            {
                p1.transform.localPosition = new Vector3(2191.3f, 416.06f, 2373.1f);
                p1.transform.localRotation = Quaternion.Euler(-3.027f, 79.725f, -6.731f);
            }
            if(portsReached == 2)
            {
                p1.transform.localPosition = new Vector3(2188.1f, 415.39f, 2365.7f);
                p1.transform.localRotation = Quaternion.Euler(-3.085f, 20.777f, -2.203f);
            }
        }
    }

    /// <summary>
    /// Plays the brakesound source once per call.
    /// </summary>
    public void breakSoundPlay()
    {
        Debug.Log("***********brake sound method***********");
        GameObject.Find("brakesound").GetComponent<AudioSource>().Play();
    }

    /// <summary>
    /// On level 1 it closes the current step: disables its button's EventTrigger, hides its label
    /// and moves tutorialCounter on. The next stage pass then shows the next label and enables the
    /// next button.
    /// </summary>
    public void switchToNextButton()
    {
        if (GameManager.Instance.currentLevel == 1)
        {
            Debug.Log("***************TutorialCounter:" + tutorialCounter);
            buttons[tutorialCounter].GetComponent<EventTrigger>().enabled = false;
            labels[tutorialCounter].SetActive(false);
            tutorialCounter = tutorialCounter + 1;
        }
    }

    /// <summary>
    /// Per-level stage machine. Each value of portsReached selects the next stop's objects and
    /// handover.
    /// </summary>
    IEnumerator reachDestinationMethod()
    {
        // Runs on every pass, so the banner is hidden every frame while copies keep starting.
        ConsoliAds.Instance.HideBanner();
        if (GameManager.Instance.currentLevel == 1)
        {
            Debug.Log("Entered in level:" + GameManager.Instance.currentLevel);
            arrow.SetActive(false);
            // Ten steps done: clearing destinationmethodstart stops new copies, and this copy
            // raises youWin after 5 seconds.
            if (tutorialCounter == 10)
            {
                destinationmethodstart = false;
                yield return new WaitForSeconds(5f);
                youWin = true;
            }
            // For steps 0 to 9: show and pulse the current label, enable buttons 0 to
            // tutorialCounter and disable the rest. Only the current button's EventTrigger is
            // switched on. Example: tutorialCounter 2 enables buttons 0, 1 and 2 and disables 3 to
            // 9.
            if (tutorialCounter < 10)
            {
                labels[tutorialCounter].SetActive(true);
                LabelScalingMethod(labels[tutorialCounter]);
                int i;
                for (i = 0; i <= tutorialCounter; i++)
                {
                    Debug.Log("***********enabled button is:" + i);
                    buttons[i].GetComponent<RCCUIController>().enabled = true;
                    buttons[i].GetComponent<Button>().enabled = true;
                    buttons[tutorialCounter].GetComponent<EventTrigger>().enabled = true;
                }

                int j;
                for (j = tutorialCounter + 1; j < 10; j++)
                {
                    buttons[j].GetComponent<RCCUIController>().enabled = false;
                    buttons[j].GetComponent<Button>().enabled = false;
                    buttons[j].GetComponent<EventTrigger>().enabled = false;
                    Debug.Log("***********disabled button is:" + j);
                }
            }
        }
        else if (GameManager.Instance.currentLevel == 2)
        {
            Debug.Log("************Entered in level: " + GameManager.Instance.currentLevel + "************");
            // Each detection is consumed once: the copy that sees it first clears the flag, so
            // portsReached rises by one per port.
            if (PortDetection.PortDetected == true)
            {
                Debug.Log("**********************im in port****************");
                portsReached += 1;
                PortDetection.PortDetected = false;
            }
            // Before the first port, the route object and dry port 0 stay on.
            if (portsReached == 0)
            {
                allLevelsArrayObj[0].SetActive(true);                               // Level 1 object active
                DryPorts[0].SetActive(true);                                        // 1st port is active for the first level.
            }
            else if (portsReached == 1)
            {
                // Stop 1, this level's only stop. Every copy here brakes, waits 1 second and then
                // checks the pair; level 2 has no stage marker, so the scene setup below repeats
                // in each copy.
                animate = false;
                speedZero = true;
                allLevelsArrayObj[0].SetActive(false);
                yield return new WaitForSeconds(1f);
                Debug.Log("********Reached at 2a***********");
                // Pair 0 and 3 is this level's load; losing both shows reqtext for 3 seconds and
                // ends the run.
                if (collisionDetection.droppedBox[0] == true && collisionDetection.droppedBox[3] == true)
                {
                    reqtext.SetActive(true);
                    yield return new WaitForSeconds(3f);
                    gameOver();
                }
                else
                {
                    // The flags are read before the handover scene appears; box 0 is offered for
                    // tapping if still aboard, otherwise box 3.
                    bool box0 = collisionDetection.droppedBox[0];
                    bool box3 = collisionDetection.droppedBox[3];
                    BoxesCheckMethod();
                    arrow.GetComponent<ArrowLook_Level>().enabled = false;                   // arrow off...........
                    arrow.SetActive(false);
                    // The truck and main camera go off and the van scene comes up under the
                    // animation camera, which is where Update casts the tap ray.
                    playerVehiclesArray[GameManager.Instance.truckColor].SetActive(false);
                    mainCamera.SetActive(false);
                    animationCamera.SetActive(true);
                    DummyVans[0].SetActive(true);
                    tapdialogue.SetActive(true);
                    if (!box0)
                    {
                        taphere = DummyBoxes[0];
                        tapArrows[0].SetActive(true);
                    }
                    else if (!box3)
                    {
                        taphere = DummyBoxes[3];
                        tapArrows[3].SetActive(true);
                    }

                    // Each copy waits 5 seconds before testing delivered; with a new copy started
                    // every frame, one finishes its wait within about a frame of the tap tween
                    // ending, so the payout follows almost at once.
                    yield return new WaitForSeconds(5f);
                    if (delivered)
                    {
                        Debug.Log("level2 finishing*************************");
                        // Stops new copies. Copies still waiting here see delivered as well, but
                        // deliveredCount turns them away.
                        destinationmethodstart = false;
                        portsReached = 0;
                        // deliveredCount is 1 while the coin loop runs, 2 once it is done and 3
                        // once one copy goes on to the win. This level pays 2 per tick: 50 × 2 =
                        // 100 coins.
                        if (deliveredCount == 0)
                        {
                            int i;
                            for (i = 0; i < 50; i++)
                            {
                                deliveredCount = 1;
                                coinsval = coinsval + 2;
                                coins.GetComponent<Text>().text = coinsval.ToString();
                                GameObject.Find("coinssound").GetComponent<AudioSource>().Play();
                                yield return new WaitForSeconds(0.01f);
                                Debug.Log("******im in coins loop*********");
                            }
                            deliveredCount = 2;
                            GameObject.Find("coinssound").GetComponent<AudioSource>().Stop();
                        }
                        if (deliveredCount == 2)
                        {
                            deliveredCount = 3;
                            yield return new WaitForSeconds(1f);
                            // Coins are saved only after the payout, so leaving the level before
                            // this keeps the old saved total.
                            PlayerPrefs.SetInt("stringToStoreCoins", coinsval);
                            youWin = true;
                        }
                    }

                }

            }
        }
        else if (GameManager.Instance.currentLevel == 3)
        {
            Debug.Log("************Entered in level: " + GameManager.Instance.currentLevel + "************");
            // Same port counting as level 2; level 3 has two stops, using pair 1 and 4, then pair
            // 2 and 5.
            if (PortDetection.PortDetected == true)
            {
                Debug.Log("pooooooooooooooooooooooooooooooooooooooooortttttttttttttttttt");
                portsReached += 1;
                PortDetection.PortDetected = false;
            }
            if (portsReached == 0)
            {
                allLevelsArrayObj[1].SetActive(true);                               // Level 1 object active
                DryPorts[1].SetActive(true);                                        // 1st port is active for the first level.
            }
            else if (portsReached == 1)
            {
                // level3Stage 0 marks the first arrival at stop 1: brake and stop the waving.
                if (level3Stage == 0)
                {
                    animate = false;
                    speedZero = true;
                }
                Debug.Log("********Reached at 3a***********");
                if (collisionDetection.droppedBox[1] == true && collisionDetection.droppedBox[4] == true)
                {

                    // gameoverstopper 0 means pair 1 and 4 has not been handed over. Stage 4 below
                    // marks both flags dropped and sets 1, so copies still at this stop take this
                    // branch but skip the loss.
                    if (gameoverstopper == 0)
                    {
                        reqtext.SetActive(true);
                        yield return new WaitForSeconds(3f);
                        Debug.Log("*********3a gonna over******");
                        gameOver();
                    }
                }

                else
                {
                    bool box1 = collisionDetection.droppedBox[1];
                    bool box4 = collisionDetection.droppedBox[4];
                    BoxesCheckMethod();
                    // Only a copy that sees stage 0 sets up the scene; it moves to 1 before its
                    // first wait, so the target is chosen once.
                    if (level3Stage == 0)
                    {
                        level3Stage = 1;
                        playerVehiclesArray[GameManager.Instance.truckColor].SetActive(false);
                        mainCamera.SetActive(false);
                        animationCamera.SetActive(true);
                        DummyVans[0].SetActive(true);
                        tapdialogue.SetActive(true);
                        if (!box1)
                        {
                            taphere = DummyBoxes[1];
                            tapArrows[1].SetActive(true);
                        }
                        else if (!box4)
                        {
                            taphere = DummyBoxes[4];
                            tapArrows[4].SetActive(true);
                        }
                    }

                    // Every copy that reaches this branch waits 5 seconds before testing
                    // delivered, including those that skipped the setup.
                    yield return new WaitForSeconds(5f);
                    // Requires level3Stage == 1 so that only one coroutine copy pays out. It moves to 2
                    // immediately, before the first yield.
                    if (delivered && level3Stage == 1)
                    {
                        level3Stage = 2;
                        int i;
                        for (i = 0; i < 50; i++)
                        {
                            coinsval++;
                            coins.GetComponent<Text>().text = coinsval.ToString();
                            GameObject.Find("coinssound").GetComponent<AudioSource>().Play();
                            yield return new WaitForSeconds(0.01f);
                            Debug.Log("******im in coins loopl2a*********");
                        }
                        tapdialogue.SetActive(false);
                        GameObject.Find("coinssound").GetComponent<AudioSource>().Stop();
                        level3Stage = 3;
                    }
                    // Stage 3 to 4 returns the truck to the road: the van scene and the stop-1
                    // dummy boxes go, the truck and main camera return, the pair is hidden and
                    // marked dropped, the route switches to the next port, and taphere and
                    // delivered are reset for the next handover.
                    if (level3Stage == 3)
                    {
                        level3Stage = 4;
                        animationCamera.SetActive(false);
                        DummyBoxes[1].SetActive(false);
                        DummyBoxes[4].SetActive(false);
                        DummyVans[0].SetActive(false);
                        mainCamera.SetActive(true);
                        playerVehiclesArray[GameManager.Instance.truckColor].SetActive(true);
                        Boxes[1].SetActive(false);
                        Boxes[4].SetActive(false);
                        // Marking them dropped makes Update keep them detached and untagged;
                        // gameoverstopper 1 keeps that from counting as a loss at this stop.
                        collisionDetection.droppedBox[1] = true;
                        collisionDetection.droppedBox[4] = true;
                        gameoverstopper = 1;
                        speedZero = false;
                        animate = true;
                        p1.SetActive(false);
                        p2.SetActive(true);
                       Debug.Log("************destinationmethodstart*********" + destinationmethodstart);
                        GameObject.Find("DirectionalArrowPoint").GetComponent<bl_MiniMapItem>().DestroyItem(true);
                        allLevelsArrayObj[2].SetActive(true);
                        DryPorts[2].SetActive(true);
                        allLevelsArrayObj[1].SetActive(false);
                        DryPorts[1].SetActive(false);
                        taphere.SetActive(false);
                        taphere = null;
                        delivered = false;
                    }
                }
            }
            else if (portsReached == 2)
            {
                // Stage 4 marks the first arrival at stop 2.
                if (level3Stage == 4)
                {
                    animate = false;
                    speedZero = true;
                }
                Debug.Log("********Reached at 3b***********");
                if (collisionDetection.droppedBox[2] == true && collisionDetection.droppedBox[5] == true)
                {
                    reqtext.SetActive(true);
                    yield return new WaitForSeconds(3f);
                    gameOver();
                }
                else
                {
                    // Stage 4 to 5 sets up the second handover once; box 2 is offered before box
                    // 5.
                    if (level3Stage == 4)
                    {
                        bool box2 = collisionDetection.droppedBox[2];
                        bool box5 = collisionDetection.droppedBox[5];
                        BoxesCheckMethod();
                        playerVehiclesArray[GameManager.Instance.truckColor].SetActive(false);
                        mainCamera.SetActive(false);
                        animationCamera.SetActive(true);
                        DummyVans[0].SetActive(true);
                        DummyBoxes[1].SetActive(false);
                        DummyBoxes[4].SetActive(false);
                        tapdialogue.SetActive(true);
                        if (!box2)
                        {
                            taphere = DummyBoxes[2];
                            tapArrows[2].SetActive(true);
                        }
                        else if (!box5)
                        {
                            taphere = DummyBoxes[5];
                            tapArrows[5].SetActive(true);
                        }
                        level3Stage = 5;
                    }
                    yield return new WaitForSeconds(5f);
                    // No stage test here: dc1 keeps the payout to one copy, and clearing
                    // destinationmethodstart stops new copies.
                    if (delivered)
                    {
                        taphere.SetActive(false);
                        DummyBoxes[2].SetActive(false);
                        DummyBoxes[5].SetActive(false);
                        destinationmethodstart = false;
                        // 50 ticks of 1 coin, 0.01 seconds apart, give 50 coins, so level 3 pays
                        // 100 in all.
                        if (dc1 == 0)
                        {
                            int i;
                            for (i = 0; i < 50; i++)
                            {
                                dc1 = 1;
                                coinsval++;
                                coins.GetComponent<Text>().text = coinsval.ToString();
                                GameObject.Find("coinssound").GetComponent<AudioSource>().Play();
                                yield return new WaitForSeconds(0.01f);
                                Debug.Log("******im in coins loop*********");
                            }
                            GameObject.Find("coinssound").GetComponent<AudioSource>().Stop();
                            dc1 = 2;
                        }
                        if (dc1 == 2)
                        {
                            // The copy that moves dc1 from 2 to 3 waits 3 seconds, saves the
                            // coins, removes the minimap item and raises the win.
                            dc1 = 3;
                            yield return new WaitForSeconds(3f);
                            PlayerPrefs.SetInt("stringToStoreCoins", coinsval);
                            GameObject.Find("DirectionalArrowPoint").GetComponent<bl_MiniMapItem>().DestroyItem(true);
                            youWin = true;
                            portsReached = 0;
                        }
                        Debug.Log("********level3b ended***********");
                    }
                }
            }
        }
        // level4 logic
        else if (GameManager.Instance.currentLevel == 4)
        {

            Debug.Log("************Entered in level: " + GameManager.Instance.currentLevel + "************");

            // Level 4 has four stops: all six boxes are picked up at stop 1, then pairs 0 and 3, 1
            // and 4, 2 and 5 are handed over at stops 2, 3 and 4.
            if (PortDetection.PortDetected == true)
            {
                portsReached += 1;
                PortDetection.PortDetected = false;
                Debug.Log("******************level4port***************");
            }
            // Stops 0 and 1 sit under level4Stage 0. Stops 2 to 4 are in the else chain, so they
            // act only once level4Stage has left 0.
            if (level4Stage == 0)
            {
                if (portsReached == 0)
                {
                    // Boxes start hidden; they appear at stop 1.
                    foreach (GameObject box in Boxes)
                    {
                        box.SetActive(false);
                    }
                    allLevelsArrayObj[3].SetActive(true);
                    DryPorts[3].SetActive(true);
                }
                else if (portsReached == 1)
                {
                    // Every copy at stop 1 brakes and switches the route to the next port; map1
                    // keeps the minimap removal to one.
                    speedZero = true;
                    if (map1 == 0)
                    {
                        GameObject.Find("DirectionalArrowPoint").GetComponent<bl_MiniMapItem>().DestroyItem(true);
                        map1 = 1;
                    }
                    allLevelsArrayObj[4].SetActive(true);
                    DryPorts[4].SetActive(true);
                    allLevelsArrayObj[3].SetActive(false);
                    DryPorts[3].SetActive(false);
                    // After 2 seconds the boxes show as loaded and the pick-up text appears; the
                    // first copy out of the wait pays 50 coins.
                    yield return new WaitForSeconds(2f);
                    foreach (GameObject box in Boxes)
                    {
                        box.SetActive(true);
                    }
                    if (ds1 == 0)
                    {
                        boxpicktxt.SetActive(true);
                        ds1 = 1;
                    }
                    if (dc2 == 0)
                    {
                        int i;
                        for (i = 0; i < 50; i++)
                        {
                            dc2 = 1;
                            coinsval++;
                            coins.GetComponent<Text>().text = coinsval.ToString();
                            GameObject.Find("coinssound").GetComponent<AudioSource>().Play();
                            yield return new WaitForSeconds(0.01f);
                            Debug.Log("******im in coins loop*********");
                        }
                        GameObject.Find("coinssound").GetComponent<AudioSource>().Stop();
                        dc2 = 2;
                    }
                    // Each copy that sees dc2 2 waits 3 seconds, hides the text and releases the
                    // brake; copies caught mid-loop see 1 and skip this.
                    if (dc2 == 2)
                    {
                        yield return new WaitForSeconds(3f);
                        boxpicktxt.SetActive(false);
                        speedZero = false;
                    }
                    // Set only after this copy's waits, so copies started meanwhile still enter
                    // stop 1 until one of them gets here.
                    level4Stage = 1;
                    Debug.Log("********Reached at 4a***********");
                }
            }
            else if (portsReached == 2)
            {
                // level4Stage 1 marks the first arrival at stop 2.
                if (level4Stage == 1)
                {
                    speedZero = true;
                    animate = false;
                }
                if (map1 == 1)
                {
                    GameObject.Find("DirectionalArrowPoint").GetComponent<bl_MiniMapItem>().DestroyItem(true);
                    map1 = 2;
                }
                allLevelsArrayObj[5].SetActive(true);
                DryPorts[5].SetActive(true);
                allLevelsArrayObj[4].SetActive(false);
                DryPorts[4].SetActive(false);
                Debug.Log("********Reached at 4b***********");
                // gameoverstopper 0 means pair 0 and 3 is still due; after the handover the pair
                // is marked dropped and the value becomes 1.
                if (collisionDetection.droppedBox[0] == true && collisionDetection.droppedBox[3] == true)
                {
                    if (gameoverstopper == 0)
                    {
                        reqtext.SetActive(true);
                        yield return new WaitForSeconds(3f);
                        gameOver();
                    }
                }
                else
                {
                    Debug.Log("******4b else part**********");
                    bool box0 = collisionDetection.droppedBox[0];
                    bool box3 = collisionDetection.droppedBox[3];
                    Debug.Log("l4==============================" + level4Stage);
                    BoxesCheckMethod();

                    // Every stage-1 copy runs this setup, since level4Stage changes only after
                    // delivery; each picks the same target from the same flags.
                    if (level4Stage == 1)
                    {
                        playerVehiclesArray[GameManager.Instance.truckColor].SetActive(false);
                        mainCamera.SetActive(false);
                        animationCamera.SetActive(true);
                        DummyVans[0].SetActive(true);
                        tapdialogue.SetActive(true);
                        Debug.Log("******4b else part if**********");
                        if (!box0)
                        {
                            taphere = DummyBoxes[0];
                            tapArrows[0].SetActive(true);
                        }
                        else if (!box3)
                        {
                            taphere = DummyBoxes[3];
                            tapArrows[3].SetActive(true);
                        }

                    }
                    Debug.Log("****gonna deliver*************");
                    // No wait comes before this test, so each frame's copy checks delivered. dc2 2
                    // lets the first copy start the 50-coin loop; copies in the meantime see 3 and
                    // skip.
                    if (delivered)
                    {
                        Debug.Log("***********delivered at 4b************");
                        if (dc2 == 2)
                        {
                            int i;
                            for (i = 0; i < 50; i++)
                            {
                                dc2 = 3;
                                coinsval++;
                                coins.GetComponent<Text>().text = coinsval.ToString();
                                GameObject.Find("coinssound").GetComponent<AudioSource>().Play();
                                yield return new WaitForSeconds(0.01f);
                                Debug.Log("******im in coins loop*********");
                            }
                            tapdialogue.SetActive(false);
                            GameObject.Find("coinssound").GetComponent<AudioSource>().Stop();
                            dc2 = 4;
                        }
                        // The copy that finished the loop hands control back and clears delivered,
                        // so copies that start later do not get past the test above.
                        if (dc2 == 4)
                        {
                            speedZero = false;
                            animationCamera.SetActive(false);
                            DummyVans[0].SetActive(false);
                            mainCamera.SetActive(true);
                            playerVehiclesArray[GameManager.Instance.truckColor].SetActive(true);
                            Boxes[0].SetActive(false);
                            Boxes[3].SetActive(false);
                            collisionDetection.droppedBox[0] = true;
                            collisionDetection.droppedBox[3] = true;
                            gameoverstopper = 1;
                            animate = true;
                            p1.SetActive(false);
                            p2.SetActive(true);
                            taphere.SetActive(false);
                            taphere = null;
                            delivered = false;
                            level4Stage = 2;
                        }
                    }
                }
            }
            else if (portsReached == 3)
            {
                // level4Stage 2 marks the first arrival at stop 3.
                if (level4Stage == 2)
                {
                    speedZero = true;
                    animate = false;
                }
                if (map1 == 2)
                {
                    GameObject.Find("DirectionalArrowPoint").GetComponent<bl_MiniMapItem>().DestroyItem(true);
                    map1 = 3;
                }
                allLevelsArrayObj[6].SetActive(true);
                DryPorts[6].SetActive(true);
                allLevelsArrayObj[5].SetActive(false);
                DryPorts[5].SetActive(false);
                Debug.Log("********Reached at 4c***********");
                if (collisionDetection.droppedBox[1] == true && collisionDetection.droppedBox[4] == true)
                {
                    // Here 1 is the count before pair 1 and 4 is handed over; the handover sets 2,
                    // so copies still at this stop skip the loss.
                    if (gameoverstopper == 1)
                    {
                        reqtext.SetActive(true);
                        yield return new WaitForSeconds(3f);
                        gameOver();
                    }
                }
                else
                {
                    Debug.Log("******4c else part**********");
                    bool box1 = collisionDetection.droppedBox[1];
                    bool box4 = collisionDetection.droppedBox[4];
                    Debug.Log("l4==============================" + level4Stage);
                    BoxesCheckMethod();

                    if (level4Stage == 2)
                    {
                        playerVehiclesArray[GameManager.Instance.truckColor].SetActive(false);
                        mainCamera.SetActive(false);
                        animationCamera.SetActive(true);
                        DummyVans[0].SetActive(true);
                        // Hides the stop-2 pair's dummy boxes before offering box 1 or 4.
                        DummyBoxes[0].SetActive(false);
                        DummyBoxes[3].SetActive(false);
                        tapdialogue.SetActive(true);
                        Debug.Log("******4c else part if**********");
                        if (!box1)
                        {
                            taphere = DummyBoxes[1];
                            tapArrows[1].SetActive(true);
                        }
                        else if (!box4)
                        {
                            taphere = DummyBoxes[4];
                            tapArrows[4].SetActive(true);
                        }
                    }
                    Debug.Log("****gonna deliver*************");
                    if (delivered)
                    {
                        Debug.Log("***********delivered at 4c************");
                        // dc2 moves from 4 to 5 during the loop and to 6 after it, the same gating
                        // as at stop 2.
                        if (dc2 == 4)
                        {
                            int i;
                            for (i = 0; i < 50; i++)
                            {
                                dc2 = 5;
                                coinsval++;
                                coins.GetComponent<Text>().text = coinsval.ToString();
                                GameObject.Find("coinssound").GetComponent<AudioSource>().Play();
                                yield return new WaitForSeconds(0.01f);
                                Debug.Log("******im in coins loop*********");
                            }
                            tapdialogue.SetActive(false);
                            GameObject.Find("coinssound").GetComponent<AudioSource>().Stop();
                            dc2 = 6;
                        }
                        if (dc2 == 6)
                        {
                            speedZero = false;
                            animationCamera.SetActive(false);
                            DummyVans[0].SetActive(false);
                            mainCamera.SetActive(true);
                            playerVehiclesArray[GameManager.Instance.truckColor].SetActive(true);
                            Boxes[1].SetActive(false);
                            Boxes[4].SetActive(false);
                            collisionDetection.droppedBox[1] = true;
                            collisionDetection.droppedBox[4] = true;
                            gameoverstopper = 2;
                            speedZero = false;
                            animate = true;
                            p2.SetActive(false);
                            p1.SetActive(true);
                            taphere.SetActive(false);
                            taphere = null;
                            delivered = false;
                            level4Stage = 3;
                        }
                    }
                }
            }
            else if (portsReached == 4)
            {
                if (level4Stage == 3)
                {
                    speedZero = true;
                    animate = false;
                }
                if (map1 == 3)
                {
                    GameObject.Find("DirectionalArrowPoint").GetComponent<bl_MiniMapItem>().DestroyItem(true);
                    map1 = 4;
                }
                allLevelsArrayObj[6].SetActive(false);
                DryPorts[6].SetActive(false);
                Debug.Log("********Reached at 4d***********");
                // The last pair has no gameoverstopper test; gameOver still runs once.
                if (collisionDetection.droppedBox[2] == true && collisionDetection.droppedBox[5] == true)
                {
                    reqtext.SetActive(true);
                    gameOver();
                }
                else
                {
                    Debug.Log("******4d else part**********");
                    bool box2 = collisionDetection.droppedBox[2];
                    bool box5 = collisionDetection.droppedBox[5];
                    Debug.Log("l4==============================" + level4Stage);
                    BoxesCheckMethod();

                    if (level4Stage == 3)
                    {
                        playerVehiclesArray[GameManager.Instance.truckColor].SetActive(false);
                        mainCamera.SetActive(false);
                        animationCamera.SetActive(true);
                        DummyVans[0].SetActive(true);
                        DummyBoxes[0].SetActive(false);
                        DummyBoxes[3].SetActive(false);
                        DummyBoxes[1].SetActive(false);
                        DummyBoxes[4].SetActive(false);
                        tapdialogue.SetActive(true);
                        Debug.Log("******4c else part if**********");
                        if (!box2)
                        {
                            taphere = DummyBoxes[2];
                            tapArrows[2].SetActive(true);
                        }
                        else if (!box5)
                        {
                            taphere = DummyBoxes[5];
                            tapArrows[5].SetActive(true);
                        }
                    }
                    Debug.Log("****gonna deliver*************");
                    if (delivered)
                    {

                        taphere.SetActive(false);
                        taphere = null;
                        destinationmethodstart = false;
                        // dc2 6 lets one copy pay the last 50 coins; level 4 pays 200 in all.
                        if (dc2 == 6)
                        {
                            int i;
                            for (i = 0; i < 50; i++)
                            {
                                dc2 = 7;
                                coinsval++;
                                coins.GetComponent<Text>().text = coinsval.ToString();
                                GameObject.Find("coinssound").GetComponent<AudioSource>().Play();
                                yield return new WaitForSeconds(0.01f);
                                Debug.Log("******im in coins loop*********");
                            }
                            GameObject.Find("coinssound").GetComponent<AudioSource>().Stop();
                            dc2 = 8;
                        }
                        // After the last payout the coins are saved, the vehicle is hidden and the
                        // win is raised.
                        if (dc2 == 8)
                        {
                            speedZero = false;
                            PlayerPrefs.SetInt("stringToStoreCoins", coinsval);
                            playerVehiclesArray[GameManager.Instance.truckColor].SetActive(false);
                            youWin = true;
                            portsReached = 0;
                        }
                        
                        Debug.Log("********level4d ended***********");
                        level4Stage = 4;
                    }
                }

            }

        }

        // level5 logic
        else if (GameManager.Instance.currentLevel == 5)
        {
            Debug.Log("************Entered in level: " + GameManager.Instance.currentLevel + "************");

            // Level 5 picks up boxes at stop 1 and checks them at stop 2, then repeats this at
            // stops 3 and 4; a damaged truck scene plays at stops 1 and 3.
            if (PortDetection.PortDetected == true)
            {
                portsReached += 1;
                PortDetection.PortDetected = false;
            }
            if (portsReached == 0)
            {
                // Boxes are hidden only while level5Stage is 0, before the first pick-up.
                if (level5Stage == 0)
                {                       // done only once in beginning of game
                    foreach (GameObject box in Boxes)
                    {
                        box.SetActive(false);
                    }
                }

                allLevelsArrayObj[7].SetActive(true);
                DryPorts[7].SetActive(true);
            }
            else if (portsReached == 1)
            {
                // level5Stage 0 marks the first arrival at stop 1.
                if (level5Stage == 0)
                {
                    speedZero = true;
                    animate = false;
                }
                if (map2 == 0)
                {
                    GameObject.Find("DirectionalArrowPoint").GetComponent<bl_MiniMapItem>().DestroyItem(true);
                    map2 = 1;
                }
                allLevelsArrayObj[8].SetActive(true);
                DryPorts[8].SetActive(true);
                allLevelsArrayObj[7].SetActive(false);
                DryPorts[7].SetActive(false);
                // After 3 seconds the first copy out of the wait shows the damaged truck and moves
                // level5Stage to 1; every copy then waits 3 more seconds, hides it, hides p1 and
                // shows the boxes.
                yield return new WaitForSeconds(3f);
                if (level5Stage == 0)
                {
                    damagedtruck.SetActive(true);
                    level5Stage = 1;
                }
                yield return new WaitForSeconds(3f);
                damagedtruck.SetActive(false);
                p1.SetActive(false);
                foreach (GameObject box in Boxes)
                {
                    box.SetActive(true);
                }


                // The first six damagetruckboxes are hidden once, here; entries 6 to 11 are hidden
                // at stop 3, so the array needs twelve.
                if (ds2 == 0)
                {
                    ds2 = 1;
                    int i;
                    for (i = 0; i < 6; i++)
                    {
                        damagetruckboxes[i].SetActive(false);
                    }
                }
                // dc3 0 lets the first copy pay 50 coins; copies arriving mid-loop see 1 and skip
                // both tests.
                if (dc3 == 0)
                {
                    int i;
                    for (i = 0; i < 50; i++)
                    {
                        dc3 = 1;
                        coinsval++;
                        coins.GetComponent<Text>().text = coinsval.ToString();
                        GameObject.Find("coinssound").GetComponent<AudioSource>().Play();
                        yield return new WaitForSeconds(0.01f);
                        Debug.Log("******im in coins loop*********");
                    }
                    GameObject.Find("coinssound").GetComponent<AudioSource>().Stop();
                    dc3 = 2;
                }
                if (dc3 == 2)
                {
                    speedZero = false;

                }

                Debug.Log("********Reached at 5a***********");
            }

            else if (portsReached == 2)
            {
                Debug.Log("*************l5***************" + level5Stage);
                // The first copy at stop 2 brakes and moves level5Stage to 2.
                if (level5Stage == 1)
                {
                    Debug.Log("************speed zero**************");
                    speedZero = true;
                    level5Stage = 2;
                }
                // map2 1 to 2 removes the minimap item once and restarts the waving.
                if (map2 == 1)
                {
                    GameObject.Find("DirectionalArrowPoint").GetComponent<bl_MiniMapItem>().DestroyItem(true);
                    animate = true;
                    map2 = 2;
                }
                allLevelsArrayObj[9].SetActive(true);
                DryPorts[9].SetActive(true);
                allLevelsArrayObj[8].SetActive(false);
                DryPorts[8].SetActive(false);
                p1.SetActive(true);

                yield return new WaitForSeconds(3f);
                // After 3 seconds the boxes hide as unloaded.
                foreach (GameObject box in Boxes)
                {
                    box.SetActive(false);
                    Debug.Log("************insideloooooooooooooooooooooooop**************");
                }
                if (ds2 == 1)
                {
                    // && binds tighter than ||, so this reads as boxes 0 and 1 both dropped, or
                    // any of boxes 2 to 5 dropped. Example: only box 0 dropped gives false and the
                    // delivery pays; only box 2 dropped gives true and the run ends.
                    if (collisionDetection.droppedBox[0] && collisionDetection.droppedBox[1]
                        || collisionDetection.droppedBox[2] || collisionDetection.droppedBox[3]
                        || collisionDetection.droppedBox[4] || collisionDetection.droppedBox[5])
                    {
                        level5text.SetActive(true);
                        yield return new WaitForSeconds(3f);
                        level5text.SetActive(false);
                        gameOver();
                    }
                    else
                    {
                        boxdeliverdtxt.SetActive(true);
                        if (dc3 == 2)
                        {
                            int i;
                            for (i = 0; i < 50; i++)
                            {
                                dc3 = 3;
                                coinsval++;
                                coins.GetComponent<Text>().text = coinsval.ToString();
                                GameObject.Find("coinssound").GetComponent<AudioSource>().Play();
                                yield return new WaitForSeconds(0.01f);
                                Debug.Log("******im in coins loop*********");
                            }
                            GameObject.Find("coinssound").GetComponent<AudioSource>().Stop();
                            dc3 = 4;
                        }
                    }
                    // ds2 moves to 2 once a copy finishes this block, so later copies skip both
                    // the loss test and the payout.
                    ds2 = 2;
                }
                // Each copy that sees dc3 4 waits 3 seconds, hides the text and releases the
                // brake; after a loss dc3 stays 2 and this is skipped.
                if (dc3 == 4)
                {
                    yield return new WaitForSeconds(3f);
                    boxdeliverdtxt.SetActive(false);
                    Debug.Log("************loooooooooooooooooooooooop**************");
                    speedZero = false;
                }

                Debug.Log("********Reached at 5b***********");
            }
            else if (portsReached == 3)
            {
                // level5Stage 2 marks the first arrival at stop 3.
                if (level5Stage == 2)
                {
                    speedZero = true;
                    animate = false;
                }
                if (map2 == 2)
                {
                    GameObject.Find("DirectionalArrowPoint").GetComponent<bl_MiniMapItem>().DestroyItem(true);
                    map2 = 3;
                }
                allLevelsArrayObj[10].SetActive(true);
                DryPorts[10].SetActive(true);
                allLevelsArrayObj[9].SetActive(false);
                DryPorts[9].SetActive(false);
                p1.SetActive(false);


                // damage comes here level 5c

                if (level5Stage == 2)
                {
                    // The first copy shows the damaged truck, hides damagetruckboxes 6 to 11,
                    // waits 3 seconds and moves level5Stage to 3.
                    damagedtruck.SetActive(true);
                    int i;
                    for (i = 6; i < 12; i++)
                    {
                        damagetruckboxes[i].SetActive(false);
                    }
                    yield return new WaitForSeconds(3f);
                    damagedtruck.SetActive(false);
                    level5Stage = 3;
                }
                foreach (GameObject box in Boxes)
                {
                    box.SetActive(true);
                }

                // ds2 2 to 3 shows the damaged truck again for the first copy to get here; with
                // the block above, that copy keeps it on for about 6 seconds.
                if (ds2 == 2)
                {
                    damagedtruck.SetActive(true);
                    ds2 = 3;
                }
                yield return new WaitForSeconds(3f);
                damagedtruck.SetActive(false);
                // dc3 4 to 6 pays the third 50 coins once.
                if (dc3 == 4)
                {
                    int i;
                    for (i = 0; i < 50; i++)
                    {
                        dc3 = 5;
                        coinsval++;
                        coins.GetComponent<Text>().text = coinsval.ToString();
                        GameObject.Find("coinssound").GetComponent<AudioSource>().Play();
                        yield return new WaitForSeconds(0.01f);
                        Debug.Log("******im in coins loop*********");
                    }
                    GameObject.Find("coinssound").GetComponent<AudioSource>().Stop();
                    dc3 = 6;
                }
                if (dc3 == 6)
                {
                    yield return new WaitForSeconds(3f);
                    speedZero = false;
                }

                Debug.Log("********Reached at 5c***********");
            }
            else if (portsReached == 4)
            {
                // Final stop: the brake goes on and, after the minimap removal,
                // destinationmethodstart is cleared in the same pass, so no new copies start after
                // this frame.
                speedZero = true;

                if (map2 == 3)
                {

                    GameObject.Find("DirectionalArrowPoint").GetComponent<bl_MiniMapItem>().DestroyItem(true);
                    map2 = 4;
                }
                allLevelsArrayObj[10].SetActive(false);
                DryPorts[10].SetActive(false);

                destinationmethodstart = false;
                Debug.Log("********Reached at 5d***********");
                yield return new WaitForSeconds(2f);

                foreach (GameObject box in Boxes)
                {
                    box.SetActive(false);
                }

                // Same loss test as at stop 2: boxes 0 and 1 both dropped, or any of boxes 2 to 5.
                if (ds2 == 3)
                {
                    if (collisionDetection.droppedBox[0] && collisionDetection.droppedBox[1]
                        || collisionDetection.droppedBox[2] || collisionDetection.droppedBox[3]
                        || collisionDetection.droppedBox[4] || collisionDetection.droppedBox[5])
                    {
                        level5text.SetActive(true);
                        yield return new WaitForSeconds(3f);
                        level5text.SetActive(false);
                        gameOver();
                    }
                    else
                    {
                        boxdeliverdtxt.SetActive(true);
                        if (dc3 == 6)
                        {
                            int i;
                            for (i = 0; i < 50; i++)
                            {
                                dc3 = 7;
                                coinsval++;
                                coins.GetComponent<Text>().text = coinsval.ToString();
                                GameObject.Find("coinssound").GetComponent<AudioSource>().Play();
                                yield return new WaitForSeconds(0.01f);
                                Debug.Log("******im in coins loop*********");
                            }
                            GameObject.Find("coinssound").GetComponent<AudioSource>().Stop();
                            dc3 = 8;
                        }
                    }
                    ds2 = 4;
                }
                yield return new WaitForSeconds(3f);
                boxdeliverdtxt.SetActive(false);
              
                // dc3 moves from 8 to 9 in one step, so one copy saves the coins and raises the
                // win; after a loss dc3 stays 6 and no win follows. Level 5 pays 200 coins when
                // nothing is lost.
                if(dc3 == 8)
                {
                    dc3 = 9;

                    PlayerPrefs.SetInt("stringToStoreCoins", coinsval);
                    playerVehiclesArray[GameManager.Instance.truckColor].SetActive(false);
                    youWin = true;
                    portsReached = 0;
                }
            }

        }

        //levl 6 logic
        else if (GameManager.Instance.currentLevel == 6)
        {
            // Every pass turns both planes on and hides p1 and p2.
            planes[0].SetActive(true);
            planes[1].SetActive(true);
            p1.SetActive(false);
            p2.SetActive(false);

            Debug.Log("************Entered in level: " + GameManager.Instance.currentLevel + "************");

            if (PortDetection.PortDetected == true)
            {
                portsReached += 1;
                PortDetection.PortDetected = false;
            }
            // Stop 0 runs once under level6Stage 0 and moves it to 1 in the same pass; stops 1 to
            // 6 are in the else chain.
            if (level6Stage == 0)
            {
                if (portsReached == 0)
                {
                    allLevelsArrayObj[11].SetActive(true);
                    DryPorts[11].SetActive(true);
                    foreach (GameObject box in Boxes)
                    {
                        box.SetActive(false);
                    }
                    level6Stage = 1;
                }
            }
            else if (portsReached == 1)
            {
                // level6Stage moves to 2 only after this block's 5 seconds of waits, so every copy
                // started before then repeats these steps; map3 keeps the minimap removal to one.
                if (level6Stage == 1)
                {
                    speedZero = true;
                    if (map3 == 0)
                    {
                        GameObject.Find("DirectionalArrowPoint").GetComponent<bl_MiniMapItem>().DestroyItem(true);
                        map3 = 1;
                    }
                    allLevelsArrayObj[12].SetActive(true);
                    DryPorts[12].SetActive(true);
                    allLevelsArrayObj[11].SetActive(false);
                    DryPorts[11].SetActive(false);
                    yield return new WaitForSeconds(2f);
                    // Each pick-up stop loads one pair: 0 and 3 here, 1 and 4 at stop 2, 2 and 5
                    // at stop 3. Stops 4 to 6 drop them off in the same order.
                    Boxes[0].SetActive(true);
                    Boxes[3].SetActive(true);
                    boxpicktxt.SetActive(true);
                    yield return new WaitForSeconds(3f);
                    level6Stage = 2;
                    
                }
                // Copies reaching this after their waits compete for dc4 0; the first starts the
                // loop and sets 1 before yielding, and the rest see 1 and skip both tests.
                if (dc4 == 0)
                {
                    int i;
                    for (i = 0; i < 50; i++)
                    {
                        dc4 = 1;
                        coinsval++;
                        coins.GetComponent<Text>().text = coinsval.ToString();
                        GameObject.Find("coinssound").GetComponent<AudioSource>().Play();
                        yield return new WaitForSeconds(0.01f);
                        Debug.Log("******im in coins loop*********");
                    }
                    GameObject.Find("coinssound").GetComponent<AudioSource>().Stop();
                    dc4 = 2;
                }
                // Each copy that sees dc4 2 releases the brake and hides the pick-up text 2
                // seconds later.
                if (dc4 == 2)
                {
                    speedZero = false;
                    yield return new WaitForSeconds(2f);
                    boxpicktxt.SetActive(false);
                    Debug.Log("********Reached at 6a***********");
                }

            }
            else if (portsReached == 2)
            {
                // Stop 2 follows stop 1's pattern, with level6Stage 2 to 3, map3 1 to 2 and dc4 2
                // to 4.
                if (level6Stage == 2)
                {
                    speedZero = true;
                    if (map3 == 1)
                    {
                        GameObject.Find("DirectionalArrowPoint").GetComponent<bl_MiniMapItem>().DestroyItem(true);
                        map3 = 2;
                    }
                    allLevelsArrayObj[13].SetActive(true);
                    DryPorts[13].SetActive(true);
                    allLevelsArrayObj[12].SetActive(false);
                    DryPorts[12].SetActive(false);
                    yield return new WaitForSeconds(2f);
                    Boxes[1].SetActive(true);
                    Boxes[4].SetActive(true);
                    boxpicktxt.SetActive(true);
                    yield return new WaitForSeconds(3f);
                    level6Stage = 3;
                }
                if (dc4 == 2)
                {
                    int i;
                    for (i = 0; i < 50; i++)
                    {
                        dc4 = 3;
                        coinsval++;
                        coins.GetComponent<Text>().text = coinsval.ToString();
                        GameObject.Find("coinssound").GetComponent<AudioSource>().Play();
                        yield return new WaitForSeconds(0.01f);
                        Debug.Log("******im in coins loop*********");
                    }
                    GameObject.Find("coinssound").GetComponent<AudioSource>().Stop();
                    dc4 = 4;
                }
                if (dc4 == 4)
                {
                    speedZero = false;
                    yield return new WaitForSeconds(2f);
                    boxpicktxt.SetActive(false);
                    Debug.Log("********Reached at 6b***********");
                }

            }
            else if (portsReached == 3) {
                // Stop 3 follows the same pattern, with level6Stage 3 to 4, map3 2 to 3 and dc4 4
                // to 6.
                if (level6Stage == 3)
                {
                    speedZero = true;
                    if (map3 == 2)
                    {
                        GameObject.Find("DirectionalArrowPoint").GetComponent<bl_MiniMapItem>().DestroyItem(true);
                        map3 = 3;
                    }
                    allLevelsArrayObj[14].SetActive(true);
                    DryPorts[14].SetActive(true);
                    allLevelsArrayObj[13].SetActive(false);
                    DryPorts[13].SetActive(false);
                    yield return new WaitForSeconds(2f);
                    Boxes[2].SetActive(true);
                    Boxes[5].SetActive(true);
                    boxpicktxt.SetActive(true);
                    yield return new WaitForSeconds(3f);
                    level6Stage = 4;
                     
                }
                if (dc4 == 4)
                {
                    int i;
                    for (i = 0; i < 50; i++)
                    {
                        dc4 = 5;
                        coinsval++;
                        coins.GetComponent<Text>().text = coinsval.ToString();
                        GameObject.Find("coinssound").GetComponent<AudioSource>().Play();
                        yield return new WaitForSeconds(0.01f);
                        Debug.Log("******im in coins loop*********");
                    }
                    GameObject.Find("coinssound").GetComponent<AudioSource>().Stop();
                    dc4 = 6;
                }
                if (dc4 == 6)
                {
                    speedZero = false;
                    yield return new WaitForSeconds(2f);
                    boxpicktxt.SetActive(false);
                }
                Debug.Log("********Reached at 6c***********");
            }
            else if (portsReached == 4)
            {
                // Stops 4 to 6 drop off one pair each with no tap; level6Stage 4 gates the arrival
                // here.
                if (level6Stage == 4)
                {
                    speedZero = true;
                    if (map3 == 3)
                    {
                        GameObject.Find("DirectionalArrowPoint").GetComponent<bl_MiniMapItem>().DestroyItem(true);
                        map3 = 4;
                    }
                    allLevelsArrayObj[15].SetActive(true);
                    DryPorts[15].SetActive(true);
                    allLevelsArrayObj[14].SetActive(false);
                    DryPorts[14].SetActive(false);
                    yield return new WaitForSeconds(2f);
                }
                Debug.Log("********Reached at 6d***********");
                if (collisionDetection.droppedBox[0] == true && collisionDetection.droppedBox[3] == true)
                {
                    // gameoverstopper 0 means pair 0 and 3 has not been dropped off; the drop-off
                    // marks both flags true and sets 1, so copies still here skip the loss.
                    if (gameoverstopper == 0)
                    {
                        reqtext.SetActive(true);
                        yield return new WaitForSeconds(3f);
                        gameOver();
                    }

                }
                else
                {
                    // Every copy that sees level6Stage 4 hides and marks the pair, because the
                    // stage moves to 5 only after the 3-second text.
                    if (level6Stage == 4)
                    {
                        Boxes[0].SetActive(false);
                        Boxes[3].SetActive(false);

                        collisionDetection.droppedBox[0] = true;
                        collisionDetection.droppedBox[3] = true;
                        gameoverstopper = 1;
                        boxdeliverdtxt.SetActive(true);
                        yield return new WaitForSeconds(3f);
                        level6Stage = 5;

                    }
                    // dc4 6 to 8 pays the fourth 50 coins once.
                    if (dc4 == 6)
                    {
                        int i;
                        for (i = 0; i < 50; i++)
                        {
                            dc4 = 7;
                            coinsval++;
                            coins.GetComponent<Text>().text = coinsval.ToString();
                            GameObject.Find("coinssound").GetComponent<AudioSource>().Play();
                            yield return new WaitForSeconds(0.01f);
                            Debug.Log("******im in coins loop*********");
                        }
                        GameObject.Find("coinssound").GetComponent<AudioSource>().Stop();
                        dc4 = 8;
                    }
                    if (dc4 == 8)
                    {
                        boxdeliverdtxt.SetActive(false);
                        speedZero = false;
                    }

                }


            }
            else if (portsReached == 5)
            {
                // Stop 5 mirrors stop 4 for pair 1 and 4, with gameoverstopper 1 to 2 and dc4 8 to
                // 10.
                if (level6Stage == 5)
                {
                    speedZero = true;
                    if (map3 == 4)
                    {
                        GameObject.Find("DirectionalArrowPoint").GetComponent<bl_MiniMapItem>().DestroyItem(true);
                        map3 = 5;
                    }
                    allLevelsArrayObj[16].SetActive(true);
                    DryPorts[16].SetActive(true);
                    allLevelsArrayObj[15].SetActive(false);
                    DryPorts[15].SetActive(false);
                    yield return new WaitForSeconds(2f);
                }
                Debug.Log("********Reached at 6e***********");
                if (collisionDetection.droppedBox[1] == true && collisionDetection.droppedBox[4] == true)
                {
                    // Here 1 is the count before pair 1 and 4 is dropped off; the drop-off raises
                    // it to 2.
                    if (gameoverstopper == 1)
                    {
                        reqtext.SetActive(true);
                        yield return new WaitForSeconds(3f);
                        gameOver();
                    }
                }
                else
                {
                    if (level6Stage == 5)
                    {
                        Boxes[1].SetActive(false);
                        Boxes[4].SetActive(false);

                        collisionDetection.droppedBox[1] = true;
                        collisionDetection.droppedBox[4] = true;
                        gameoverstopper = 2;
                        boxdeliverdtxt.SetActive(true);
                        yield return new WaitForSeconds(3f);
                        level6Stage = 6;

                    }
                    if (dc4 == 8)
                    {
                        int i;
                        for (i = 0; i < 50; i++)
                        {
                            dc4 = 9;
                            coinsval++;
                            coins.GetComponent<Text>().text = coinsval.ToString();
                            GameObject.Find("coinssound").GetComponent<AudioSource>().Play();
                            yield return new WaitForSeconds(0.01f);
                            Debug.Log("******im in coins loop*********");
                        }
                        GameObject.Find("coinssound").GetComponent<AudioSource>().Stop();
                        dc4 = 10;
                    }
                    if (dc4 == 10)
                    {
                        boxdeliverdtxt.SetActive(false);
                        speedZero = false;
                    }
                }
            }
            else if (portsReached == 6)
            {
                // Last stop, for pair 2 and 5. The pair is hidden but not marked dropped, so the
                // loss test below needs no gameoverstopper check.
                if (level6Stage == 6)
                {
                    speedZero = true;
                    if (map3 == 5)
                    {
                        GameObject.Find("DirectionalArrowPoint").GetComponent<bl_MiniMapItem>().DestroyItem(true);
                        map3 = 6;
                    }
                    allLevelsArrayObj[16].SetActive(false);
                    DryPorts[16].SetActive(false);
                    yield return new WaitForSeconds(2f);
                }
                Debug.Log("********Reached at 6f***********");
                if (collisionDetection.droppedBox[2] == true && collisionDetection.droppedBox[5] == true)
                {
                    reqtext.SetActive(true);
                    yield return new WaitForSeconds(3f);
                    gameOver();
                }
                else
                {
                    // Copies that see level6Stage 6 hide the pair and show the text; the stage
                    // moves to 7 after 3 seconds.
                    if (level6Stage == 6)
                    {
                        Boxes[2].SetActive(false);
                        Boxes[5].SetActive(false);
                        boxdeliverdtxt.SetActive(true);
                        yield return new WaitForSeconds(3f);
                        level6Stage = 7;
                    }
                    if (dc4 == 10)
                    {
                        int i;
                        for (i = 0; i < 50; i++)
                        {
                            dc4 = 11;
                            coinsval++;
                            coins.GetComponent<Text>().text = coinsval.ToString();
                            GameObject.Find("coinssound").GetComponent<AudioSource>().Play();
                            yield return new WaitForSeconds(0.01f);
                            Debug.Log("******im in coins loop*********");
                        }
                        dc4 = 12;
                        GameObject.Find("coinssound").GetComponent<AudioSource>().Stop();
                    }
                    boxdeliverdtxt.SetActive(false);
                    // Cleared only after the text and the payout, so copies keep starting during
                    // them; dc4 12 to 13 lets one copy save the coins and raise the win. Level 6
                    // pays 300 coins in all.
                    destinationmethodstart = false;
                    if (dc4 == 12)
                    {
                        dc4 = 13;
                        PlayerPrefs.SetInt("stringToStoreCoins", coinsval);
                        playerVehiclesArray[GameManager.Instance.truckColor].SetActive(false);
                        youWin = true;
                    }
                }
                // portsReached is reset at the end of every pass through this stop, so a late
                // PortDetected would start the stage sequence over.
                portsReached = 0;
            }
            
        }

    }
}
