/*
 * Runs the menu scene of a driving game: the main, free-mode, daily-task, garage, paint, upgrade,
 * sale and exit screens. curmainuistate records the screen that is showing and premainuistate the
 * screen it came from, so the Escape key and popups can return to the right place. Start loads
 * player, task, car and colour data through PlayerPrefsController. After that, a one-second tick
 * in Update counts down task refreshes, the sale timer and energy recovery. A purchase sets
 * uistate and opens a choice popup, and Update dispatches to the matching *fun method once
 * isclickbuy changes. Starting a game hands mode, time, task and car stats to GameController, then
 * loads scene 0.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class ModeUIcontroller : MonoBehaviour
{
    /// <summary>
    /// Names the action that the open choice popup will confirm. Update reads it only when
    /// isclickbuy is 1, and each dispatched handler sets it back to NONE.
    /// </summary>
    public UISTATE uistate;
    /// <summary>
    /// curmainuistate selects what Escape does in BackFuns. premainuistate is the screen a popup or
    /// sub-window returns to; for example, unlocktaskfun copies it back into curmainuistate on
    /// success.
    /// </summary>
    public MAINUISTATE curmainuistate, premainuistate;
    /// <summary>
    /// Index of the daily-task slot being played. OnClicksomemodeBtn sets -1 for the free modes,
    /// and StartQuestGame sets 0.
    /// </summary>
    public int currenttask = -1;
    public TouchCamera mainCamera;
    public Transform Cam;
    public GameObject loadingUI;
    /// <summary>
    /// Index into taskdatacontroller.instance.tasktextdata. Dividing by 5 gives the mode (0
    /// TAKEOUT, 1 EXPRESS, 2 the Passenger mode), and the remainder gives the level, as in
    /// StartQuestGame and randomOneGame.
    /// </summary>
    public int curtasklistindex;
    public GAMEMODE currentGM;
    /// <summary>
    /// Completed, unlocked task slots that wait for a new task. TaskSort rebuilds the list ordered
    /// by taskTime, oldest first. Only the head counts down, so the slots refresh one after
    /// another, 300 seconds apart.
    /// </summary>
    public List<int> daojishiList = new List<int>();

    /// <summary>
    /// Game length in seconds handed to GameController. Daily tasks convert their time field from
    /// minutes by multiplying by 60, TAXI uses 300, and GUIDE mode forces 0.
    /// </summary>
    [HideInInspector]
    public int GameTime;
    /// <summary>
    /// Shared index into Cars, CarsMaterials, carinfo, colorinfo, cardata, carcolorsdata, carprice
    /// and circles. Those arrays must all cover the same cars.
    /// </summary>
    public int currentCar;
    public int currentlevel;
    /// <summary>
    /// While this is 0, Escape is routed to screen handlers and the feature-view ad is shown on the
    /// task and free screens. With any other value, both stay off.
    /// </summary>
    public int firsttime;
    /// <summary>
    /// When 1, any game start replaces the chosen mode with GAMEMODE.GUIDE and sets GameTime to 0.
    /// </summary>
    public int ModeFirsttime;
    /// <summary>
    /// Current energy. ShowData clamps negatives to 0 for display, and the recovery paths cap it at
    /// energy_max.
    /// </summary>
    public int AllEnergy;
    /// <summary>
    /// 0 selects button steering, and any other value selects slide steering. ReadData maps it to
    /// GlobalInf.carCtrlType.
    /// </summary>
    public int cartcontrolltype;
    /// <summary>
    /// A value of 1 turns the music or the sound effects on in GlobalInf; any other value turns
    /// them off.
    /// </summary>
    public int musicstate, sfxstate;
    /// <summary>
    /// 1 while the timed car sale runs. It drops to 0, and is written to the "isshowsale" pref,
    /// when the timer runs out or the sale car is bought.
    /// </summary>
    public int isshowsale;
    /// <summary>
    /// DateTime.Now.Ticks, stored as text, at which the sale began. ReadData stamps it the first
    /// time it finds it empty.
    /// </summary>
    public string salestarttime;
    /// <summary>
    /// Seconds left until the next energy point. It is held at energyonetime while energy is full,
    /// so the first point after spending energy takes a whole interval.
    /// </summary>
    public int energyRecoverTime;

    public UILabel EnergyLabel;
    public UILabel MoneyLabel;
    public UILabel DiamondLabel;
    public UILabel ExprienceLabel;
    public UISprite ExprienceProgressbar;

    public UIEventListener BuyenergyBtn;
    public UIEventListener BuymoneyBtn;
    public UIEventListener BuydiamondBtn;
    public UIEventListener freebackchoiceBtn, daybackchoiceBtn, carbackchoiceBtn, achievementbackBtn;

   
    public GameObject[] Cars;
    public Material[] CarsMaterials;

    public UIEventListener[] somemodeBtn;
	public TweenPosition[] daytaskTween;

    public UIEventListener[] DayTask;
    public UIEventListener[] DelDayTask;
    public GameModeInf[] gamemodeinf;
    /// <summary>
    /// For each completed slot, the value taskdaojishiNUM had when the slot completed; 0 for the
    /// other slots. TaskSort orders the refresh queue by this number.
    /// </summary>
    public int[] taskTime;
    /// <summary>
    /// Counter that grows by one each time a slot is completed or deleted, so later completions
    /// sort behind earlier ones.
    /// </summary>
    public int taskdaojishiNUM;
    /// <summary>
    /// Slot finished during the last game that still has to be marked complete; -1 means none.
    /// ReadTime consumes it and resets it to -1.
    /// </summary>
    public int finishtasknum;

    public UISprite[] touxiangflag;
    public UILabel[] DayTasklabel;
    public UISprite[] energyflag;
    public UILabel[] DayTaskenergylabel;
    public UISprite[] clickflag;
    public UISprite[] closeflag;
    /// <summary>
    /// Diamond price to unlock each slot, shown on the row and charged by unlocktaskfun.
    /// </summary>
    public int[] unlockspend;

    public UIEventListener classicmodeBtn;
    public UIEventListener dailytaskBtn;
    public UIEventListener GaregeBtn;
    public UIEventListener MoregameBtn;
    public UIEventListener AchievementBtn;
    public UISprite AchiTanhanFlag;

    public UILabel mainsalelabel;
    public UISprite miansalesprite;
    public UILabel saleuilabel;
    public UIEventListener mainSaleBtn;
    public UIEventListener onsalearea;
    /// <summary>
    /// Seconds left in the sale. The initial 172800 is 48 hours. ReadData recomputes it from
    /// salestarttime, and SaleTimeController decrements it once per second.
    /// </summary>
    [HideInInspector]
    int allsaletime = 172800;
    /// <summary>
    /// Index of the car offered in the timed sale. CarinfoChange and buycarfun treat this car
    /// specially while isshowsale is 1.
    /// </summary>
    [HideInInspector]
    int OnSaleCarNum = 3;
    public UIEventListener salecloseBtn;
    public Transform OnSaleUI;
    public Animation saleanima;

    public Transform ExitUI;
    public UIEventListener exityesbtn, exitmoregamebtn, exitnobtn;
    public TweenPosition exitupline, exitdownline;

    public UIEventListener topspeedUpBtn, accUpBtn, steerUpBtn;
    public UISprite ui_speed_btn, ui_acc_btn, ui_steer_btn;

    public UIEventListener ColorBtn;
    public UIEventListener SaleBuyBtn;
    public UILabel garagesalelabel;
    public UIEventListener MoneyBuyBtn, DiamondBuyBtn;
    public UIEventListener ContinueBtn, LastBtn, NextBtn;
    public UISprite uimaxspeed, uiacc, uisteer;
    public UISprite uimaxspeedlimit, uiacclimit, uisteerlimit;
    public UILabel uimoneyprice, uidiamondprice;
    public GameObject uilockflag;
    public UILabel uilocklabel;
    public Transform[] circles;
    public Transform circleselect;

    public UIEventListener CarClickArea;
    public TweenPosition uplinetween, downlinetween, attributetween;
    public TweenAlpha carareatween;
    public GameObject showcarui;
    public UIEventListener allscreenback;

    public TweenPosition colordownline, colorban;
    public TweenAlpha colormidarea;
    public UIEventListener allscreenbackcolor;
    public UIEventListener colorclickarea;
    public GameObject colorshowcarUI;


    public Transform up_speedwin, up_accwin, up_steerwin;
    public UIEventListener close_speedbtn, close_accbtn, close_steerbtn;
    public UILabel content_speed, content_acc, content_steer;
    public UISprite fore_speed, fore_acc, fore_steer;
    public UISprite limit_speed, limit_acc, limit_steer;
    public UIEventListener buy_speedbtn, buy_accbtn, buy_steerbtn;
    public UISprite buyflag_speed, buyflag_acc, buyflag_steer;
    public UILabel buynum_speed, buynum_acc, buynum_steer;
    public Animation speedminiwin, accminiwin, steerminiwin;

    public UIEventListener ColorBackBtn;
    public Transform colorUI;
    public UIEventListener[] colorsBtn;
    public UISprite[] colorSprite;
    public UISprite[] duihaoFlag;
    public UISprite[] priceFlag;
    public UILabel[] priceLabel;
    public Transform colorSelectObj;
    public UIEventListener ColorNextBtn;

    public TweenAlpha BlackScreen;
	public Transform mainUI;
	public Transform freeUI;
	public Transform taskUI;
	public Transform carUI;
	public Transform updownUI;
    public Transform achievementUI;
    public Transform popupUI;


    public GameObject ShowCarObj = null;
    public CarAttribute[] carinfo;
    public ColorAttribute[] colorinfo;

    /// <summary>
    /// LevelExp[i] is the experience needed to move from level i+1 to level i+2. GetLevelExp reads
    /// the first 24 entries, which makes 25 the top level.
    /// </summary>
    public int[] LevelExp;//每级所需经验
    /// <summary>
    /// taskindexnum[slot] is the row rank (0 = top) that the slot last received in TaskSort.
    /// TaskSort walks the ranks in this order, so open tasks keep their relative order between
    /// sorts.
    /// </summary>
    int[] taskindexnum = new int[8] { 0, 1, 2, 3, 4, 5, 6, 7 };

    /// <summary>
    /// Seconds until the head of daojishiList gets a new task. 0 means no countdown is running.
    /// </summary>
    public int taskstarttime = 0;
    /// <summary>
    /// Environment.TickCount, in milliseconds and stored as text, at which the current refresh
    /// countdown began. ReadTime turns it into elapsed time after a restart or a resume.
    /// </summary>
    public string StartCompleteTime;
    /// <summary>
    /// Seconds between two queued task refreshes.
    /// </summary>
    int taskrefreshtime = 300;

    public bool isUpgrade = false;//是否在升级属性

    /// <summary>
    /// Update handles 1 (confirmed) and 2 (cancelled). Cancel only clears uistate, while each
    /// confirm handler clears both uistate and this flag.
    /// </summary>
    [HideInInspector]
    public int isclickbuy = 0;//避免多次点击购买按钮

    /// <summary>
    /// appearUI and disappearUI are read by blackappear half a second after the caller sets them,
    /// so whichever screen change ran last decides which screens swap.
    /// </summary>
    Transform appearUI;
    Transform disappearUI;
    /// <summary>
    /// Visible screens sit at appearPos. Hidden screens are moved to disappearPos, (2000, 2000),
    /// and also deactivated.
    /// </summary>
    Vector3 appearPos = new Vector3(0, 0, 0);
    Vector3 disappearPos = new Vector3(2000, 2000, 0);

    public CarAttributeData[] cardata;
    /// <summary>
    /// Swatch index (0 to 5) last clicked in selectColor. buycolorfun reads it after the popup is
    /// confirmed.
    /// </summary>
    [HideInInspector]
    int currentcolor = 0;
    public ColorsofCar[] carcolorsdata;
    public CarPrice[] carprice;
    GameObject playerShowCar;

    bool isMoneyCur = true;//结算方式，金钱还是钻石
    bool isShowNext = false;//是否显示下一步按钮

    int SelectCarId;//选择的车索引值
    /// <summary>
    /// Slot index that the open unlock, delete or refresh popup refers to. It is set before the
    /// popup opens and read by unlocktaskfun, deltaskfun and buytaskfun.
    /// </summary>
    int refreshTask = 0;//重刷新的任务索引值
    int tempprice;//临时价格

    int buycolortype = 0;//购买颜色类型
    int buycolornum = 0;//购买颜色花费

    /// <summary>
    /// Lowest-index locked slot, chosen by ShowDailyTask. Onclickdaytask offers an unlock only for
    /// this slot, so slots unlock one at a time.
    /// </summary>
    int curUnlockIndex=0;//当前已解锁等级的任务索引值(界面)
    

    /// <summary>
    /// ShowDailyTask also prints each entry as the level hint on a locked row.
    /// </summary>
    int[] locklevel = { 1, 2, 4, 6, 8, 10, 13, 16 };//任务解锁等级
    /// <summary>
    /// Energy deducted when the next game actually starts in OnClickContinueBtn, not when the task
    /// is chosen.
    /// </summary>
    int currentneedenergy;
    

    /// <summary>
    /// carchoicetime spaces car switches at least 0.5 seconds apart. backtime spaces handled Escape
    /// presses the same way.
    /// </summary>
    float carchoicetime=0, backtime=0;
    /// <summary>
    /// Local positions of the music and sound toggle knobs: on is left, off is right.
    /// </summary>
    Vector3 leftpos = new Vector3(-25, 0, 0);
    Vector3 rightpos = new Vector3(25, 0, 0);

    /// <summary>
    /// Working copies of the persisted totals. SaveData writes them back, and ShowData displays
    /// them.
    /// </summary>
    int Money = 0, Diamond = 0, Exprience = 0;
    bool ischangecar = false;

    public static int showUI;
    /// <summary>
    /// Screen that opened the garage. The value 2 (main screen or sale) makes CarsceneDis also hide
    /// the top and bottom bar.
    /// </summary>
    int preUI;
    /// <summary>
    /// Set by firstshowUI. Update handles the Escape key only after that.
    /// </summary>
    bool isalreadyEnterGame = false;
    int isfirstclick_moregame = 0;
    /// <summary>
    /// Starts true and becomes false when the app loses focus. It decides whether regaining focus
    /// reloads data and whether ReadData overwrites currentCar.
    /// </summary>
    bool isfocusResume = true;

    [HideInInspector]
    int seconds;
    [HideInInspector]
    int minutes;
    [HideInInspector]
    int hours;
    [HideInInspector]
    string showtimelayout;
    /// <summary>
    /// Accumulates frame time for the one-second tick in Update.
    /// </summary>
    [HideInInspector]
    float flagTime = 0;
    /// <summary>
    /// energy_max is the energy cap, 20 points.
    /// </summary>
    int energy_max = 20;
    int energyonetime = 300;//恢复一个体力所需时间（秒）
    /// <summary>
    /// Length of the sale, in seconds (48 hours).
    /// </summary>
    int SetSaleTime = 172800;

    /// <summary>
    /// Diamonds charged to refresh the head of the queue early.
    /// </summary>
    int refreshspend = 2;
    /// <summary>
    /// Diamond price of the sale car while the sale runs.
    /// </summary>
    [HideInInspector]
    int saleprice = 50;

    /// <summary>
    /// Singleton handle. Only the first instance claims it, and OnDestroy clears it when that
    /// instance goes away.
    /// </summary>
    public static ModeUIcontroller instance = null;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        // Turns the loading overlay on while data is read. Other code must hide it again.
        loadingUI.SetActiveRecursively(true);
        // Every task array has exactly 8 slots, one per daily-task row. The loops elsewhere assume
        // this fixed count.
        gamemodeinf = new GameModeInf[8];
        taskTime = new int[8];
        carinfo = new CarAttribute[8];
        colorinfo = new ColorAttribute[8];
        // Gives each of the 8 cars six colour-lock slots, one per swatch. readcolorinfo later
        // replaces these elements with the saved ones.
        for (int i = 0; i < 8; i++)
        {
            colorinfo[i].colorLock = new int[6];
        }
        
        // Car remembered from the last game start. ReadData overwrites it from
        // PlayerPrefsController.CurrentCar on the first load.
        currentCar = PlayerPrefs.GetInt("SelectCar", 0);
        
    }


    void Start()
    {
        // The order matters. ReadData loads the experience that UnlockTask needs inside
        // ReadDayTask. ReadTime needs the loaded slots to compute missed refreshes. The sort with
        // animation then places the rows before ShowDailyTask labels them.
        ReadData();
        ReadDayTask();
        ReadTime();
        readCarinfo();
        readcolorinfo();
        TaskSort(true,true);//第二个参数看参数意思
        ShowDailyTask();
        showachievementinfo();

        UIinitController.instance.StartInitBtn();
        

    }

    /// <summary>
    /// Wires every menu button. Most handlers are added with +=, so a second call would run them
    /// twice. The handlers assigned with = replace any existing handler.
    /// </summary>
    public void InitBtn()
    {
        BuyenergyBtn.onClick += OnClickBuyEnergyBtn;
        BuymoneyBtn.onClick += OnClickBuyMoneyBtn;
        BuydiamondBtn.onClick += OnClickBuyDiamondBtn;
        for (int i = 0; i < 8; i++)
        {
            // Assumes DayTask and DelDayTask each hold eight listeners. The handlers tell slots
            // apart by button name, not by array position.
            DayTask[i].onClick += daytaskonclick;
            DelDayTask[i].onClick += OnClickDelDayTask;
        }
        for (int i = 0; i < somemodeBtn.Length; i++)
        {
            somemodeBtn[i].onClick += somemodeBtnOnClick;
        }
        classicmodeBtn.onClick += HelpStartGame;
        dailytaskBtn.onClick += OnClickdaytaskBtn;
        GaregeBtn.onClick += OnClickGaregeBtn;
        MoregameBtn.onClick += OnClickmoregame;
        exityesbtn.onClick += OnClickexityesBtn;
        exitmoregamebtn.onClick += OnClickexitmoreBtn;
        exitnobtn.onClick += OnClickexitnoBtn;
        AchievementBtn.onClick += OnClickachievementBtn;
        mainSaleBtn.onClick = mainSaleBtnFun;
        onsalearea.onClick = ClickOnSaleArea;
        salecloseBtn.onClick = CloseOnSale;
        topspeedUpBtn.onClick += speedwinBtn;
        accUpBtn.onClick += accwinBtn;
        steerUpBtn.onClick += steerwinBtn;
        ColorBtn.onClick += OnClickColorBtn;
        MoneyBuyBtn.onClick += OnClickMoneyBuyBtn;
        SaleBuyBtn.onClick = OnClickSaleBuyBtn;
        DiamondBuyBtn.onClick += OnClickDiamondBuyBtn;
        ContinueBtn.onClick += OnClickFreeBtn;
        CarClickArea.onDrag = OnDragclickarea;
        LastBtn.onClick += OnClickLastBtn;
        NextBtn.onClick += OnClickNextBtn;
        close_speedbtn.onClick += closespeedwin;
        close_accbtn.onClick += closeaccwin;
        close_steerbtn.onClick += closesteerwin;
        buy_speedbtn.onClick += OnClickupspeedBtn;
        buy_accbtn.onClick += OnClickupaccBtn;
        buy_steerbtn.onClick += OnClickupsteerangelBtn;
        ColorBackBtn.onClick += OnClickColorBackBtn;
        for (int i = 0; i < colorsBtn.Length; i++)
        {
            colorsBtn[i].onClick += OnClickcolorsBtn;
        }
        ColorNextBtn.onClick += OnClickContinueBtn;
        freebackchoiceBtn.onClick += OnclickfreebackBtn;
        daybackchoiceBtn.onClick += OnclickdaybackBtn;
        carbackchoiceBtn.onClick += OnclickcarbackBtn;
        achievementbackBtn.onClick += OnClickachievementbackBtn;
        allscreenback.onClick += OnClickallscreenback;
        allscreenbackcolor.onClick += OnClickcolorallback;
        colorclickarea.onDrag += OnClickShowCarareacolor;
    }

    void Update()
    {
        // Frame time adds up, and once a second has passed the tick runs and the counter restarts
        // at 0. The leftover fraction is dropped, so the tick can run slightly slower than real
        // time.
        flagTime += Time.deltaTime;
        if (flagTime >= 1)
        {
            TaskController();
            SaleTimeController();
            // Energy recovers only below the cap. At the cap the timer is pinned to a full
            // interval, so spending energy starts a fresh 300-second wait.
            if (AllEnergy < energy_max)
            {
                AutoRecoverEnergy();
            }
            else
            {
                energyRecoverTime = energyonetime;
            }
            flagTime = 0;
        }

        // ischangecar becomes true once 0.5 seconds have passed since the last switch.
        // OnClickLastBtn and OnClickNextBtn check it and reset carchoicetime.
        if (carchoicetime < 0.5f)
        {
            carchoicetime += Time.deltaTime;
            ischangecar = false;
        }
        else
        {
            ischangecar = true;
        }
        // Runs every frame so the garage attribute bars keep easing toward the current car's
        // values.
        showCarinfo();
        // isUpgrade is true only while one of the three upgrade windows is open.
        if (isUpgrade == true)
        {
            upGradeShow();
        }

        // Escape handling starts only after firstshowUI has placed the first screen.
        if (isalreadyEnterGame)
        {
            BackFuns();
        }

        //isclickbuy = 0表示没有点击，1表示点击了确定，2表示点击了取消
        if (isclickbuy != 0)
        {
            if (isclickbuy == 2)
            {
                uistate = UISTATE.NONE;
                isclickbuy = 0;
            }
            else if (isclickbuy == 1)
            {
                // Each confirm handler resets uistate and isclickbuy itself. A state missing from
                // this switch leaves isclickbuy at 1.
                switch (uistate)
                {
                    case UISTATE.BUYCAR:
                        buycarfun();
                        break;
                    case UISTATE.DELTASK:
                        deltaskfun();
                        break;
                    case UISTATE.BUYTASK:
                        buytaskfun();
                        break;
                    case UISTATE.BUYCOLOR:
                        buycolorfun();
                        break;
                    case UISTATE.UNLOCKTASK:
                        unlocktaskfun();
                        break;
                }
            }
        }

    }
    void OnApplicationFocus(bool isfocus)
    {
        // Losing focus schedules three local notifications, one each for energy, daily reward and
        // login hint. The energy one is delayed by GlobalInf.GetEnergyFilltime().
        if (!isfocus)
        {
            isfocusResume = false;
            Platform.setNotification(0, 1, GlobalInf.GetEnergyFilltime(), Notification.Energy + "", Platform.notification[0]);
            Platform.setNotification(1, 1, 0, Notification.DailyReward + "", Platform.notification[1]);
            Platform.setNotification(2, 1, 0, Notification.HintLogin + "", Platform.notification[2]);
        }
        else
        {
            // Regaining focus cancels them all. Only after a real loss of focus does it reload the
            // saved data and replay the time spent away on the task timers.
            Platform.cancleAllNotification();
            if (!isfocusResume)
            {
                ReadData();
                ReadDayTask();
                ReadTime();
                // TaskSort with isfast moves taskUI off screen, so the next step puts it back when
                // the task screen, or a popup over it, is current.
                TaskSort(true,true);//第二个参数看参数意思
                ShowDailyTask();
                if (UIisTask())
                {
                    taskUI.localPosition = appearPos;
                }
            }
        }
    }


    void OnDestroy()
    {
        if (instance == this)
        {
            instance = null;
        }
    }

    /// <summary>
    /// True when the task screen is visible, either as the current screen or under a money,
    /// diamond, energy or choice popup that was opened from it.
    /// </summary>
    public bool UIisTask()
    {
        if (curmainuistate == MAINUISTATE.TASKUI)
        {
            return true;
        }
        if (premainuistate == MAINUISTATE.TASKUI)
        {
            if (curmainuistate == MAINUISTATE.MONEYUI || curmainuistate == MAINUISTATE.DIAMONDUI
                || curmainuistate == MAINUISTATE.ENERGYUI || curmainuistate == MAINUISTATE.POPCHOICE)
            {
                return true;
            }
        }
        return false;
    }

    #region 显示UI & 返回键功能
    /// <summary>
    /// Reuses the garage set if it exists and re-enables it if it was hidden; otherwise it loads
    /// the garage/Garage prefab from Resources.
    /// </summary>
    public void Beginshow()//点击特定一辆车进入特定车的展示
    {
        if (ShowCarObj != null)
        {
            if (!ShowCarObj.active)
            {
                ShowCarObj.SetActiveRecursively(true);
            }
        }
        else
        {
            ShowCarObj = Instantiate(Resources.Load("garage/Garage"))as GameObject;
        }
        // Spawns the showcase car before CarinfoChange sets the buttons for it.
        playerCarInit(true);

        CarinfoChange();
        //初始化车道吧属性为0
        uimaxspeed.fillAmount = 0;
        uiacc.fillAmount = 0;
        uisteer.fillAmount = 0;
        uimaxspeedlimit.fillAmount = 0;
        uiacclimit.fillAmount = 0;
        uisteerlimit.fillAmount = 0;
    }

    public void BackFuns()//按键返回功能
    {
        // backtime counts up past 0.5 seconds and is reset after a handled press, so Escape
        // presses less than half a second apart are ignored.
        if (backtime <= 0.5f)
        {
            backtime += Time.deltaTime;
        }
        if (Input.GetKeyDown(KeyCode.Escape) && backtime >= 0.5f)
        {
            // While a full-screen ad is showing, Escape only closes the ad.
            if (Platform.isFullScreenSmallShowing())
            {
                Platform.hideFullScreenSmall();
            }
            else
            {
                if (firsttime == 0)
                {
                    // the ad screen is gone and could check
                    // switch current main ui
                    switch (curmainuistate)
                    {
                        case MAINUISTATE.UIEXIT:
                            OnClickexitnoBtn(null);
                            break;
                        case MAINUISTATE.MAINUI:
                            exitappear();
                            break;
                        case MAINUISTATE.FREEUI:
                            OnclickfreebackBtn(null);
                            break;
                        case MAINUISTATE.TASKUI:
                            OnclickdaybackBtn(null);
                            break;

                        case MAINUISTATE.GAREGEUI:
                            OnclickcarbackBtn(null);
                            break;

                        case MAINUISTATE.ACHIEVEMENTUI:
                            OnClickachievementbackBtn(null);
                            break;
                        case MAINUISTATE.ONSALE:
                            CloseOnSale(null);
                            break;
                        case MAINUISTATE.PAINTUI:
                            OnClickColorBackBtn(null);
                            break;
                        case MAINUISTATE.UPGRADEUI_speed:
                            closespeedwin(null);
                            break;
                        case MAINUISTATE.UPGRADEUI_acc:
                            closeaccwin(null);
                            break;
                        case MAINUISTATE.UPGRADEUI_steer:
                            closesteerwin(null);
                            break;
                        case MAINUISTATE.DAILYBONUS:
                            popupUIController.instance.closedayBtn(null);
                            break;
                        case MAINUISTATE.OPTIONSUI:
                            popupUIController.instance.settingClose(null);
                            break;
                        case MAINUISTATE.SHOWCARUI:
                            OnClickallscreenback(null);
                            break;
                        case MAINUISTATE.SHOWCARUI_COLOR:
                            OnClickcolorallback(null);
                            break;
                        case MAINUISTATE.POPCHOICE:
                            popupUIController.instance.OnClickcancelBtn(null);
                            break;
                        case MAINUISTATE.POPPOINT:
                            popupUIController.instance.OnClickpointoutcancelBtn(null);
                            break;
                        case MAINUISTATE.MONEYUI:
                            popupUIController.instance.OnClickbuymoneybackBtn(null);
                            break;
                        case MAINUISTATE.DIAMONDUI:
                            popupUIController.instance.OnClickbuydiamondbackBtn(null);
                            break;
                        case MAINUISTATE.ENERGYUI:
                            popupUIController.instance.OnClickenergycancelBtn(null);
                            break;
                        case MAINUISTATE.CREDITS:
                            popupUIController.instance.closeCreditsBtn(null);
                            break;
                    }
                    // The cooldown restarts only when a screen handler ran, not when Escape closed
                    // an ad.
                    backtime = 0;
                }
            }
        }
    }
    #endregion

    #region 各种UI消失出现推出动效
    /// <summary>
    /// updownUI is the top and bottom bar shown on the free, task, garage and achievement screens.
    /// </summary>
    public void updownuiappear()
    {
        updownUI.localPosition = appearPos;
        NGUITools.SetActive(updownUI.gameObject, true);
    }

    public void updownuidisappear()
    {
        updownUI.localPosition = disappearPos;
        NGUITools.SetActive(updownUI.gameObject, false);
    }
    /// <summary>
    /// Called through Invoke 0.5 seconds after BlackScreen.PlayForward. It swaps the screens while
    /// the fade covers them, then plays the fade in reverse to reveal the new screen.
    /// </summary>
    public void blackappear()
    {
        appearUI.localPosition = appearPos;
        disappearUI.localPosition = disappearPos;
        NGUITools.SetActive(appearUI.gameObject, true);
        NGUITools.SetActive(disappearUI.gameObject, false);
        BlackScreen.PlayReverse();
    }

    /// <summary>
    /// Called when the garage is left. It removes the showcase car and hides the garage set rather
    /// than destroying it, so Beginshow can reuse it.
    /// </summary>
    public void CarsceneDis()
    {
        if (preUI == 2)
        {
            updownuidisappear();
        }
        playerCarInit(false);
        if (ShowCarObj != null)
        {
            ShowCarObj.SetActiveRecursively(false);
        }
    }

    /// <summary>
    /// Shows the sale badge on the main screen. ReadData and SaleTimeController hide it through
    /// saledisappear when the sale ends.
    /// </summary>
    public void saleappear()
    {
        if (miansalesprite.enabled == false)
        {
            miansalesprite.enabled = true;
        }
        if (mainsalelabel.enabled == false)
        {
            mainsalelabel.enabled = true;
        }
    }
    public void saledisappear()
    {
        if (miansalesprite.enabled == true)
        {
            miansalesprite.enabled = false;
        }
        if (mainsalelabel.enabled == true)
        {
            mainsalelabel.enabled = false;
        }
    }
    /// <summary>
    /// Opens the exit dialog above the main screen and sets the states so that Escape (UIEXIT)
    /// closes it again.
    /// </summary>
    public void exitappear()
    {
        curmainuistate = MAINUISTATE.UIEXIT;
        premainuistate = MAINUISTATE.MAINUI;
        ExitUI.localPosition = appearPos;
        NGUITools.SetActive(ExitUI.gameObject, true);
        // When an exit ad is ready and the player is not ad-free, the ad is shown and the two line
        // tweens move to wider positions (167 and -182); otherwise they use 60 and -20.
        if (Platform.isFullScreenSmallReady() && !Platform.getAdFree())
        {
            Platform.showFullScreenSmallExit();
            exitupline.transform.localPosition = new Vector3(0, 167, 0);
            exitdownline.transform.localPosition = new Vector3(0, -182, 0);
        }
        else
        {
            exitupline.transform.localPosition = new Vector3(0, 60, 0);
            exitdownline.transform.localPosition = new Vector3(0, -20, 0);
        }
		RiseSdk.Instance.OnExit();	
    }

    /// <summary>
    /// Plays the exit-dialog line tweens backwards.
    /// </summary>
    public void onFullScreenSmallClosed()
    {
        exitupline.PlayReverse();
        exitdownline.PlayReverse();
    }

    /// <summary>
    /// Opens the sale popup over the main screen.
    /// </summary>
    public void mainSaleBtnFun(GameObject btn)
    {
        MonoInstance<AudioController>.instance.play(AudioType.UI_BTN);
        curmainuistate = MAINUISTATE.ONSALE;
        premainuistate = MAINUISTATE.MAINUI;
        NGUITools.SetActive(OnSaleUI.gameObject, true);
        OnSaleUI.localPosition = appearPos;
        saleanima.Play("PopWinAnimation");

    }

    /// <summary>
    /// Closes the sale popup through its close button or Escape and returns to the main screen
    /// state. onsaleuidisappear below only hides the popup and leaves the states alone.
    /// </summary>
    public void CloseOnSale(GameObject btn)
    {
        curmainuistate = MAINUISTATE.MAINUI;
        premainuistate = MAINUISTATE.ONSALE;
        OnSaleUI.localPosition = disappearPos;
        NGUITools.SetActive(OnSaleUI.gameObject, false);

    }
    public void onsaleuidisappear()
    {
        OnSaleUI.localPosition = disappearPos;
        NGUITools.SetActive(OnSaleUI.gameObject, false);
    }

    /// <summary>
    /// Jumps from the sale popup straight to the garage with the sale car selected. All four
    /// Invokes fire together after the 0.5-second fade.
    /// </summary>
    public void ClickOnSaleArea(GameObject btn)
    {
        MonoInstance<AudioController>.instance.play(AudioType.UI_BTN);
        curmainuistate = MAINUISTATE.GAREGEUI;
        premainuistate = MAINUISTATE.MAINUI;
        isShowNext = false;
        preUI = 2;
        currentCar = OnSaleCarNum;
        
		appearUI = carUI;
		disappearUI = mainUI;
        BlackScreen.PlayForward();
        Invoke("blackappear", 0.5f);
        Invoke("onsaleuidisappear", 0.5f);
        Invoke("Beginshow", 0.5f);
        Invoke("updownuiappear", 0.5f);
    }

    public void colorbegin()
    {
        // The Next button exists only when the garage was entered to start a daily task
        // (isShowNext). It starts the game through OnClickContinueBtn.
        if (isShowNext == true)
        {
            NGUITools.SetActive(ColorNextBtn.gameObject, true);
        }
        else
        {
            NGUITools.SetActive(ColorNextBtn.gameObject, false);
        }
        // Fills the six swatches of the current car. A locked colour shows its price; buytype 1
        // uses the coin price and icon, and 2 uses the gem price and icon. An owned colour shows
        // the tick instead.
        for (int i = 0; i < 6; i++)
        {
            colorSprite[i].color = carcolorsdata[currentCar].carcolors[i];
            if (colorinfo[currentCar].colorLock[i] == 1)
            {
                if (carcolorsdata[currentCar].colorprice[i].buytype == 1)
                {
                    priceFlag[i].spriteName = "20024";
                    priceLabel[i].text = "" + carcolorsdata[currentCar].colorprice[i].coin;
                }
                else if (carcolorsdata[currentCar].colorprice[i].buytype == 2)
                {
                    priceFlag[i].spriteName = "20028";
                    priceLabel[i].text = "" + carcolorsdata[currentCar].colorprice[i].gem;
                }
                duihaoFlag[i].enabled = false;
                priceFlag[i].gameObject.SetActive(true);
            }
            else
            {
                duihaoFlag[i].enabled = true;
                priceFlag[i].gameObject.SetActive(false);
            }
        }
        // The selection marker is reparented under the chosen swatch with a zero position and unit
        // scale, so it sits exactly on that button.
        colorSelectObj.parent = colorsBtn[colorinfo[currentCar].currentColor].transform;
        colorSelectObj.localPosition = new Vector3(0, 0, 0);
        colorSelectObj.localScale = new Vector3(1, 1, 1);

    }
    #endregion
    #region 汽车升级方法
    /// <summary>
    /// Opens the speed upgrade window. Setting isUpgrade lets Update run upGradeShow, and the
    /// zeroed bars then grow to the car's current and maximum speed.
    /// </summary>
    public void speedwinBtn(GameObject btn)
    {
        curmainuistate = MAINUISTATE.UPGRADEUI_speed;
        premainuistate = MAINUISTATE.GAREGEUI;
        isUpgrade = true;
        fore_speed.fillAmount = 0;
        limit_speed.fillAmount = 0;
        up_speedwin.localPosition = appearPos;
        NGUITools.SetActive(up_speedwin.gameObject, true);
        speedminiwin.Play("PopWinAnimation");
        Upgrade_Info_update(0);
        MonoInstance<AudioController>.instance.play(AudioType.UI_BTN);
    }
    /// <summary>
    /// Hides the speed window and stops upGradeShow. The state returns to the garage so Escape acts
    /// there again.
    /// </summary>
    public void closespeedwin(GameObject btn)
    {
        isUpgrade = false;
        curmainuistate = MAINUISTATE.GAREGEUI;
        premainuistate = MAINUISTATE.UPGRADEUI_speed;
        up_speedwin.localPosition = disappearPos;
        NGUITools.SetActive(up_speedwin.gameObject, false);

    }

    /// <summary>
    /// Levels 0 to 3 each have a price. At speedlv 2, for example, it reads buytype[2], and the
    /// value 1 shows coin[2] with the coin icon, any other value gem[2]. At level 4 the buy button
    /// is hidden and the text shows the maximum.
    /// </summary>
    public void speed_info_change()
    {
        if (carinfo[currentCar].speedlv < 4)
        {
            content_speed.text = carinfo[currentCar].maxspeed + " + " + cardata[currentCar].attaingeldata[0].addnum + "km/h.";

            if (cardata[currentCar].uppricedata[0].buytype[carinfo[currentCar].speedlv] == 1)
            {
                buyflag_speed.spriteName = "20024";
                buynum_speed.text = "" + cardata[currentCar].uppricedata[0].coin[carinfo[currentCar].speedlv];
            }
            else
            {
                buyflag_speed.spriteName = "20028";
                buynum_speed.text = "" + cardata[currentCar].uppricedata[0].gem[carinfo[currentCar].speedlv];
            }
        }
        else
        {
            NGUITools.SetActive(buy_speedbtn.gameObject, false);
            content_speed.text = "The MAX";
        }
    }


    /// <summary>
    /// Buys one speed step. The guard compares maxspeed with the car's selfmax rather than checking
    /// the level.
    /// </summary>
    public void OnClickupspeedBtn(GameObject btn)
    {

        if (carinfo[currentCar].maxspeed < cardata[currentCar].attaingeldata[0].selfmax)
        {
            // The currency is chosen per level: buytype 1 costs coins, anything else costs gems.
            if (cardata[currentCar].uppricedata[0].buytype[carinfo[currentCar].speedlv] == 1)
            {
                tempprice = cardata[currentCar].uppricedata[0].coin[carinfo[currentCar].speedlv];
                if (Money >= tempprice)
                {
                    MonoInstance<AudioController>.instance.play(AudioType.UI_BUY);
                    // On success, one addnum step is added, the price deducted and the level
                    // raised. speed_info_change then shows the next level's price, or the maximum
                    // at level 4. Player data and car data are saved, and an analytics event is
                    // sent with the 1-based car number, attribute 0 and the new level.
                    carinfo[currentCar].maxspeed += cardata[currentCar].attaingeldata[0].addnum;
                    Money -= tempprice;
                    carinfo[currentCar].speedlv += 1;
                    speed_info_change();
                    SaveData();
                    saveCarinfo();
                    Platform.flurryEvent_pay_car_att(currentCar+1,0,carinfo[currentCar].speedlv);
                }
                else
                {

                    // When the player cannot afford it, the not-enough popup opens (true for
                    // coins, false for gems). premainuistate points back to the speed window so
                    // closing the popup returns there.
                    curmainuistate = MAINUISTATE.POPPOINT;
                    premainuistate = MAINUISTATE.UPGRADEUI_speed;
                    popupUIController.instance.poppointoutwinAppear(true);
                }
            }
            else
            {
                tempprice = cardata[currentCar].uppricedata[0].gem[carinfo[currentCar].speedlv];
                if (Diamond >= tempprice)
                {
                    MonoInstance<AudioController>.instance.play(AudioType.UI_BUY);
                    carinfo[currentCar].maxspeed += cardata[currentCar].attaingeldata[0].addnum;
                    Diamond -= tempprice;
                    carinfo[currentCar].speedlv += 1;
                    speed_info_change();
                    SaveData();
                    saveCarinfo();
                    Platform.flurryEvent_pay_car_att(currentCar+1,0,carinfo[currentCar].speedlv);
                }
                else
                {

                    curmainuistate = MAINUISTATE.POPPOINT;
                    premainuistate = MAINUISTATE.UPGRADEUI_speed;
                    popupUIController.instance.poppointoutwinAppear(false);
                }
            }
        }

    }
    /// <summary>
    /// Same flow as speedwinBtn, for acceleration (attribute index 1).
    /// </summary>
    public void accwinBtn(GameObject btn)
    {
        curmainuistate = MAINUISTATE.UPGRADEUI_acc;
        premainuistate = MAINUISTATE.GAREGEUI;
        isUpgrade = true;
        fore_acc.fillAmount = 0;
        limit_acc.fillAmount = 0;
        up_accwin.localPosition = appearPos;
        NGUITools.SetActive(up_accwin.gameObject, true);
        accminiwin.Play("PopWinAnimation");
        Upgrade_Info_update(1);
        MonoInstance<AudioController>.instance.play(AudioType.UI_BTN);
    }
    public void closeaccwin(GameObject btn)
    {
        isUpgrade = false;
        curmainuistate = MAINUISTATE.GAREGEUI;
        premainuistate = MAINUISTATE.UPGRADEUI_acc;
        up_accwin.localPosition = disappearPos;
        NGUITools.SetActive(up_accwin.gameObject, false);

    }
    /// <summary>
    /// Same as speed_info_change, but the text shows the current value and the value after one
    /// step, for example "200 to 225." if addnum were 25.
    /// </summary>
    public void acc_info_change()
    {
        if (carinfo[currentCar].acclv < 4)
        {
            content_acc.text = carinfo[currentCar].acc + " to " + (carinfo[currentCar].acc + cardata[currentCar].attaingeldata[1].addnum) + ".";

            if (cardata[currentCar].uppricedata[1].buytype[carinfo[currentCar].acclv] == 1)
            {
                buyflag_acc.spriteName = "20024";
                buynum_acc.text = "" + cardata[currentCar].uppricedata[1].coin[carinfo[currentCar].acclv];
            }
            else
            {
                buyflag_acc.spriteName = "20028";
                buynum_acc.text = "" + cardata[currentCar].uppricedata[1].gem[carinfo[currentCar].acclv];
            }
        }
        else
        {
            NGUITools.SetActive(buy_accbtn.gameObject, false);
            content_acc.text = "The MAX";
        }
    }

    /// <summary>
    /// Same purchase flow as OnClickupspeedBtn, using acc, acclv and data index 1. Analytics
    /// attribute 1.
    /// </summary>
    public void OnClickupaccBtn(GameObject btn)
    {

        if (carinfo[currentCar].acc < cardata[currentCar].attaingeldata[1].selfmax)
        {
            if (cardata[currentCar].uppricedata[1].buytype[carinfo[currentCar].acclv] == 1)
            {
                tempprice = cardata[currentCar].uppricedata[1].coin[carinfo[currentCar].acclv];
                if (Money >= tempprice)
                {
                    MonoInstance<AudioController>.instance.play(AudioType.UI_BUY);
                    carinfo[currentCar].acc += cardata[currentCar].attaingeldata[1].addnum;
                    Money -= tempprice;
                    carinfo[currentCar].acclv += 1;
                    acc_info_change();
                    SaveData();
                    saveCarinfo();
                    Platform.flurryEvent_pay_car_att(currentCar+1,1,carinfo[currentCar].acclv);
                }
                else
                {
                    curmainuistate = MAINUISTATE.POPPOINT;
                    premainuistate = MAINUISTATE.UPGRADEUI_acc;
                    popupUIController.instance.poppointoutwinAppear(true);
                }
            }
            else
            {
                tempprice = cardata[currentCar].uppricedata[1].gem[carinfo[currentCar].acclv];
                if (Diamond >= tempprice)
                {
                    MonoInstance<AudioController>.instance.play(AudioType.UI_BUY);
                    carinfo[currentCar].acc += cardata[currentCar].attaingeldata[1].addnum;
                    Diamond -= tempprice;
                    carinfo[currentCar].acclv += 1;
                    acc_info_change();
                    SaveData();
                    saveCarinfo();
                    Platform.flurryEvent_pay_car_att(currentCar+1,1,carinfo[currentCar].acclv);
                }
                else
                {

                    curmainuistate = MAINUISTATE.POPPOINT;
                    premainuistate = MAINUISTATE.UPGRADEUI_acc;
                    popupUIController.instance.poppointoutwinAppear(false);
                }
            }
        }

    }

    /// <summary>
    /// Same flow as speedwinBtn, for the steering angle (attribute index 2).
    /// </summary>
    public void steerwinBtn(GameObject btn)
    {
        curmainuistate = MAINUISTATE.UPGRADEUI_steer;
        premainuistate = MAINUISTATE.GAREGEUI;
        isUpgrade = true;
        fore_steer.fillAmount = 0;
        limit_steer.fillAmount = 0;
        up_steerwin.localPosition = appearPos;
        NGUITools.SetActive(up_steerwin.gameObject, true);
        steerminiwin.Play("PopWinAnimation");
        Upgrade_Info_update(2);
        MonoInstance<AudioController>.instance.play(AudioType.UI_BTN);
    }
    public void closesteerwin(GameObject btn)
    {
        isUpgrade = false;
        curmainuistate = MAINUISTATE.GAREGEUI;
        premainuistate = MAINUISTATE.UPGRADEUI_steer;
        up_steerwin.localPosition = disappearPos;
        NGUITools.SetActive(up_steerwin.gameObject, false);

    }

    /// <summary>
    /// Same as acc_info_change, for steerangle and steeranglelv.
    /// </summary>
    public void steer_info_change()
    {
        if (carinfo[currentCar].steeranglelv < 4)
        {
            content_steer.text = carinfo[currentCar].steerangle + " to " + (carinfo[currentCar].steerangle + cardata[currentCar].attaingeldata[2].addnum) + ".";

            if (cardata[currentCar].uppricedata[2].buytype[carinfo[currentCar].steeranglelv] == 1)
            {
                buyflag_steer.spriteName = "20024";
                buynum_steer.text = "" + cardata[currentCar].uppricedata[2].coin[carinfo[currentCar].steeranglelv];
            }
            else
            {
                buyflag_steer.spriteName = "20028";
                buynum_steer.text = "" + cardata[currentCar].uppricedata[2].gem[carinfo[currentCar].steeranglelv];
            }
        }
        else
        {
            NGUITools.SetActive(buy_steerbtn.gameObject, false);
            content_steer.text = "The MAX";
        }
    }
    /// <summary>
    /// Same purchase flow as OnClickupspeedBtn, using steerangle, steeranglelv and data index 2.
    /// Analytics attribute 2.
    /// </summary>
    public void OnClickupsteerangelBtn(GameObject btn)
    {

        if (carinfo[currentCar].steerangle < cardata[currentCar].attaingeldata[2].selfmax)
        {
            if (cardata[currentCar].uppricedata[2].buytype[carinfo[currentCar].steeranglelv] == 1)
            {
                tempprice = cardata[currentCar].uppricedata[2].coin[carinfo[currentCar].steeranglelv];
                if (Money >= tempprice)
                {
                    MonoInstance<AudioController>.instance.play(AudioType.UI_BUY);
                    carinfo[currentCar].steerangle += cardata[currentCar].attaingeldata[2].addnum;
                    Money -= tempprice;
                    carinfo[currentCar].steeranglelv += 1;
                    steer_info_change();
                    SaveData();
                    saveCarinfo();
                    Platform.flurryEvent_pay_car_att(currentCar + 1, 2, carinfo[currentCar].steeranglelv);
                }
                else
                {
                    curmainuistate = MAINUISTATE.POPPOINT;
                    premainuistate = MAINUISTATE.UPGRADEUI_steer;
                    popupUIController.instance.poppointoutwinAppear(true);
                }
            }
            else
            {
                tempprice = cardata[currentCar].uppricedata[2].gem[carinfo[currentCar].steeranglelv];
                if (Diamond >= tempprice)
                {
                    MonoInstance<AudioController>.instance.play(AudioType.UI_BUY);
                    carinfo[currentCar].steerangle += cardata[currentCar].attaingeldata[2].addnum;
                    Diamond -= tempprice;
                    carinfo[currentCar].steeranglelv += 1;
                    steer_info_change();
                    SaveData();
                    saveCarinfo();
                    Platform.flurryEvent_pay_car_att(currentCar + 1, 2, carinfo[currentCar].steeranglelv);
                }
                else
                {
                    curmainuistate = MAINUISTATE.POPPOINT;
                    premainuistate = MAINUISTATE.UPGRADEUI_steer;
                    popupUIController.instance.poppointoutwinAppear(false);
                }
            }
        }

    }
    #endregion
    #region 数据管理
    /// <summary>
    /// Refreshes the header labels. SaveData calls it, so every save also updates the display.
    /// </summary>
    public void ShowData()
    {
        if (AllEnergy < 0)
        {
            AllEnergy = 0;
        }
        EnergyLabel.text = AllEnergy + "/" + energy_max;
        // "N0" formats with group separators and no decimals, for example 12345 becomes "12,345"
        // under an English culture.
        MoneyLabel.text = System.String.Format("{0:N0}", Money);
        DiamondLabel.text = System.String.Format("{0:N0}", Diamond);
        // x is the 1-based level and y the experience already earned inside that level.
        Vector2 currentlevelexp = GetLevelExp(Exprience);
        ExprienceLabel.text = "Lv." + (int)currentlevelexp.x;
        if ((int)currentlevelexp.x < 25)
        {
            // Fraction of the current level completed: for example, at level 3 with 40 of
            // LevelExp[2] = 100, the bar is 0.4. Level 25 has no next threshold, so the bar is
            // shown full.
            ExprienceProgressbar.fillAmount = currentlevelexp.y / LevelExp[(int)currentlevelexp.x - 1];
        }
        else
        {
            ExprienceProgressbar.fillAmount = 1.0f;
        }
    }
    #region
    public void ReadData()
    {
        // Reloads everything from PlayerPrefsController into this class's fields. The sale and
        // energy catch-up below depend on these values.
        PlayerPrefsController.instance.Read();
        this.firsttime = PlayerPrefsController.instance.FirstTime;
        this.ModeFirsttime = PlayerPrefsController.instance.modefirsttime;
        this.AllEnergy = PlayerPrefsController.instance.energy;
        this.Money = PlayerPrefsController.instance.MoneyAmount;
        this.Diamond = PlayerPrefsController.instance.DiamondNum;
        this.Exprience = PlayerPrefsController.instance.experience;
        this.isfirstclick_moregame = PlayerPrefsController.instance.isfirstclickmoregame;
        this.cartcontrolltype = PlayerPrefsController.instance.CarControllerType;
        this.musicstate = PlayerPrefsController.instance.MusicState;
        this.sfxstate = PlayerPrefsController.instance.SfxState;
        this.isshowsale = PlayerPrefsController.instance.isshowsale;
        this.salestarttime = PlayerPrefsController.instance.salestarttime;
        // The car is taken from the saved data only on the first load. After a focus resume, the
        // car picked in the garage is kept.
        if (isfocusResume)
        {
            currentCar = PlayerPrefsController.instance.CurrentCar;
        }
        
        // Sale time is measured in DateTime ticks since salestarttime; a clock that moved
        // backwards counts as no time passed. With 10 hours passed, for example, passsecond is
        // 36000 and allsaletime becomes 172800 - 36000 = 136800.
        if (isshowsale == 1)
        {
            long nowticks = System.DateTime.Now.Ticks;
            if (salestarttime == "")
            {
                salestarttime = nowticks.ToString();
                PlayerPrefs.SetString("salestarttime", salestarttime);
            }
            long starttime = long.Parse(salestarttime);
            long deltaticks = nowticks - starttime;
            TimeSpan passtime;
            if (deltaticks >= 0)
            {
                passtime = new TimeSpan(deltaticks);
            }
            else
            {
                passtime = new TimeSpan(0);
            }
            int passsecond = (int)passtime.TotalSeconds;
            // When 48 hours have passed, the sale ends and the change is saved. If the sale car is
            // on screen in the garage, its buttons are refreshed.
            if (passsecond >= SetSaleTime)
            {
                this.isshowsale = 0;

                PlayerPrefs.SetInt("isshowsale", 0);
                if (currentCar == OnSaleCarNum && curmainuistate==MAINUISTATE.GAREGEUI)
                {
                    CarinfoChange();
                }
            }
            else
            {
                this.allsaletime = SetSaleTime - passsecond;
            }
        }
        if (isshowsale == 0)
        {
            saledisappear();
        }
        // energyDateTime holds the TickCount at which the current recovery interval began (see
        // SaveData), so deltatime is the time since that start.
        if (AllEnergy < energy_max)
        {
            if (PlayerPrefsController.instance.energyDateTime == "")
            {
                PlayerPrefsController.instance.energyDateTime = System.Environment.TickCount.ToString();
            }
            long nowtime = System.Environment.TickCount;
            long oldtime = long.Parse(PlayerPrefsController.instance.energyDateTime);
            long deltatime = nowtime - oldtime;
            // A zero or negative difference, as after the tick counter restarts, is treated as
            // exactly one full interval. That grants one point and leaves a full interval to wait.
            if (deltatime > 0)
            {
                energyRecoverTime = (int)deltatime / 1000;
            }
            else
            {
                energyRecoverTime = energyonetime;
            }

            // Each whole 300-second interval grants a point. With 700 seconds elapsed, for
            // example, energy goes up by 2 and 700 % 300 = 100, so 200 seconds remain. SaveData
            // then stores the new interval start.
            if (energyRecoverTime >= energyonetime)
            {
                this.AllEnergy += (energyRecoverTime / energyonetime);
                this.energyRecoverTime = energyonetime - (energyRecoverTime % energyonetime);
                if (AllEnergy > energy_max)
                {
                    AllEnergy = energy_max;
                }
                SaveData();
            }
            else
            {
                // Less than one interval has passed, so only the remaining time is set. After 120
                // seconds, for example, energyRecoverTime is 180.
                energyRecoverTime = energyonetime - energyRecoverTime;
            }
        }

        // Copies the control type into GlobalInf and sets the settings popup's selector sprite and
        // flag to match.
        if (this.cartcontrolltype == 0)
        {
            GlobalInf.carCtrlType = CARCTRLTYPE.BUTTON;
            popupUIController.instance.selectsprite.flip = UISprite.Flip.Nothing;
            popupUIController.instance.conishand = false;
        }
        else
        {
            GlobalInf.carCtrlType = CARCTRLTYPE.SLIDE;
            popupUIController.instance.selectsprite.flip = UISprite.Flip.Both;
            popupUIController.instance.conishand = true;
        }


        // Copies music and sound settings into GlobalInf and places each settings knob left (on)
        // or right (off), with the matching popup flag.
        if (this.musicstate == 1)
        {
            GlobalInf.ismusic = true;
            popupUIController.instance.musicselect.transform.localPosition = leftpos;
            popupUIController.instance.musicison = false;

        }
        else
        {
            GlobalInf.ismusic = false;
            popupUIController.instance.musicselect.transform.localPosition = rightpos;
            popupUIController.instance.musicison = true;


        }
        if (this.sfxstate == 1)
        {
            GlobalInf.issfx = true;
            popupUIController.instance.sfxselect.transform.localPosition = leftpos;
            popupUIController.instance.sfxison = false;
        }
        else
        {
            GlobalInf.issfx = false;
            popupUIController.instance.sfxselect.transform.localPosition = rightpos;
            popupUIController.instance.sfxison = true;
        }



        ShowData();
    }

    public void ReadDayTask()
    {
        // Loads the eight slots. Countdown stamps are kept only for completed slots; the others
        // get 0 so they cannot affect the refresh order.
        PlayerPrefsController.instance.ReadDayTask();
        for (int i = 0; i < 8; i++)
        {
            gamemodeinf[i] = PlayerPrefsController.instance.dailytask[i];
            if (gamemodeinf[i].isComplete == 1)
            {
                taskTime[i] = PlayerPrefsController.instance.taskdaojishi[i];
            }
            else
            {
                taskTime[i] = 0;
            }
        }
        taskdaojishiNUM = PlayerPrefsController.instance.daojishiNUM;
        StartCompleteTime = PlayerPrefsController.instance.StartCompleteTime;
        finishtasknum = PlayerPrefsController.instance.FinishTaskNum;
        // Runs after loading because the player may have levelled up since the slots were saved.
        UnlockTask();
        
    }

    /// <summary>
    /// Each task unlocks at its matching locklevel entry. Unlocking never relocks a task.
    /// </summary>
    public void UnlockTask()
    {
        // With level 6, for example, slots 0 to 3 (unlock levels 1, 2, 4 and 6) open.
        int levelnum = GetLevelnum();
        for (int i = 0; i < 7; i++)
        {
            if (levelnum >= locklevel[i])
            {
                gamemodeinf[i].isLock = 0;
            }
        }
        if (levelnum >= locklevel[7])
        {
            gamemodeinf[7].isLock = 0;
        }
    }

    public void ReadTime()//读取时间计算多余时间
    {
        // Builds the refresh queue in its stored order without moving any rows.
        TaskSort(false,false);
        if (daojishiList.Count > 0)
        {
            int timedelt;
            // Elapsed milliseconds since the head's countdown started. A non-positive result
            // counts as one full refresh interval.
            long nowtime = System.Environment.TickCount;
            long oldtime = long.Parse(StartCompleteTime);
            long deltatime = nowtime - oldtime;
            if (deltatime > 0)
            {
                timedelt = (int)deltatime / 1000;
            }
            else
            {
                timedelt = taskrefreshtime;
            }

            // The number of whole intervals passed decides how many queued slots get new tasks.
            // With 5 queued and 700 seconds away, for example, the first 2 are refreshed and the
            // head has 300 - 100 = 200 seconds left.
            int refreshtime = timedelt / taskrefreshtime;
            int restime = timedelt % taskrefreshtime;
            // When the time away covers the whole queue, every queued slot gets a task and the
            // countdown stops at 0.
            if (refreshtime >= daojishiList.Count)
            {
                for (int i = 0; i < daojishiList.Count; i++)
                {
                    randomOneGame(daojishiList[i]);
                }
                taskstarttime = 0;
            }
            else
            {
                for (int i = 0; i < refreshtime; i++)
                {
                    randomOneGame(daojishiList[i]);
                }
                taskstarttime = taskrefreshtime - restime;
                // The new head's countdown began restime seconds ago, so the next read does not
                // count the refreshed intervals again.
                StartCompleteTime = (nowtime - restime * 1000).ToString();
            }

        }
        // A task finished in the last game joins the queue with the next stamp. If no countdown
        // was running, a fresh 300-second countdown starts for it.
        if (finishtasknum != -1)
        {
            gamemodeinf[finishtasknum].isComplete = 1;
            taskTime[finishtasknum] = taskdaojishiNUM;
            taskdaojishiNUM++;
            if (taskstarttime == 0)
            {
                taskstarttime = taskrefreshtime;
                StartCompleteTime = System.Environment.TickCount.ToString();

            }
            finishtasknum = -1;
        }
        // Writes back the refreshed slots and timers so a second read does not replay them.
        SaveDayTask();

    }

    /// <summary>
    /// Runs once a second from Update while the sale is active. It updates the three countdown
    /// labels in the form h:mm:ss; with 136799 seconds left, for example, they show "37:59:59".
    /// Hours are not padded.
    /// </summary>
    public void SaleTimeController()
    {
        if (isshowsale == 1)
        {

            allsaletime--;
            hours = allsaletime / 3600;
            minutes = (allsaletime - hours * 3600) / 60;
            seconds = (allsaletime - hours * 3600) % 60;
            showtimelayout = hours + ":";
            if (minutes < 10)
            {
                showtimelayout = showtimelayout + "0" + minutes + ":";
            }
            else
            {
                showtimelayout = showtimelayout + minutes + ":";
            }
            if (seconds < 10)
            {
                showtimelayout = showtimelayout + "0" + seconds;
            }
            else
            {
                showtimelayout = showtimelayout + seconds;
            }
            mainsalelabel.text = showtimelayout;
            garagesalelabel.text = showtimelayout;
            saleuilabel.text = showtimelayout;
            // At zero, the sale ends exactly as in ReadData and the main-screen badge is hidden.
            if (allsaletime <= 0)
            {
                this.isshowsale = 0;
                PlayerPrefs.SetInt("isshowsale", 0);
                if (currentCar == OnSaleCarNum && curmainuistate == MAINUISTATE.GAREGEUI)
                {
                    CarinfoChange();
                }
                saledisappear();
            }
        }
    }
    #endregion

    #region
    public void SaveData()
    {
        PlayerPrefsController.instance.FirstTime = this.firsttime;
        PlayerPrefsController.instance.modefirsttime = this.ModeFirsttime;
        PlayerPrefsController.instance.energy = this.AllEnergy;
        PlayerPrefsController.instance.MoneyAmount = this.Money;
        PlayerPrefsController.instance.DiamondNum = this.Diamond;
        PlayerPrefsController.instance.experience = this.Exprience;
        PlayerPrefsController.instance.CurrentCar = this.currentCar;
        // Stores the start of the current recovery interval rather than the time of saving. With
        // 120 seconds left, for example, it stores the time 180 seconds ago, so ReadData can
        // resume the interval. A negative result is clamped to 0.
        if (AllEnergy < energy_max)
        {
            long changeTick = System.Environment.TickCount - (energyonetime - energyRecoverTime) * 1000;
            if (changeTick < 0)
            {
                changeTick = 0;
            }
            PlayerPrefsController.instance.energyDateTime = changeTick.ToString();

            // The "shownotification" pref is 1 while energy is below the cap and 0 when it is
            // full.
            PlayerPrefs.SetInt("shownotification", 1);
        }
        else
        {
            PlayerPrefs.SetInt("shownotification", 0);
        }

        PlayerPrefsController.instance.Save();
        ShowData();
    }


    /// <summary>
    /// Copies the eight slots, their stamps and the timer fields into PlayerPrefsController, then
    /// saves them.
    /// </summary>
    public void SaveDayTask()
    {
        for (int i = 0; i < 8; i++)
        {
            PlayerPrefsController.instance.dailytask[i] = gamemodeinf[i];
            PlayerPrefsController.instance.taskdaojishi[i] = taskTime[i];
        }
        PlayerPrefsController.instance.daojishiNUM = taskdaojishiNUM;
        PlayerPrefsController.instance.StartCompleteTime = StartCompleteTime;
        PlayerPrefsController.instance.FinishTaskNum = finishtasknum;
        PlayerPrefsController.instance.SaveDayTask();
    }


    #endregion

    /// <summary>
    /// Copies each car's saved attributes into carinfo. The loop uses carinfo.Length, which Awake
    /// sets to 8.
    /// </summary>
    public void readCarinfo()
    {
        PlayerPrefsController.instance.ReadCarAttribute();
        for (int i = 0; i < carinfo.Length; i ++)
        {
            this.carinfo[i] = PlayerPrefsController.instance.carattribute[i];
        }
    }


    /// <summary>
    /// Writes carinfo back element by element before saving. Every upgrade and purchase calls it.
    /// </summary>
    public void saveCarinfo()
    {
        for (int i = 0; i < carinfo.Length; i ++)
        {
            PlayerPrefsController.instance.carattribute[i] = this.carinfo[i];
        }
        PlayerPrefsController.instance.SaveCarAttribute();
    }

    /// <summary>
    /// Replaces the colour entries set up in Awake with the saved ones.
    /// </summary>
    public void readcolorinfo()
    {
        PlayerPrefsController.instance.ReadColors();
        for (int i = 0; i < colorinfo.Length; i ++)
        {
            this.colorinfo[i] = PlayerPrefsController.instance.coloratt[i];
        }

    }
    /// <summary>
    /// Writes the colour locks and the chosen colour of every car back, then saves them.
    /// </summary>
    public void savecolorinfo()
    {
        for (int i = 0; i < colorinfo.Length; i ++)
        {
            PlayerPrefsController.instance.coloratt[i] = this.colorinfo[i];
        }
        PlayerPrefsController.instance.SaveColors();

    }
    #endregion


    #region 选择动作——各种点击事件触发的方法
    public void clickbuttonsound()
    {
    }

    #region 底层左边 任务/自由
    public void OnClickdaytaskBtn(GameObject btn)
    {
        // A missing TaskDate defaults to today, so only a stored earlier date resets TaskIndex to
        // 0.
        string taskdate = PlayerPrefs.GetString("TaskDate", System.DateTime.Now.Date.ToString());
        if (!taskdate.Contains(System.DateTime.Now.Date.ToString()))
        {
            PlayerPrefs.SetInt("TaskIndex", 0);
        }
        int taskindex = PlayerPrefs.GetInt("TaskIndex", 0);
        // Turns the day's index into a task-list index that cycles through the three modes at each
        // level: indices 0, 1 and 2 give 0, 5 and 10 (level 0 of each mode), 3 gives 1, and 4
        // gives 6.
        StartQuestGame(taskindex % 3 * 5 + taskindex / 3);
    }

    /// <summary>
    /// Sets up a quest from a task-list index and starts it at once, without passing through the
    /// garage. It deducts whatever currentneedenergy currently holds.
    /// </summary>
    public void StartQuestGame(int index)
    {
        GAMEMODE gm = GAMEMODE.TAKEOUT;
        switch (index / 5)
        {
            case 0:
                gm = GAMEMODE.TAKEOUT;
                break;
            case 1:
                gm = GAMEMODE.EXPRESS;
                break;
            case 2:
                gm = GAMEMODE.UBER;
                break;
        }
        currenttask = 0;
        curtasklistindex = index;
        currentGM = gm;
        currentlevel = index % 5;
        // Game time comes from the "tasktime0" pref, 0 if it is missing.
        GameTime = PlayerPrefs.GetInt("tasktime0", 0);
        OnClickContinueBtn(null);
    }




    /// <summary>
    /// Opens the money shop. The feature-view ad is hidden on the task and free screens so it does
    /// not cover the popup.
    /// </summary>
    public void OnClickBuyMoneyBtn(GameObject btn)
    {
        MonoInstance<AudioController>.instance.play(AudioType.UI_BTN);
        if (curmainuistate == MAINUISTATE.TASKUI || curmainuistate == MAINUISTATE.FREEUI)
        {
            hideADFeatureView();
        }
        // Clicking again while the money shop is open does nothing. Switching from the diamond or
        // energy shop closes that shop and keeps premainuistate, so leaving returns to the screen
        // beneath all the shops.
        if (curmainuistate != MAINUISTATE.MONEYUI)
        {
            if (curmainuistate == MAINUISTATE.DIAMONDUI)
            {
                popupUIController.instance.popbuydiamondwinDisappear();
            }
            else if (curmainuistate == MAINUISTATE.ENERGYUI)
            {
                popupUIController.instance.popenergywinDisappear();
            }
            else
            {
                premainuistate = curmainuistate;
            }
            curmainuistate = MAINUISTATE.MONEYUI;
            popupUIController.instance.popbuymoneywinAppear();

        }
    }

    /// <summary>
    /// Diamond shop, following the same rules as OnClickBuyMoneyBtn.
    /// </summary>
    public void OnClickBuyDiamondBtn(GameObject btn)
    {
        MonoInstance<AudioController>.instance.play(AudioType.UI_BTN);
        if (curmainuistate == MAINUISTATE.TASKUI || curmainuistate == MAINUISTATE.FREEUI)
        {
            hideADFeatureView();
        }
        if (curmainuistate != MAINUISTATE.DIAMONDUI)
        {
            if (curmainuistate == MAINUISTATE.MONEYUI)
            {
                popupUIController.instance.popbuymoneywinDisappear();
            }
            else if (curmainuistate == MAINUISTATE.ENERGYUI)
            {
                popupUIController.instance.popenergywinDisappear();
            }
            else
            {
                premainuistate = curmainuistate;
            }
            curmainuistate = MAINUISTATE.DIAMONDUI;
            popupUIController.instance.popbuydiamondwinAppear();

        }
    }

    /// <summary>
    /// Energy shop, following the same rules as OnClickBuyMoneyBtn.
    /// </summary>
    public void OnClickBuyEnergyBtn(GameObject btn)
    {

        MonoInstance<AudioController>.instance.play(AudioType.UI_BTN);
        if (curmainuistate == MAINUISTATE.TASKUI || curmainuistate == MAINUISTATE.FREEUI)
        {
            hideADFeatureView();
        }
        if (curmainuistate != MAINUISTATE.ENERGYUI)
        {
            if (curmainuistate == MAINUISTATE.DIAMONDUI)
            {
                popupUIController.instance.popbuydiamondwinDisappear();
            }
            else if (curmainuistate == MAINUISTATE.MONEYUI)
            {
                popupUIController.instance.popbuymoneywinDisappear();
            }
            else
            {
                premainuistate = curmainuistate;
            }
            curmainuistate = MAINUISTATE.ENERGYUI;
            popupUIController.instance.popenergywinAppear();

        }
    } 
    #endregion



    /// <summary>
    /// Sets every row's icon, label, cost and buttons from the slot state. The three kinds of row
    /// are locked, completed and open.
    /// </summary>
    public void ShowDailyTask()
    {
        bool isshowone = false;
        for (int i = 0; i < 8; i++)
        {
            // Among locked rows, only the first in slot order shows the unlock button and diamond
            // price; curUnlockIndex records that slot.
            if (gamemodeinf[i].isLock == 1)
            {
                touxiangflag[i].spriteName = "suoding";
                DayTasklabel[i].text = "level up to Lv." + locklevel[i];
                if (isshowone == false)
                {
                    curUnlockIndex = i;
                    clickflag[i].enabled = true;
                    clickflag[i].spriteName = "unlock";
                    energyflag[i].enabled = true;
                    DayTaskenergylabel[i].enabled = true;
                    energyflag[i].spriteName = "zuanshi";
                    energyflag[i].SetDimensions(28, 22);
                    DayTaskenergylabel[i].text = "" + unlockspend[i];
                    isshowone = true;
                }
                else
                {
                    clickflag[i].enabled = false;
                    energyflag[i].enabled = false;
                    DayTaskenergylabel[i].enabled = false;
                }
                closeflag[i].enabled = false;
            }
            else
            {
                // A completed row shows the refresh button, countdown and diamond cost only when
                // it heads the queue; the rest show a waiting text. With taskstarttime 125, for
                // example, the label reads "next task  2:05".
                if (gamemodeinf[i].isComplete == 1)
                {
                    touxiangflag[i].spriteName = "wenhao";
                    if (daojishiList.Count > 0)
                    {
                        if (daojishiList[0] == i)
                        {
                            clickflag[i].enabled = true;
                            clickflag[i].spriteName = "refresh";

                            DayTasklabel[i].text = "next task  " + (taskstarttime / 60) + ":";
                            if ((taskstarttime % 60) >= 10)
                            {
                                DayTasklabel[i].text = DayTasklabel[i].text + (taskstarttime % 60);
                            }
                            else
                            {
                                DayTasklabel[i].text = DayTasklabel[i].text + "0" + (taskstarttime % 60);
                            }
                            energyflag[i].enabled = true;
                            DayTaskenergylabel[i].enabled = true;
                            energyflag[i].spriteName = "zuanshi";
                            energyflag[i].SetDimensions(28, 22);

                            DayTaskenergylabel[i].text = "" + refreshspend;
                        }
                        else
                        {
                            energyflag[i].enabled = false;
                            DayTaskenergylabel[i].enabled = false;
                            clickflag[i].enabled = false;
                            DayTasklabel[i].text = "Waiting for task refresh";
                        }
                    }

                    closeflag[i].enabled = false;
                }
                else
                {
                    // An open row shows its mode icon, name, level (shown 1-based), energy cost,
                    // start button and delete button.
                    clickflag[i].enabled = true;
                    clickflag[i].spriteName = "start";
                    switch (gamemodeinf[i].rgm)
                    {
                        case GAMEMODE.UBER:
                            touxiangflag[i].spriteName = "tupian";
                            break;
                        case GAMEMODE.EXPRESS:
                            touxiangflag[i].spriteName = "kuaidi";
                            break;
                        case GAMEMODE.TAKEOUT:
                            touxiangflag[i].spriteName = "songcan";
                            break;
                    }
                    DayTasklabel[i].text = gamemodeinf[i].modename + "  Lv." + (gamemodeinf[i].level + 1);
                    energyflag[i].enabled = true;
                    DayTaskenergylabel[i].enabled = true;
                    energyflag[i].spriteName = "xiaonengliang";
                    energyflag[i].SetDimensions(21, 32);
                    DayTaskenergylabel[i].text = "" + gamemodeinf[i].needenergy;
                    closeflag[i].enabled = true;
                }
            }
        }

    }

    /// <summary>
    /// Runs once a second. It writes the remaining time on the head row and then counts down, so
    /// the label shows the value from before the decrement.
    /// </summary>
    public void TaskController()
    {
        if (daojishiList.Count > 0)
        {
            if (taskstarttime > 0)
            {
                DayTasklabel[daojishiList[0]].text = "next task  " + (taskstarttime / 60) + ":";
                if ((taskstarttime % 60) >= 10)
                {
                    DayTasklabel[daojishiList[0]].text = DayTasklabel[daojishiList[0]].text + (taskstarttime % 60);
                }
                else
                {
                    DayTasklabel[daojishiList[0]].text = DayTasklabel[daojishiList[0]].text + "0" + (taskstarttime % 60);
                }

                taskstarttime--;
                if (daojishiList.Count > 1)
                {
                    for (int i = 1; i < daojishiList.Count; i++)
                    {
                        DayTasklabel[daojishiList[i]].text = "Waiting for task refresh";
                    }
                }
            }
            else
            {
                randomOneGame(daojishiList[0]);
                taskstarttime = taskrefreshtime;
                StartCompleteTime = System.Environment.TickCount.ToString();
                TaskSort(false,false);
                SaveDayTask();
                ShowDailyTask();
            }
        }
    }


    public void daytaskonclick(GameObject btn)
    {
        MonoInstance<AudioController>.instance.play(AudioType.UI_BTN);
        // Maps the row button names "one" to "eight" onto slots 0 to 7. Any other name is ignored.
        switch (btn.name)
        {
            case "one":
                Onclickdaytask(0);
                break;
            case "two":
                Onclickdaytask(1);
                break;
            case "three":
                Onclickdaytask(2);
                break;
            case "four":
                Onclickdaytask(3);
                break;
            case "five":
                Onclickdaytask(4);
                break;
            case "six":
                Onclickdaytask(5);
                break;
            case "seven":
                Onclickdaytask(6);
                break;
            case "eight":
                Onclickdaytask(7);
                break;
        }
    }

    /// <summary>
    /// A locked slot can be unlocked only if it is the offered one. A completed slot can be
    /// refreshed for diamonds only if it heads the refresh queue. An open slot starts the task if
    /// energy is enough, otherwise the energy shop opens.
    /// </summary>
    public void Onclickdaytask(int index)
    {
        // Only the offered locked slot opens the unlock popup; clicks on other locked rows do
        // nothing.
        if (gamemodeinf[index].isLock == 1)
        {
            if (curUnlockIndex == index)
            {
                refreshTask = index;
                uistate = UISTATE.UNLOCKTASK;
                curmainuistate = MAINUISTATE.POPCHOICE;
                premainuistate = MAINUISTATE.TASKUI;
                popupUIController.instance.popchoicewinAppear(unlockspend[index], uistate, 2);
            }
        }
        else if (gamemodeinf[index].isComplete == 1)
        {
            // A completed slot is always in the queue after TaskSort, so the queue has a head
            // here. Only that head offers a paid refresh.
            if (daojishiList[0] == index)
            {
                refreshTask = index;
                uistate = UISTATE.BUYTASK;
                curmainuistate = MAINUISTATE.POPCHOICE;
                premainuistate = MAINUISTATE.TASKUI;
                popupUIController.instance.popchoicewinAppear(refreshspend, uistate, 2);
            }
        }
        else
        {
            // The task parameters are stored before the energy check, so they are set even when
            // the energy shop opens instead.
            currenttask = index;
            curtasklistindex = gamemodeinf[index].tasklistindex;
            currentGM = gamemodeinf[index].rgm;
            currentlevel = gamemodeinf[index].level;
            // With enough energy, the player goes to the garage with the Next button enabled. The
            // energy is recorded here and deducted only when the game starts.
            if (AllEnergy >= gamemodeinf[index].needenergy)
            {
                curmainuistate = MAINUISTATE.GAREGEUI;
                premainuistate = MAINUISTATE.TASKUI;
                currentneedenergy = gamemodeinf[index].needenergy;
                // The slot's time field is in minutes, for example 3 becomes 180 seconds.
                GameTime = gamemodeinf[index].time * 60;
                isShowNext = true;
                appearUI = carUI;
                disappearUI = taskUI;
                BlackScreen.PlayForward();
                hideADFeatureView();
                Invoke("blackappear", 0.5f);
                Invoke("Beginshow", 0.5f);
            }
            if (AllEnergy < gamemodeinf[index].needenergy)
            {
                curmainuistate = MAINUISTATE.ENERGYUI;
                premainuistate = MAINUISTATE.TASKUI;
                popupUIController.instance.popenergywinAppear();
            }
        }
    }

    public void OnClickDelDayTask(GameObject btn)
    {
        MonoInstance<AudioController>.instance.play(AudioType.UI_BTN);
        // Maps "delete1" to "delete8" onto slots 0 to 7.
        switch (btn.name)
        {
            case "delete1":
                deleteDaytask(0);
                break;
            case "delete2":
                deleteDaytask(1);
                break;
            case "delete3":
                deleteDaytask(2);
                break;
            case "delete4":
                deleteDaytask(3);
                break;
            case "delete5":
                deleteDaytask(4);
                break;
            case "delete6":
                deleteDaytask(5);
                break;
            case "delete7":
                deleteDaytask(6);
                break;
            case "delete8":
                deleteDaytask(7);
                break;
        }
    }

    public void deleteDaytask(int index)
    {
        // Locked slots cannot be deleted. The popup shows price 0 with type 3.
        if (gamemodeinf[index].isLock == 0)
        {
            refreshTask = index;
            uistate = UISTATE.DELTASK;
            curmainuistate = MAINUISTATE.POPCHOICE;
            premainuistate = MAINUISTATE.TASKUI;
            popupUIController.instance.popchoicewinAppear(0, uistate, 3);
        }
    }

    #region 任务刷新及购买
    /// <summary>
    /// Runs when the unlock popup is confirmed. It checks the diamonds again, because the popup
    /// opened without checking them.
    /// </summary>
    public void unlocktaskfun()
    {
        if (Diamond >= unlockspend[refreshTask])
        {
            MonoInstance<AudioController>.instance.play(AudioType.UI_BUY);
            curmainuistate = premainuistate;
            premainuistate = MAINUISTATE.POPCHOICE;
            Diamond -= unlockspend[refreshTask];
            // randomOneGame also clears the lock, so the slot opens with a fresh task before
            // TaskSort moves it up with the open rows.
            randomOneGame(refreshTask);
            SaveData();

            TaskSort(true,false);
            SaveDayTask();
            ShowDailyTask();

        }
        else
        {

            // Without enough diamonds, the diamond shop opens. premainuistate still points to the
            // task screen, so closing the shop returns there.
            curmainuistate = MAINUISTATE.DIAMONDUI;
            popupUIController.instance.popbuydiamondwinAppear();
        }
        uistate = UISTATE.NONE;
        isclickbuy = 0;
    }
    /// <summary>
    /// Deleting costs nothing: the slot is marked complete and joins the end of the refresh queue
    /// with the next stamp.
    /// </summary>
    public void deltaskfun()
    {
        curmainuistate = premainuistate;
        premainuistate = MAINUISTATE.POPCHOICE;
        gamemodeinf[refreshTask].isComplete = 1;
        // The queue is checked before TaskSort adds this slot, so an empty queue means this slot
        // starts a fresh 300-second countdown.
        if (daojishiList.Count == 0)
        {
            taskstarttime = taskrefreshtime;
            StartCompleteTime = System.Environment.TickCount.ToString();
        }
        taskTime[refreshTask] = taskdaojishiNUM;

        taskdaojishiNUM++;
        TaskSort(true,false);
        SaveDayTask();
        ShowDailyTask();
        uistate = UISTATE.NONE;
        isclickbuy = 0;
    }
    /// <summary>
    /// Pays refreshspend diamonds to give the head slot a new task at once. A full 300-second
    /// countdown then restarts for the next queued slot.
    /// </summary>
    public void buytaskfun()
    {
        if (Diamond >= refreshspend)
        {
            MonoInstance<AudioController>.instance.play(AudioType.UI_BUY);
            curmainuistate = premainuistate;
            premainuistate = MAINUISTATE.POPCHOICE;
            Diamond -= refreshspend;
            gamemodeinf[refreshTask].isComplete = 0;
            randomOneGame(refreshTask);
            taskstarttime = taskrefreshtime;
            StartCompleteTime = System.Environment.TickCount.ToString();
            SaveData();
            TaskSort(true,false);
            SaveDayTask();
            ShowDailyTask();
        }
        else
        {

            curmainuistate = MAINUISTATE.DIAMONDUI;
            popupUIController.instance.popbuydiamondwinAppear();
        }
        uistate = UISTATE.NONE;
        isclickbuy = 0;
    }
    public void TaskSort(bool ismove,bool isfast)
    {
        //ismove代表执行时是否需要刷新正在展示的界面，isfast代表刷新时是否需要过渡


        Vector3[] initpos = new Vector3[8];
        // newpos[slot] receives the local position of the row that slot moves to.
        Vector3[] newpos = new Vector3[8];
        int numberoftask = 8;//按照纸上设计，永远8个不动
        int numberoflock = 0;
        int numberoffinish = 0;
        //求位置
        for (int i = 0; i < numberoftask; i++)
        {
            initpos[i] = daytaskTween[i].transform.localPosition;
        }
        //特定顺序排位置
        for (int i = 0; i < numberoftask - 1; i++)
        {
            for (int j = i + 1; j < numberoftask; j++)
            {
                // Sorts the row positions by descending y, so initpos[0] is the top row.
                if (initpos[i].y < initpos[j].y)
                {
                    Vector3 temppos = initpos[i];
                    initpos[i] = initpos[j];
                    initpos[j] = temppos;
                }
            }
        }
        //求解锁和未解锁数量
        for (int i = 0; i < numberoftask; i++)
        {
            // Counts the locked slots so they can take the bottom rows. numberoffinish is counted
            // alongside.
            if (gamemodeinf[i].isLock == 1)
            {
                numberoflock++;
            }
            else
            {
                if (gamemodeinf[i].isComplete == 1)
                {
                    numberoffinish++;
                }
            }
        }
        //永远保持锁住的任务在最下边
        int cur = 0;
        int num = 0;

        List<int> temparray = new List<int>();
        int temp = 0;
        // Walks the ranks from the last sort in order: open slots fill rows from the top, locked
        // slots take the last numberoflock rows, and completed slots are held back. With 3 open, 3
        // completed and 2 locked, for example, open slots take rows 0 to 2, completed rows 3 to 5
        // and locked rows 6 and 7.
        for (int i = 0; i < numberoftask; i++)
        {
            for (int j = 0; j < numberoftask; j++)
            {
                if (taskindexnum[j] == i)
                {
                    temp = j;
                }
            }
            if (gamemodeinf[temp].isLock == 1)
            {
                newpos[temp] = initpos[numberoftask - numberoflock + cur];
                cur++;

            }
            else
            {
                if (gamemodeinf[temp].isComplete == 1)
                {
                    temparray.Add(temp);
                }
                else
                {
                    newpos[temp] = initpos[num];
                    num++;
                }
            }
        }
        // Orders the completed slots by completion stamp, oldest first. This becomes the refresh
        // queue order.
        if (temparray.Count > 1)
        {
            for (int i = 0; i < temparray.Count - 1; i++)
            {
                for (int j = i + 1; j < temparray.Count; j++)
                {
                    if (taskTime[temparray[i]] > taskTime[temparray[j]])
                    {
                        int temptemp = temparray[i];
                        temparray[i] = temparray[j];
                        temparray[j] = temptemp;
                    }
                }
            }
        }
        daojishiList.Clear();
        if (temparray.Count > 0)
        {

            for (int i = 0; i < temparray.Count; i++)
            {
                daojishiList.Add(temparray[i]);
            }
        }
        // Completed slots take the rows between the open and the locked ones, in queue order.
        for (int i = 0; i < temparray.Count; i++)
        {
            newpos[temparray[i]] = initpos[num];
            num++;
        }

        if (ismove)
        {
            // isfast also moves taskUI off screen and activates it. The caller must move it back
            // when the task screen should be visible (see OnApplicationFocus).
            if (isfast)
            {
                taskUI.localPosition = disappearPos;
                NGUITools.SetActive(taskUI.gameObject, true);
                //刷新动画快速过渡
                for (int i = 0; i < numberoftask; i++)
                {
                    daytaskTween[i].from = daytaskTween[i].transform.localPosition;
                    daytaskTween[i].to = newpos[i];
                    daytaskTween[i].ResetToBeginning();
                    daytaskTween[i].PlayForward();
                }
            }
            else
            {
                //刷新动画过渡
                for (int i = 0; i < numberoftask; i++)
                {
                    daytaskTween[i].from = daytaskTween[i].transform.localPosition;
                    daytaskTween[i].to = newpos[i];
                    daytaskTween[i].ResetToBeginning();
                    daytaskTween[i].PlayForward();
                }
            }
            //求出position对应的index
            for (int i = 0; i < numberoftask; i++)
            {
                for (int j = 0; j < numberoftask; j++)
                {
                    if (initpos[j] == newpos[i])
                    {
                        taskindexnum[i] = j;
                    }
                }
            }

        }


    }

    #region EnegeyRecover

    /// <summary>
    /// Called once a second while energy is below the cap. When the countdown is used up it grants
    /// one point, restarts the interval, clamps at the cap and saves.
    /// </summary>
    public void AutoRecoverEnergy()
    {
        if (energyRecoverTime <= 0)
        {
            AllEnergy++;
            energyRecoverTime = energyonetime;

            if (AllEnergy > energy_max)
            {
                AllEnergy = energy_max;
            }
            SaveData();
        }
        else
        {
            energyRecoverTime--;
        }
    }

    #endregion


    #region 抽取任务
    public void randomOneGame(int i)
    {
        // taskdatacontroller picks a task-list index for the player's level. The index then sets
        // the mode and level: 12, for example, gives the Passenger mode at level 2, shown as Lv.3.
        int numrandom = taskdatacontroller.instance.produceOneTask(GetLevelnum());
        gamemodeinf[i].tasklistindex = numrandom;
        switch (numrandom / 5)
        {
            case 0:
                gamemodeinf[i].rgm = GAMEMODE.TAKEOUT;
                gamemodeinf[i].modename = "Meal Delivery";
                break;
            case 1:
                gamemodeinf[i].rgm = GAMEMODE.EXPRESS;
                gamemodeinf[i].modename = "Express";
                break;
            case 2:
                gamemodeinf[i].rgm = GAMEMODE.UBER;
                gamemodeinf[i].modename = "Passenger";
                break;
        }
        // The energy cost comes from the task table. Completion, lock and the countdown stamp are
        // cleared, so the slot becomes an open task.
        gamemodeinf[i].needenergy = taskdatacontroller.instance.tasktextdata[numrandom].energy;
        gamemodeinf[i].time = 0;
        gamemodeinf[i].level = numrandom % 5;
        gamemodeinf[i].isComplete = 0;
        gamemodeinf[i].isLock = 0;
        taskTime[i] = 0;

    }
    #endregion
    #endregion


    #region  顶端退出菜单及think功能
    /// <summary>
    /// Closes the exit dialog and any exit ad, returning to the main screen state.
    /// </summary>
    public void OnClickexitnoBtn(GameObject btn)
    {
        if (Platform.isFullScreenSmallShowing())
        {
            Platform.hideFullScreenSmall();
        }
        curmainuistate = MAINUISTATE.MAINUI;
        premainuistate = MAINUISTATE.UIEXIT;
        NGUITools.SetActive(ExitUI.gameObject, false);
        ExitUI.localPosition = disappearPos;

    }

    /// <summary>
    /// Schedules the same notifications as a focus loss, then quits through the platform layer and
    /// Unity.
    /// </summary>
    public void OnClickexityesBtn(GameObject btn)
    {
        shownotification();
        Platform.quitGame();
        Application.Quit();
        Debug.Log("unity quit");

    }

    public void shownotification()
    {
        Platform.setNotification(0, 1, GlobalInf.GetEnergyFilltime(), Notification.Energy + "", Platform.notification[0]);
        Platform.setNotification(1, 1, 0, Notification.DailyReward + "", Platform.notification[1]);
        Platform.setNotification(2, 1, 0, Notification.HintLogin + "", Platform.notification[2]);
    }
    /// <summary>
    /// Shows the more-games page through RiseSdk.
    /// </summary>
    public void OnClickmoregame(GameObject btn)
    {
        MonoInstance<AudioController>.instance.play(AudioType.UI_BTN);
        RiseSdk.Instance.ShowMore();
    }

    public void OnClickexitmoreBtn(GameObject btn)
    {
        Platform.showMoreGames();
    }
    #endregion

    #region 任务界面返回及开始
    /// <summary>
    /// Leaves the free screen for the garage. isShowNext and preUI keep the values they had before.
    /// </summary>
    public void OnclickfreebackBtn(GameObject btn)
    {
        MonoInstance<AudioController>.instance.play(AudioType.UI_BTN);
        appearUI = carUI;
        disappearUI = freeUI;
        BlackScreen.PlayForward();
        hideADFeatureView();
        Invoke("blackappear", 0.5f);
        Invoke("Beginshow", 0.5f);
        Invoke("updownuiappear", 0.5f);
        curmainuistate = MAINUISTATE.GAREGEUI;
        premainuistate = MAINUISTATE.FREEUI;
    }

    /// <summary>
    /// Leaves the task screen for the free screen and hides the top and bottom bar after the fade.
    /// </summary>
    public void OnclickdaybackBtn(GameObject btn)
    {
        MonoInstance<AudioController>.instance.play(AudioType.UI_BTN);
        curmainuistate = MAINUISTATE.FREEUI;
        premainuistate = MAINUISTATE.TASKUI;
        appearUI = freeUI;
        disappearUI = taskUI;
        BlackScreen.PlayForward();
        hideADFeatureView();

        Invoke("blackappear", 0.5f);
        Invoke("updownuidisappear", 0.5f);
    }

    #endregion

    #region 开始模式显示引导界面及正式空闲模式
    /// <summary>
    /// Main screen to free screen. The feature-view ad is scheduled at 0.7 seconds, after the
    /// screens swap at 0.5 seconds.
    /// </summary>
    public void HelpStartGame(GameObject btn){
        MonoInstance<AudioController>.instance.play(AudioType.UI_BTN);
        curmainuistate = MAINUISTATE.FREEUI;
        premainuistate = MAINUISTATE.MAINUI;
        showUI = 2;
        preUI = 0;
        appearUI = freeUI;
        disappearUI = mainUI;
        BlackScreen.PlayForward();
        Invoke("blackappear", 0.5f);
        Invoke("updownuiappear", 0.5f);
        if (firsttime == 0)
        {
            Invoke("showADFeatureView", 0.7f);
        }

    }

    /// <summary>
    /// Bound to the garage's ContinueBtn. It returns to the free screen rather than starting a
    /// game.
    /// </summary>
    public void OnClickFreeBtn(GameObject btn)
    {
        MonoInstance<AudioController>.instance.play(AudioType.UI_BTN);
        curmainuistate = MAINUISTATE.FREEUI;
        premainuistate = MAINUISTATE.GAREGEUI;
        showUI = 2;
        preUI = 0;
        appearUI = freeUI;
        disappearUI = carUI;
        BlackScreen.PlayForward();
        Invoke("blackappear", 0.5f);
        Invoke("updownuiappear", 0.5f);
        if (firsttime == 0)
        {
            Invoke("showADFeatureView", 0.7f);
        }
    }

    /// <summary>
    /// Places the first screen without a fade: 0 is main, 1 the task screen with its bar, 2 the
    /// free screen with its bar. Any value also enables Escape handling.
    /// </summary>
    public void firstshowUI(int uinum)
    {
        if (uinum == 0)
        {
            showUI = 0;
            curmainuistate = MAINUISTATE.MAINUI;
            premainuistate = MAINUISTATE.MAINUI;
            mainUI.localPosition = appearPos;
            NGUITools.SetActive(mainUI.gameObject, true);
        }
        else if (uinum == 1)
        {
            showUI = 1;
            preUI = 1;
            curmainuistate = MAINUISTATE.TASKUI;
            premainuistate = MAINUISTATE.MAINUI;
            taskUI.localPosition = appearPos;
            mainUI.localPosition = disappearPos;
            updownUI.localPosition = appearPos;
            NGUITools.SetActive(mainUI.gameObject, false);
            NGUITools.SetActive(taskUI.gameObject, true);
            NGUITools.SetActive(updownUI.gameObject, true);
            if (firsttime == 0)
            {
                showADFeatureView();
            }

        }
        else if (uinum == 2)
        {
            showUI = 2;
            preUI = 0;
            curmainuistate = MAINUISTATE.FREEUI;
            premainuistate = MAINUISTATE.MAINUI;
            freeUI.localPosition = appearPos;
            mainUI.localPosition = disappearPos;
            updownUI.localPosition = appearPos;
            NGUITools.SetActive(mainUI.gameObject, false);
            NGUITools.SetActive(freeUI.gameObject, true);
            NGUITools.SetActive(updownUI.gameObject, true);
            if (firsttime == 0)
            {
                showADFeatureView();
            }
        }
        isalreadyEnterGame = true;

    }
    #endregion

    #region 一些特定模式选择开始
    public void somemodeBtnOnClick(GameObject btn)
    {
        MonoInstance<AudioController>.instance.play(AudioType.UI_BTN);
        // "taxibtn" starts TAXI for 3 energy and 300 seconds; the other named button starts FREE
        // with no cost and GameTime 0.
        switch (btn.name)
        {
            case "taxibtn":
                OnClicksomemodeBtn(GAMEMODE.TAXI, 3, 300);
                break;
            case "uberbtn":
                OnClicksomemodeBtn(GAMEMODE.FREE, 0, 0);
                break;
            
        }
    }

    /// <summary>
    /// ener and gametime are the energy cost and game time in seconds. For example, taxi costs 3
    /// energy and runs 300 seconds.
    /// </summary>
    public void OnClicksomemodeBtn(GAMEMODE tempgm, int ener, int gametime)
    {
        // Shows an ad, then sets the free-mode parameters. The energy is deducted and saved before
        // the scene changes.
        RiseSdk.Instance.ShowAd("custom");
        currenttask = -1;
        currentneedenergy = ener;
        currentGM = tempgm;
        GameTime = gametime;
        MonoInstance<AudioController>.instance.stop(AudioType.UI_MENU);
        AllEnergy -= currentneedenergy;
        SaveData();
        //第一次进入游戏会让用户选择是按钮操.作还是滑盘操作
        if (ModeFirsttime == 1)
        {
            currentGM = GAMEMODE.GUIDE;
            GameTime = 0;
        }
        // Saves the car so that Awake in the next menu load selects it again.
        PlayerPrefs.SetInt("SelectCar", currentCar);
        GameController.ModeTypeInit(currentGM, ModeFirsttime, GameTime, currentCar);

        // TaskInit receives curtasklistindex as last set, even in free modes where currenttask is
        // -1.
        GameController.TaskInit(currentlevel, currenttask, taskdatacontroller.instance.tasktextdata[curtasklistindex], curtasklistindex);
        GameController.CarInfoInit(carinfo[currentCar].maxspeed, carinfo[currentCar].acc, carinfo[currentCar].steerangle, CarsMaterials[currentCar].color);

        //flurry统计
        switch (currentGM)
        {
            case GAMEMODE.TAXI:
                Platform.flurryEvent_free_taxi();
                break;
            case GAMEMODE.UBER:
                Platform.flurryEvent_quest(2, currentlevel+1, currentCar+1);//每次开始，计算车辆ID
                break;
            case GAMEMODE.EXPRESS:
                Platform.flurryEvent_quest(1, currentlevel + 1, currentCar + 1);
                break;
            case GAMEMODE.TAKEOUT:
                Platform.flurryEvent_quest(0, currentlevel + 1, currentCar + 1);
                break;
            case GAMEMODE.FREE:
                Platform.flurryEvent_free_free();
                break;
        }
        // Sets Loading.loadlevel to 2 and loads scene 0.
        Loading.loadlevel = 2;
        Application.LoadLevel(0);
    }

    /// <summary>
    /// Starts the game with the mode, time and task already chosen by Onclickdaytask or
    /// StartQuestGame, deducting currentneedenergy. The paint screen's Next button and
    /// StartQuestGame call it.
    /// </summary>
    public void OnClickContinueBtn(GameObject btn)
    {
        RiseSdk.Instance.ShowAd("custom");
        MonoInstance<AudioController>.instance.stop(AudioType.UI_MENU);
        AllEnergy -= currentneedenergy;
        SaveData();
        if (ModeFirsttime == 1)
        {
            currentGM = GAMEMODE.GUIDE;
            GameTime = 0;
        }
        PlayerPrefs.SetInt("SelectCar", currentCar);
        GameController.ModeTypeInit(currentGM, ModeFirsttime, GameTime, currentCar);
        GameController.TaskInit(currentlevel, currenttask, taskdatacontroller.instance.tasktextdata[curtasklistindex], curtasklistindex);
        GameController.CarInfoInit(carinfo[currentCar].maxspeed, carinfo[currentCar].acc, carinfo[currentCar].steerangle, CarsMaterials[currentCar].color);

        switch (currentGM)
        {
            case GAMEMODE.TAXI:
                Platform.flurryEvent_free_taxi();
                break;
            case GAMEMODE.UBER:
                Platform.flurryEvent_quest(2, currentlevel + 1, currentCar + 1);
                break;
            case GAMEMODE.EXPRESS:
                Platform.flurryEvent_quest(1, currentlevel + 1, currentCar + 1);
                break;
            case GAMEMODE.TAKEOUT:
                Platform.flurryEvent_quest(0, currentlevel + 1, currentCar + 1);
                break;
            case GAMEMODE.FREE:
                Platform.flurryEvent_free_free();
                break;
        }
        Loading.loadlevel = 2;
        Application.LoadLevel(0);
    }
    #endregion


    #region 选择车界面
    /// <summary>
    /// Main screen to garage. preUI 2 makes CarsceneDis hide the bar on the way back.
    /// </summary>
    public void OnClickGaregeBtn(GameObject btn)
    {
        MonoInstance<AudioController>.instance.play(AudioType.UI_BTN);
        curmainuistate = MAINUISTATE.GAREGEUI;
        premainuistate = MAINUISTATE.MAINUI;
        isShowNext = false;
        preUI = 2;
        appearUI = carUI;
        disappearUI = mainUI;
        BlackScreen.PlayForward();
        Invoke("blackappear", 0.5f);
        Invoke("Beginshow", 0.5f);
        Invoke("updownuiappear", 0.5f);
    }

    public void OnClickLastBtn(GameObject btn)
    {
        if (ischangecar)
        {
            MonoInstance<AudioController>.instance.play(AudioType.UI_SWITCHCAR);
            ischangecar = false;
            carchoicetime = 0;
            // Steps back one car with wrap-around; with 8 cars, car 0 goes to (−1 + 8) % 8 = 7.
            // The ischangecar guard limits switching to once per 0.5 seconds.
            currentCar--;
            currentCar = (currentCar + Cars.Length) % Cars.Length;
            playerCarInit(true);
            CarinfoChange();
        }
    }
    public void OnClickNextBtn(GameObject btn)
    {
        if (ischangecar)
        {
            MonoInstance<AudioController>.instance.play(AudioType.UI_SWITCHCAR);
            ischangecar = false;
            carchoicetime = 0;
            // Steps forward one car with wrap-around; car 7 of 8 goes to 0.
            currentCar++;
            currentCar = (currentCar + Cars.Length) % Cars.Length;
            playerCarInit(true);
            CarinfoChange();
        }
    }

    public void playerCarInit(bool isshow)
    {
        // Destroys the previous showcase car and unloads unused assets before spawning another, so
        // at most one exists.
        if (playerShowCar != null)
        {
            Destroy(playerShowCar);
            playerShowCar = null;
            Resources.UnloadUnusedAssets();

        }
        if (isshow)
        {
            playerShowCar = Instantiate(Cars[currentCar]) as GameObject;
            // Moves the selection ring onto the circle of the current car.
            circleselect.parent = circles[currentCar];
            circleselect.localPosition = Vector3.zero;
        }


    }
    
	public void showcaruiallscreen(){
		showcarui.SetActiveRecursively(true);
		showcarui.transform.localPosition=appearPos;
	}
    public void showcaruiallscreencolor()
    {
        colorshowcarUI.SetActiveRecursively(true);
        colorshowcarUI.transform.localPosition = appearPos;
    }
	public void OnDragclickarea(GameObject btn,Vector2 delta){
		// A drag longer than 8 pixels (squared length at least 64) opens the full-screen car view.
		// The tweens hide the bars and attributes, and the camera is unlocked with its lerp
		// restarted from the current rotation.
		if(delta.sqrMagnitude>=64)
        {
            curmainuistate = MAINUISTATE.SHOWCARUI;
            premainuistate = MAINUISTATE.GAREGEUI;
			uplinetween.PlayForward();
			downlinetween.PlayForward();
            attributetween.PlayReverse();
			carareatween.PlayForward();

			Invoke("showcaruiallscreen",0.5f);
			mainCamera.lockCamera =false;
			mainCamera.lerpRotationX = mainCamera.rotationX;
			mainCamera.lerpPercent = 0;
			mainCamera.speedx = 0;
		}
	}
    public void shuxingyanchi()
    {
        attributetween.PlayForward();
    }

    /// <summary>
    /// The same full-screen view for the paint screen, hiding that screen's lower parts.
    /// </summary>
    public void OnClickShowCarareacolor(GameObject btn, Vector2 delta)
    {
        if (delta.sqrMagnitude >= 64)
        {
            curmainuistate = MAINUISTATE.SHOWCARUI_COLOR;
            premainuistate = MAINUISTATE.PAINTUI;
            uplinetween.PlayForward();
            colordownline.PlayForward();
            colormidarea.PlayForward();
            colorban.PlayForward();

            Invoke("showcaruiallscreencolor", 0.5f);
            mainCamera.lockCamera = false;
            mainCamera.lerpRotationX = mainCamera.rotationX;
            mainCamera.lerpPercent = 0;
            mainCamera.speedx = 0;
        }
    }
	
	/// <summary>
	/// Leaves the paint screen's full-screen view. The camera is locked again, and colorban returns
	/// 0.5 seconds after the other tweens through coloryanchi.
	/// </summary>
	public void OnClickcolorallback(GameObject btn){
        MonoInstance<AudioController>.instance.play(AudioType.UI_BTN);
        curmainuistate = MAINUISTATE.PAINTUI;
        premainuistate = MAINUISTATE.SHOWCARUI_COLOR;
        colorshowcarUI.transform.localPosition = disappearPos;
        colorshowcarUI.SetActiveRecursively(false);
        mainCamera.lockCamera = true;
        mainCamera.lerpRotationX = mainCamera.rotationX;
        mainCamera.lerpPercent = 0;
        mainCamera.speedx = 0;
        uplinetween.PlayReverse();
        colordownline.PlayReverse();
        colormidarea.PlayReverse();
        Invoke("coloryanchi", 0.5f);
	}
    public void coloryanchi()
    {
        colorban.PlayReverse();
    }
	/// <summary>
	/// Leaves the garage's full-screen view. The attribute panel returns 0.5 seconds later through
	/// shuxingyanchi.
	/// </summary>
	public void OnClickallscreenback(GameObject btn){
        MonoInstance<AudioController>.instance.play(AudioType.UI_BTN);
        curmainuistate = MAINUISTATE.GAREGEUI;
        premainuistate = MAINUISTATE.SHOWCARUI;
		showcarui.transform.localPosition=disappearPos;
		showcarui.SetActiveRecursively(false);
		mainCamera.lockCamera = true;
		mainCamera.lerpRotationX = mainCamera.rotationX;
		mainCamera.lerpPercent = 0;
		mainCamera.speedx = 0;
		uplinetween.PlayReverse();
        downlinetween.PlayReverse();
        carareatween.PlayReverse();
        Invoke("shuxingyanchi", 0.5f);
	}
    #endregion



    #region 车属性界面及颜色选择在此范围内
    public void CarinfoChange()
    {
        // An owned car gets the continue, upgrade and paint buttons, and all buy buttons are
        // hidden.
        if (carinfo[currentCar].isLock != 1)
        {
            NGUITools.SetActive(ContinueBtn.gameObject, true);
            ui_speed_btn.enabled = true;
            ui_acc_btn.enabled = true;
            ui_steer_btn.enabled = true;
            NGUITools.SetActive(MoneyBuyBtn.gameObject, false);
            NGUITools.SetActive(SaleBuyBtn.gameObject,false);
            NGUITools.SetActive(DiamondBuyBtn.gameObject, false);
            ColorBtn.gameObject.SetActive(false);
            if (currentCar >= 0)
            {
                NGUITools.SetActive(ColorBtn.gameObject, true);
            }
            NGUITools.SetActive(uilockflag, false);
            
        }
        else
        {
            NGUITools.SetActive(ContinueBtn.gameObject, false);
            ui_speed_btn.enabled = false;
            ui_acc_btn.enabled = false;
            ui_steer_btn.enabled = false;
            // During the sale, the sale car offers only the sale button at the sale price.
            if (currentCar == OnSaleCarNum && isshowsale == 1)
            {
                NGUITools.SetActive(MoneyBuyBtn.gameObject, false);
                NGUITools.SetActive(SaleBuyBtn.gameObject, true);
             NGUITools.SetActive(DiamondBuyBtn.gameObject, false);
                NGUITools.SetActive(ColorBtn.gameObject, false);
                NGUITools.SetActive(uilockflag, false);
            }
            else
            {
                // Locked cars: buytype 1 sells for coins, 2 for diamonds, and 3 offers both. Below
                // unlocklevel, type 3 offers only diamonds and shows the lock label.
                switch (carprice[currentCar].buytype)
                {
                    case 1:
                        uimoneyprice.text = "" + carprice[currentCar].coin;
                        NGUITools.SetActive(MoneyBuyBtn.gameObject, true);
                        NGUITools.SetActive(DiamondBuyBtn.gameObject, false);
                        NGUITools.SetActive(uilockflag, false);
                        break;
                    case 2:
                        uidiamondprice.text = "" + carprice[currentCar].gem;
                        NGUITools.SetActive(MoneyBuyBtn.gameObject, false);
                        NGUITools.SetActive(DiamondBuyBtn.gameObject, true);
                        NGUITools.SetActive(uilockflag, false);
                        break;
                    case 3:
                        if (GetLevelnum() < carprice[currentCar].unlocklevel)
                        {
                            uilocklabel.text = "Unlocked at level " + carprice[currentCar].unlocklevel;
                            uidiamondprice.text = "" + carprice[currentCar].gem;
                            NGUITools.SetActive(MoneyBuyBtn.gameObject, false);
                            NGUITools.SetActive(DiamondBuyBtn.gameObject, true);
                            NGUITools.SetActive(uilockflag, true);

                        }
                        else
                        {
                            uimoneyprice.text = "" + carprice[currentCar].coin;
                            uidiamondprice.text = "" + carprice[currentCar].gem;
                            NGUITools.SetActive(MoneyBuyBtn.gameObject, true);
                            NGUITools.SetActive(DiamondBuyBtn.gameObject, true);
                            NGUITools.SetActive(uilockflag, false);
                        }
                        break;
                }
                NGUITools.SetActive(ColorBtn.gameObject, false);
                NGUITools.SetActive(SaleBuyBtn.gameObject, false);
            }
        }
    }

    //点击购买车辆按钮
    public void OnClickMoneyBuyBtn(GameObject btn)
    {
        // isMoneyCur picks the coin branch in buycarfun. The popup's third argument is 1 for coin
        // prices and 2 for diamond prices, as in selectColor.
        MonoInstance<AudioController>.instance.play(AudioType.UI_BTN);
        isMoneyCur = true;
        uistate = UISTATE.BUYCAR;
        curmainuistate = MAINUISTATE.POPCHOICE;
        premainuistate = MAINUISTATE.GAREGEUI;
        popupUIController.instance.popchoicewinAppear(carprice[currentCar].coin, uistate,1);
    }

    public void OnClickSaleBuyBtn(GameObject btn)
    {
        MonoInstance<AudioController>.instance.play(AudioType.UI_BTN);
        // isMoneyCur false, together with the sale check in buycarfun, charges saleprice instead
        // of the car's gem price.
        isMoneyCur = false;
        uistate = UISTATE.BUYCAR;
        curmainuistate = MAINUISTATE.POPCHOICE;
        premainuistate = MAINUISTATE.GAREGEUI;
        popupUIController.instance.popchoicewinAppear(saleprice, uistate, 2);
    }

    public void OnClickDiamondBuyBtn(GameObject btn)
    {
        MonoInstance<AudioController>.instance.play(AudioType.UI_BTN);
        isMoneyCur = false;
        uistate = UISTATE.BUYCAR;
        curmainuistate = MAINUISTATE.POPCHOICE;
        premainuistate = MAINUISTATE.GAREGEUI;
        popupUIController.instance.popchoicewinAppear(carprice[currentCar].gem, uistate, 2);
    }

    /// <summary>
    /// Runs when the car purchase is confirmed, checking the balance again. The branch is chosen by
    /// coins, by the active sale, or by diamonds.
    /// </summary>
    public void buycarfun()
    {
       
        if (isMoneyCur)
        {
            // A successful purchase returns to the garage, unlocks the car, saves and refreshes
            // the buttons. A failed one opens the matching shop and leaves premainuistate at the
            // garage.
            if (Money>= carprice[currentCar].coin)
            {
                MonoInstance<AudioController>.instance.play(AudioType.UI_BUY);
                this.curmainuistate = this.premainuistate;
                this.premainuistate = MAINUISTATE.POPCHOICE;
                Money = Money - carprice[currentCar].coin;
                carinfo[currentCar].isLock = 0;
                SaveData();
                saveCarinfo();
                CarinfoChange();
                Platform.flurryEvent_pay_car(currentCar + 1, 0);
            }
            else
            {

                curmainuistate = MAINUISTATE.MONEYUI;
                popupUIController.instance.popbuymoneywinAppear();
            }
        }
        else if(currentCar==OnSaleCarNum&&isshowsale==1)
        {
            // Buying the sale car also ends the sale at once and hides the badge.
            if (Diamond >= saleprice)
            {
                MonoInstance<AudioController>.instance.play(AudioType.UI_BUY);
                this.curmainuistate = this.premainuistate;
                this.premainuistate = MAINUISTATE.POPCHOICE;
                Diamond = Diamond - saleprice;
                carinfo[currentCar].isLock = 0;
                this.isshowsale = 0;
                PlayerPrefs.SetInt("isshowsale", 0);
                saledisappear();
                SaveData();
                saveCarinfo();
                CarinfoChange();
                Platform.flurryEvent_pay_timeoffer();
                Platform.flurryEvent_pay_car(currentCar + 1, 1);
            }

            else
            {

                curmainuistate = MAINUISTATE.DIAMONDUI;
                popupUIController.instance.popbuydiamondwinAppear();
            }
        }
        else
        {
            if (Diamond >= carprice[currentCar].gem)
            {
                MonoInstance<AudioController>.instance.play(AudioType.UI_BUY);
                this.curmainuistate = this.premainuistate;
                this.premainuistate = MAINUISTATE.POPCHOICE;
                Diamond = Diamond - carprice[currentCar].gem;
                carinfo[currentCar].isLock = 0;
                SaveData();
                saveCarinfo();
                CarinfoChange();
                Platform.flurryEvent_pay_car(currentCar + 1, 1);
            }
            else
            {
                curmainuistate = MAINUISTATE.DIAMONDUI;
                popupUIController.instance.popbuydiamondwinAppear();
            }
        }
        uistate = UISTATE.NONE;
        isclickbuy = 0;
    }
    #endregion
    #region 车属性数据变化
    public void showCarinfo()
    {
        // Normalises each attribute to a 0–1 bar: speed (v − 40) / 80, so 80 gives 0.5;
        // acceleration (a − 100) / 250; steering (s − 8) / 12. Each frame the bar moves a
        // deltaTime × 2 share of the way toward its target.
        uimaxspeed.fillAmount = Mathf.Lerp(uimaxspeed.fillAmount,(float)(carinfo[currentCar].maxspeed - 40)/ 80, Time.deltaTime*2);
        uiacc.fillAmount = Mathf.Lerp(uiacc.fillAmount,(float)(carinfo[currentCar].acc - 100)/ 250, Time.deltaTime * 2);
        uisteer.fillAmount = Mathf.Lerp(uisteer.fillAmount, (float)(carinfo[currentCar].steerangle - 8) / 12, Time.deltaTime * 2);
        // The limit bars use the same scales with the car's selfmax values.
        uimaxspeedlimit.fillAmount = Mathf.Lerp(uimaxspeedlimit.fillAmount, (float)(cardata[currentCar].attaingeldata[0].selfmax - 40) / 80, Time.deltaTime * 2);
        uiacclimit.fillAmount = Mathf.Lerp(uiacclimit.fillAmount, (float)(cardata[currentCar].attaingeldata[1].selfmax - 100) / 250, Time.deltaTime * 2);
        uisteerlimit.fillAmount = Mathf.Lerp(uisteerlimit.fillAmount, (float)(cardata[currentCar].attaingeldata[2].selfmax - 8) / 12, Time.deltaTime * 2);
    }

    /// <summary>
    /// Changes diamonds and the label without saving; a later SaveData persists the value.
    /// </summary>
    public void showdiamonddata(int addnum)
    {
        this.Diamond += addnum;
        this.DiamondLabel.text = System.String.Format("{0:N0}", this.Diamond);
    }
    /// <summary>
    /// Changes money and the label without saving.
    /// </summary>
    public void showmoneydata(int addnum)
    {
        this.Money += addnum;
        this.MoneyLabel.text = System.String.Format("{0:N0}", this.Money);
    }

	/// <summary>
	/// Adds money and saves immediately.
	/// </summary>
	public void moneyadd(int num)
	{
		this.Money+=num;
		this.SaveData();
		
	}
	
	/// <summary>
	/// Spends money only if the balance covers it, and saves. It returns false and changes nothing
	/// otherwise.
	/// </summary>
	public bool moneysub(int num)
	{
		if(this.Money>=num)
		{
			this.Money-=num;
			this.SaveData();
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Adds diamonds and saves immediately.
	/// </summary>
	public void diamondadd(int num)
	{
		this.Diamond+=num;
		this.SaveData();
	}
	
	/// <summary>
	/// Spends diamonds only if the balance covers it, and saves. It returns false and changes
	/// nothing otherwise.
	/// </summary>
	public bool diamondsub(int num)
	{
		if(this.Diamond>=num)
		{
			this.Diamond-=num;
			this.SaveData();
			return true;
		}
		return false;
	}
    #endregion

    #region 一些广告和统计
    public void showADFeatureView()
    {
        // Shows the feature-view ad in the middle position; hideADFeatureView removes it.
        Platform.showFeatureView(FeatureViewPosType.MIDDLE);
        
    }

    public void hideADFeatureView()
    {
        Platform.hideFeatureView();
    }
    #endregion

    #region 颜色选择
    public void OnClickcolorsBtn(GameObject btn)
    {
        // Maps "color1" to "color6" onto swatches 0 to 5.
        switch (btn.name)
        {
            case "color1":
                this.selectColor(0);
                break;
            case "color2":
                this.selectColor(1);
                break;
            case "color3":
                this.selectColor(2);
                break;
            case "color4":
                this.selectColor(3);
                break;
            case "color5":
                this.selectColor(4);
                break;
            case "color6":
                this.selectColor(5);
                break;
        }

    }

    public void selectColor(int tempcolor)
    {
        this.currentcolor = tempcolor;

        // An owned colour different from the current one is applied to the car's shared material
        // and saved. Clicking the current colour does nothing.
        if (colorinfo[currentCar].colorLock[tempcolor] == 0)
        {
            if (colorinfo[currentCar].currentColor != this.currentcolor)
            {
                CarsMaterials[currentCar].SetColor("_Color", carcolorsdata[currentCar].carcolors[this.currentcolor]);
                colorinfo[currentCar].currentColor = tempcolor;
                this.savecolorinfo();
                this.colorSelectObj.parent = this.colorsBtn[tempcolor].transform;
                colorSelectObj.localPosition = new Vector3(0, 0, 0);
                colorSelectObj.localScale = new Vector3(1, 1, 1);
                MonoInstance<AudioController>.instance.play(AudioType.UI_Paint);
            }
        }
        else if (carcolorsdata[currentCar].colorprice[currentcolor].buytype == 1)
        {
            buycolortype = 1;
            buycolornum = carcolorsdata[currentCar].colorprice[currentcolor].coin;
            if (Money >= buycolornum)
            {
                MonoInstance<AudioController>.instance.play(AudioType.UI_BTN);
                uistate = UISTATE.BUYCOLOR;
                curmainuistate = MAINUISTATE.POPCHOICE;
                premainuistate = MAINUISTATE.PAINTUI;
                popupUIController.instance.popchoicewinAppear(buycolornum, uistate, buycolortype);


            }
            else
            {
                curmainuistate = MAINUISTATE.POPPOINT;
                premainuistate = MAINUISTATE.PAINTUI;
                popupUIController.instance.poppointoutwinAppear(true);

            }

        }
        else if (carcolorsdata[currentCar].colorprice[currentcolor].buytype == 2)
        {
            buycolortype = 2;
            buycolornum = carcolorsdata[currentCar].colorprice[currentcolor].gem;
            if (Diamond >= buycolornum)
            {
                MonoInstance<AudioController>.instance.play(AudioType.UI_BTN);
                uistate = UISTATE.BUYCOLOR;
                curmainuistate = MAINUISTATE.POPCHOICE;
                premainuistate = MAINUISTATE.PAINTUI;
                popupUIController.instance.popchoicewinAppear(buycolornum, uistate, buycolortype);
            }
            else
            {
                curmainuistate = MAINUISTATE.POPPOINT;
                premainuistate = MAINUISTATE.PAINTUI;
                popupUIController.instance.poppointoutwinAppear(false);
            }

        }

    }

    /// <summary>
    /// Runs when the colour purchase is confirmed, using currentcolor, buycolortype and buycolornum
    /// as selectColor set them. It unlocks and pays through moneysub or diamondsub, which also
    /// save.
    /// </summary>
    public void buycolorfun()
    {

        duihaoFlag[currentcolor].enabled = true;
        priceFlag[currentcolor].gameObject.SetActive(false);
        colorinfo[currentCar].colorLock[currentcolor] = 0;
        if (buycolortype == 1)
        {
            this.moneysub(buycolornum);
        }
        if (buycolortype == 2)
        {
            this.diamondsub(buycolornum);
        }
        // The bought colour is applied, saved as current, and the marker moves to it, as in an
        // owned-colour selection.
        CarsMaterials[currentCar].SetColor("_Color", carcolorsdata[currentCar].carcolors[this.currentcolor]);
        colorinfo[currentCar].currentColor = currentcolor;
        this.savecolorinfo();
        colorSelectObj.parent = colorsBtn[currentcolor].transform;
        colorSelectObj.localPosition = new Vector3(0, 0, 0);
        colorSelectObj.localScale = new Vector3(1, 1, 1);

        uistate = UISTATE.NONE;
        isclickbuy = 0;

        MonoInstance<AudioController>.instance.play(AudioType.UI_Paint);
        Platform.flurryEvent_pay_car_color(currentCar + 1, currentcolor + 1);
        
    }

    /// <summary>
    /// Garage to paint screen. colorbegin fills the swatches once the fade has covered the screen.
    /// </summary>
    public void OnClickColorBtn(GameObject btn)
    {
        MonoInstance<AudioController>.instance.play(AudioType.UI_BTN);
        curmainuistate = MAINUISTATE.PAINTUI;
        premainuistate = MAINUISTATE.GAREGEUI;
        appearUI = colorUI;
        disappearUI = carUI;
        BlackScreen.PlayForward();
        Invoke("blackappear", 0.5f);
        Invoke("colorbegin", 0.5f);
    }

    /// <summary>
    /// Refreshes the achievement list and shows the exclamation badge while any reward is
    /// unclaimed.
    /// </summary>
    public void showachievementinfo()
    {
        AchievementController.instance.showAchievement();
        AchiTanhanFlag.enabled = AchievementController.instance.ishavenotclaim;
    }

    /// <summary>
    /// Paint screen back to the garage. CarinfoChange runs after the fade to reset the buttons.
    /// </summary>
    public void OnClickColorBackBtn(GameObject btn)
    {
        MonoInstance<AudioController>.instance.play(AudioType.UI_BTN);
        curmainuistate = MAINUISTATE.GAREGEUI;
        premainuistate = MAINUISTATE.PAINTUI;
        appearUI = carUI;
        disappearUI = colorUI;
        BlackScreen.PlayForward();
        Invoke("blackappear", 0.5f);
        Invoke("CarinfoChange", 0.5f);
        
    }

    /// <summary>
    /// Garage to main screen: refreshes the achievement badge, removes the showcase car and hides
    /// the bar after the fade.
    /// </summary>
    public void OnclickcarbackBtn(GameObject btn)
    {
        MonoInstance<AudioController>.instance.play(AudioType.UI_BTN);
        curmainuistate = MAINUISTATE.MAINUI;
        premainuistate = MAINUISTATE.GAREGEUI;
        appearUI = mainUI;
        disappearUI = carUI;
        BlackScreen.PlayForward();
        Invoke("blackappear", 0.5f);
        Invoke("showachievementinfo", 0.5f);
        Invoke("CarsceneDis", 0.5f);
        Invoke("updownuidisappear", 0.5f);
    }

    #endregion
    #endregion
    #region Achievement
    /// <summary>
    /// Shows an ad and opens achievements from the garage, so going back returns to the garage.
    /// </summary>
    public void OnClickachievementBtn(GameObject btn)
    {
        RiseSdk.Instance.ShowAd("custom");
        MonoInstance<AudioController>.instance.play(AudioType.UI_BTN);
        curmainuistate = MAINUISTATE.ACHIEVEMENTUI;
        premainuistate = MAINUISTATE.GAREGEUI;
        appearUI = achievementUI;
        disappearUI = carUI;
        BlackScreen.PlayForward();
        Invoke("blackappear", 0.5f);
        Invoke("showachievementinfo", 0.5f);
        Invoke("updownuiappear", 0.5f);
    }

    /// <summary>
    /// Returns from achievements to the garage and refreshes the badge after the fade.
    /// </summary>
    public void OnClickachievementbackBtn(GameObject btn)
    {
        MonoInstance<AudioController>.instance.play(AudioType.UI_BTN);
        Curvemove.instance.disablefun();
        curmainuistate = MAINUISTATE.GAREGEUI;
        premainuistate = MAINUISTATE.ACHIEVEMENTUI;
        appearUI = carUI;
        disappearUI = achievementUI;
        BlackScreen.PlayForward();
        Invoke("blackappear", 0.5f);
        Invoke("showachievementinfo", 0.5f);
        Invoke("updownuiappear", 0.5f);
    }
    #endregion


    #region 一些数学计算
    /// <summary>
    /// Current 1-based player level, derived from total experience.
    /// </summary>
    public int GetLevelnum()
    {
        return (int)GetLevelExp(Exprience).x;
    }

    /// <summary>
    /// Subtracts the thresholds of levels 1 to 24 in order until the rest no longer covers the next
    /// one. If LevelExp began 100, 200, for example, 250 experience gives (2, 150), and exactly 100
    /// gives (2, 0). Passing all 24 gives (25, 0).
    /// </summary>
    public Vector2 GetLevelExp(int exp)
    {
        Vector2 temp = new Vector2(0, 0);
        int i;
        for (i = 0; i < 24; i++)
        {
            if (exp - LevelExp[i] >= 0)
            {
                exp -= LevelExp[i];
            }
            else
            {
                temp.x = i + 1;
                temp.y = exp;
                break;
            }
        }
        if (i == 24)
        {
            temp.x = 25;
            temp.y = 0;
        }
        return temp;
    }
    #endregion

    /// <summary>
    /// 0 refreshes the speed window, 1 acceleration, 2 steering. Any other value does nothing.
    /// </summary>
    public void Upgrade_Info_update(int attIndex)
    {
        switch (attIndex)
        {
            case 0:
                speed_info_change();
                break;
            case 1:
                acc_info_change();
                break;
            case 2:
                steer_info_change();
                break;
        }
    }

    /// <summary>
    /// Same bar scales as showCarinfo but eases faster (deltaTime × 3). It runs only while an
    /// upgrade window is open.
    /// </summary>
    public void upGradeShow()
    {
        fore_speed.fillAmount = Mathf.Lerp(fore_speed.fillAmount, (float)(carinfo[currentCar].maxspeed - 40) / 80,Time.deltaTime*3);
        fore_acc.fillAmount = Mathf.Lerp(fore_acc.fillAmount, (float)(carinfo[currentCar].acc - 100) / 250, Time.deltaTime * 3);
        fore_steer.fillAmount = Mathf.Lerp(fore_steer.fillAmount, (float)(carinfo[currentCar].steerangle - 8) / 12, Time.deltaTime * 3);
        limit_speed.fillAmount = Mathf.Lerp(limit_speed.fillAmount, (float)(cardata[currentCar].attaingeldata[0].selfmax - 40) / 80, Time.deltaTime * 3);
        limit_acc.fillAmount = Mathf.Lerp(limit_acc.fillAmount, (float)(cardata[currentCar].attaingeldata[1].selfmax - 100) / 250, Time.deltaTime * 3);
        limit_steer.fillAmount = Mathf.Lerp(limit_steer.fillAmount, (float)(cardata[currentCar].attaingeldata[2].selfmax - 8) / 12, Time.deltaTime * 3);
    }
}
