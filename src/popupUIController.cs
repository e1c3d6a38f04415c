/*
 * Runs a set of NGUI popup windows: a confirm dialog, a reward-ad prompt, the energy refill panel,
 * the daily bonus and task panel, options and credits. Every change of screen is recorded in the
 * state fields of ModeUIcontroller.instance. A window is shown by moving its transform to
 * appearPos and activating it, and hidden by moving it to disappearPos and deactivating it.
 * initBtn must run before the buttons respond, because it loads or regenerates the daily tasks and
 * attaches every click handler. Daily task progress and claim flags are loaded from
 * PlayerPrefsController.instance and written back to it.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Other scripts reach this controller through the static instance that Awake sets.
/// </summary>
public class popupUIController : MonoBehaviour
{
    [SerializeField]
    public UILabel contentText1;
    public UISprite midflag;
    public UILabel midnum;
    public UILabel contentText2;
    public Transform popchoicewin;
    public UIEventListener okbtn;
    public UIEventListener cancelbtn;
    public List<UISprite> adsitems;
    //********************************************

    public Transform popbuymoneywin;
    public UIEventListener buymoneybackbtn;
    public UIEventListener[] moneyItems;
    //********************************************
    
    public Transform popbuydiamondwin;
    public UIEventListener buydiamondbackbtn;
    public UIEventListener[] diamondItems;
    //********************************************

    public Transform popenergywin;
    public UIEventListener energycancelbtn;
    public UIEventListener buyenergybtn;
    public UILabel energyContentText;
    public UILabel energyBtnText;
    public UISprite energyslider;
    public UILabel energyprogresslabel;
    //********************************************
    
    public Transform poppointoutwin;
    public UIEventListener pointoutyesbtn;
    public UIEventListener pointoutcancelbtn;
    //********************************************

    public Transform dailytaskwin;
    public Animation daytaskAnima;
    public UIEventListener DailyBonusBtn;
    public UISprite dailyTanhaoFlag;
    public UIEventListener dayclosebtn;
    public UIEventListener dayoutclosebtn;
    public UISlider[] dailytaskSlider;
    public UILabel[] dailynumlabel;
    public UILabel[] dailyjieshaolebal;
    public UIEventListener[] dailyClaim;
    public UILabel[] progressLabel;
    public UISprite[] claimsprit;
    public UISprite[] claimGousprite;
    /// <summary>
    /// Two daily tasks: entry 0 drives panel row 1, and entry 1 drives row 2.
    /// </summary>
    public OnedayTask[] everydaytask = new OnedayTask[2];
    /// <summary>
    /// Claim flags per panel row (0 is the launch reward, 1 and 2 are the tasks); 1 means claimed
    /// and 0 means not yet claimed.
    /// </summary>
    public int[] isclaimreward = new int[3];
    public int launchrewardnum;
    /// <summary>
    /// Day count at which the tasks were last generated, compared against Platform.getintervaldays
    /// to detect a new day.
    /// </summary>
    public int intervaldaysnum;
    //********************************************
    
    public UIEventListener settingBtn;
    public Transform optionsUI;
    public UIEventListener MusicBtn;
    public UIEventListener SfxBtn;
    public UISprite musicselect;
    public UISprite sfxselect;
    public UIEventListener optionsCloseBtn;
    public UIEventListener CreditsBtn;
    /// <summary>
    /// Becomes true when a toggle has turned music off, matching a stored "musicstate" of 0.
    /// </summary>
    public bool musicison = false;
    public bool sfxison = false;
    public UIEventListener controllBtn;
    public UISprite selectsprite;
    /// <summary>
    /// True means slide control is selected, stored as "carcontrollertype" 1.
    /// </summary>
    public bool conishand = false;
    //********************************************
    
    public Transform CreditsUI;
    public UIEventListener creditsclosebtn;
	
	//********************************************
	private int[] denglureward = new int[] { 300,
		300, 300, 300, 300,
		300, 300 };
	/// <summary>
	/// Coin reward for the row 1 task, indexed by daily task mode 0 to 7.
	/// </summary>
	private int[] rewardamount1 = new int[] { 500,
		500, 500, 500, 500,
		500, 500, 500 };
	/// <summary>
	/// Diamond reward for the row 2 task, indexed by the same mode.
	/// </summary>
	private int[] rewardamount2 = new int[] { 2,
		2, 2, 2, 2,
		2, 2, 2 };
	/// <summary>
	/// Target count for the row 1 task per mode; taskamount2 holds exactly double each entry.
	/// </summary>
	private int[] taskamount1 = new int[] { 2000,
		2, 4, 1, 2,
		1, 2, 2 };
	private int[] taskamount2 = new int[] { 4000,
		4, 8, 2, 4,
		2, 4, 4 };
    /// <summary>
    /// Energy cap used both for the progress display and for the refill price.
    /// </summary>
    private int max_energy = 20;
	/// <summary>
	/// Minimum level needed for each task mode: modes 0 to 4 need 0, modes 5 and 6 need 2, and mode
	/// 7 needs 4.
	/// </summary>
	private int[] unlocklevel = new int[] { 0, 0, 0, 0, 0, 2, 2, 4 };
    /// <summary>
    /// Knob positions for the options toggles, where right marks the "off" side after a toggle.
    /// </summary>
    private Vector3 leftpos = new Vector3(-25, 0, 0);
    private Vector3 rightpos = new Vector3(25, 0, 0);
	private Vector3 appearPos = new Vector3(0, 0, 0);
    /// <summary>
    /// Parking position used together with deactivation to hide a window.
    /// </summary>
    private Vector3 disappearPos = new Vector3(2000, 2000, 0);
    /// <summary>
    /// Chooses whether the prompt's yes button requests the coin ad or the diamond ad.
    /// </summary>
    private bool ismoneynotenough = true;
    /// <summary>
    /// While true, Update refreshes the energy panel every frame.
    /// </summary>
    private bool isbuyenergy = false;
    private int temptime;
    /// <summary>
    /// Index into denglureward; the shown code only ever sets it to 0, so the launch reward reads
    /// entry 0 (300).
    /// </summary>
    private int denglutianshu;
	public static popupUIController instance; //自己的实例

	/// <summary>
	/// The first controller to wake becomes the shared instance, and later copies leave it
	/// unchanged.
	/// </summary>
	void Awake()
	{
		if (instance == null)
		{
			instance = this;
		}
	}

    /// <summary>
    /// Sets isbuyenergy so that Update starts calling energyTimeCon for the live countdown.
    /// </summary>
    public void popenergywinAppear()
    {
        isbuyenergy = true;
        popenergywin.localPosition = appearPos;
        NGUITools.SetActive(popenergywin.gameObject, true);
    }

    

    /// <summary>
    /// Clearing isbuyenergy stops the per-frame energy refresh.
    /// </summary>
    public void popenergywinDisappear()
    {
        isbuyenergy = false;
        popenergywin.localPosition = disappearPos;
        NGUITools.SetActive(popenergywin.gameObject, false);
    }

    /// <summary>
    /// Rebuilds the energy panel from ModeUIcontroller's current energy and recovery timer, and is
    /// called every frame while the panel is open.
    /// </summary>
    public void energyTimeCon()
    {

        // Full energy hides the buy button and clears isbuyenergy, which also ends the Update
        // polling.
        if (ModeUIcontroller.instance.AllEnergy >= max_energy)
        {
            energyslider.fillAmount = 1;
            energyprogresslabel.text = "" + max_energy + "/" + max_energy;
            energyContentText.text = "Energy is full!";
            NGUITools.SetActive(buyenergybtn.gameObject, false);
            isbuyenergy = false;
        }
        else
        {
            NGUITools.SetActive(buyenergybtn.gameObject, true);
            temptime = ModeUIcontroller.instance.energyRecoverTime;
            // Formats the seconds as minutes:seconds with a two-digit second field, so 125 becomes
            // "2:05" and 130 becomes "2:10".
            energyContentText.text = "next energy!\n" + temptime / 60 + ":";
            if (temptime % 60 >= 10)
            {
                energyContentText.text += temptime % 60;
            }
            else
            {
                energyContentText.text += "0" + temptime % 60;
            }
            // The button shows the missing units, which is also the diamond price in
            // OnClickbuyenergyBtn; with 14 of 20 energy it reads "6  fill the energy".
            energyBtnText.text = (max_energy - ModeUIcontroller.instance.AllEnergy) + "  fill the energy";
            // The cast to float keeps this from becoming integer division, so 14 of 20 fills 0.7
            // of the bar.
            energyslider.fillAmount = (float)ModeUIcontroller.instance.AllEnergy / max_energy;
            energyprogresslabel.text = "" + ModeUIcontroller.instance.AllEnergy + "/" + max_energy;
        }
    }

    /// <summary>
    /// ismoneynot is stored for the yes button: true requests the coin reward ad and false the
    /// diamond one.
    /// </summary>
    public void poppointoutwinAppear(bool ismoneynot)
    {
        ismoneynotenough = ismoneynot;
        poppointoutwin.localPosition = appearPos;
        NGUITools.SetActive(poppointoutwin.gameObject, true);
    }

    

    /// <summary>
    /// Fills the confirm dialog's two text lines from uis and shows it. flag 1 or 2 shows a
    /// currency icon with spendmoney beside it, each with its own sprite and size. Any other flag
    /// hides the icon and number and pulls the two lines closer together. A uis not listed in the
    /// switch leaves the previous text in place.
    /// </summary>
    public void popchoicewinAppear(int spendmoney, UISTATE uis, int flag)
    {
        switch (uis)
        {
            case UISTATE.BUYCAR:
                contentText1.text = "are U sure?";
                contentText2.text = "buy the car.";
                break;
            case UISTATE.DELTASK:
                contentText1.text = "Do U want to";
                contentText2.text = "give up the task?";
                break;
            case UISTATE.BUYTASK:
                contentText1.text = "are U sure?";
                contentText2.text = "buy a new task.";
                break;
            case UISTATE.BUYCOLOR:
                contentText1.text = "are U sure?";
                contentText2.text = "buy the color.";
                break;
            case UISTATE.UNLOCKTASK:
                contentText1.text = "are U sure?";
                contentText2.text = "unlock the task.";
                break;
        }
        if (flag == 1)
        {
            midflag.enabled = true;
            midnum.enabled = true;
            midflag.spriteName = "20029";
            midflag.SetDimensions(30, 28);
            midnum.text = "" + spendmoney;
            contentText1.transform.localPosition = new Vector3(0, 55, 0);
            contentText2.transform.localPosition = new Vector3(0, -15, 0);
        }
        else if (flag == 2)
        {
            midflag.enabled = true;
            midnum.enabled = true;
            midflag.spriteName = "20028";
            midflag.SetDimensions(36, 28);
            midnum.text = "" + spendmoney;
            contentText1.transform.localPosition = new Vector3(0, 55, 0);
            contentText2.transform.localPosition = new Vector3(0, -15, 0);
        }
        else
        {
            midflag.enabled = false;
            midnum.enabled = false;
            contentText1.transform.localPosition = new Vector3(0, 45, 0);
            contentText2.transform.localPosition = new Vector3(0, 10, 0);
        }
        popchoicewin.localPosition = appearPos;
        NGUITools.SetActive(popchoicewin.gameObject, true);
    }

    /// <summary>
    /// Reports acceptance by setting isclickbuy to 1, which ModeUIcontroller reads. Unlike cancel,
    /// this leaves the screen state alone and plays no sound.
    /// </summary>
    public void OnClickokBtn(GameObject btn)
    {
        ModeUIcontroller.instance.isclickbuy = 1;
        popchoicewin.localPosition = disappearPos;
        NGUITools.SetActive(popchoicewin.gameObject, false);
    }

    public void OnClickcancelBtn(GameObject btn)
    {
        MonoInstance<AudioController>.instance.play(AudioType.UI_BTN);
        // Returns to the screen that opened the dialog and records the dialog as the previous
        // state; isclickbuy 2 marks the refusal.
        ModeUIcontroller.instance.curmainuistate = ModeUIcontroller.instance.premainuistate;
        ModeUIcontroller.instance.premainuistate = MAINUISTATE.POPCHOICE;
        ModeUIcontroller.instance.isclickbuy = 2;
        popchoicewin.localPosition = disappearPos;
        NGUITools.SetActive(popchoicewin.gameObject, false);
    }

    /// <summary>
    /// Requests the reward ad chosen by ismoneynotenough and then closes the prompt at once. The
    /// currency is credited later, in OnFreeReward, only if the SDK reports a completed view.
    /// </summary>
    public void OnClickpointoutyesBtn(GameObject btn)
    {
        if (ismoneynotenough)
        {
            RiseSdk.Instance.ShowRewardAd((int)FreeAdType.Coins);
        }
        else
        {
            RiseSdk.Instance.ShowRewardAd((int)FreeAdType.Diamond);
        }

        OnClickpointoutcancelBtn(btn);
    }

    public void OnClickpointoutcancelBtn(GameObject btn)
    {
        // Same state swap as the other close handlers: the previous state becomes current, and
        // POPPOINT becomes the previous state.
        ModeUIcontroller.instance.curmainuistate = ModeUIcontroller.instance.premainuistate;
        ModeUIcontroller.instance.premainuistate = MAINUISTATE.POPPOINT;
        poppointoutwin.localPosition = disappearPos;
        NGUITools.SetActive(poppointoutwin.gameObject, false);
    }

    /// <summary>
    /// Opens the reward-ad prompt in coin mode rather than popbuymoneywin itself.
    /// </summary>
    public void popbuymoneywinAppear()
    {
        instance.poppointoutwinAppear(true);
    }

    public void popbuymoneywinDisappear()
    {
        popbuymoneywin.localPosition = disappearPos;
        NGUITools.SetActive(popbuymoneywin.gameObject, false);
    }

    /// <summary>
    /// Maps the six buttons "buysprite0" to "buysprite5" to billing ids 0 to 5; any other name does
    /// nothing.
    /// </summary>
    public void buymoneyitem(GameObject btn)
    {
        switch (btn.name)
        {
            case "buysprite0":
                changeMoney(0);
                break;
            case "buysprite1":
                changeMoney(1);
                break;
            case "buysprite2":
                changeMoney(2);
                break;
            case "buysprite3":
                changeMoney(3);
                break;
            case "buysprite4":
                changeMoney(4);
                break;
            case "buysprite5":
                changeMoney(5);
                break;
        }
    }

    /// <summary>
    /// When Platform.callBilling(id) returns false, the coins from Platform.COINS_ADD[id] are
    /// credited at once. When it returns true, nothing is credited here.
    /// </summary>
    public void changeMoney(int id)
    {
        if (!Platform.callBilling(id))
            ModeUIcontroller.instance.moneyadd(Platform.COINS_ADD[id]);
    }

    public void OnClickbuymoneybackBtn(GameObject btn)
    {
		MonoInstance<AudioController>.instance.play(AudioType.UI_BTN);
		ModeUIcontroller.instance.curmainuistate = ModeUIcontroller.instance.premainuistate;
        ModeUIcontroller.instance.premainuistate = MAINUISTATE.MONEYUI;
        popbuymoneywin.localPosition = disappearPos;
        NGUITools.SetActive(popbuymoneywin.gameObject, false);
        // Returning to the task screen also moves taskUI back to appearPos, so the task screen
        // shows again.
        if (ModeUIcontroller.instance.curmainuistate == MAINUISTATE.TASKUI)
        {
            ModeUIcontroller.instance.taskUI.localPosition = appearPos;
        }
    }

    /// <summary>
    /// Opens the reward-ad prompt in diamond mode rather than popbuydiamondwin itself.
    /// </summary>
    public void popbuydiamondwinAppear()
    {
        instance.poppointoutwinAppear(false);
    }

    public void popbuydiamondwinDisappear()
    {
        popbuydiamondwin.localPosition = disappearPos;
        NGUITools.SetActive(popbuydiamondwin.gameObject, false);
    }

    /// <summary>
    /// The same button names map to billing ids 6 to 11, so the diamond packs follow the coin packs
    /// in Platform's tables.
    /// </summary>
    public void buydiamonditem(GameObject btn)
    {
        switch (btn.name)
        {
            case "buysprite0":
                changeDiamond(6);
                break;
            case "buysprite1":
                changeDiamond(7);
                break;
            case "buysprite2":
                changeDiamond(8);
                break;
            case "buysprite3":
                changeDiamond(9);
                break;
            case "buysprite4":
                changeDiamond(10);
                break;
            case "buysprite5":
                changeDiamond(11);
                break;
        }
    }

    /// <summary>
    /// Credits diamonds using the same Platform.COINS_ADD table, at ids 6 to 11, when callBilling
    /// returns false.
    /// </summary>
    public void changeDiamond(int id)
    {
        if (!Platform.callBilling(id))
            ModeUIcontroller.instance.diamondadd(Platform.COINS_ADD[id]);
    }

    public void OnClickbuydiamondbackBtn(GameObject btn)
    {
		MonoInstance<AudioController>.instance.play(AudioType.UI_BTN);
		ModeUIcontroller.instance.curmainuistate = ModeUIcontroller.instance.premainuistate;
        ModeUIcontroller.instance.premainuistate = MAINUISTATE.DIAMONDUI;
        popbuydiamondwin.localPosition = disappearPos;
        NGUITools.SetActive(popbuydiamondwin.gameObject, false);
        if (ModeUIcontroller.instance.curmainuistate == MAINUISTATE.TASKUI)
        {
            ModeUIcontroller.instance.taskUI.localPosition = appearPos;
        }
    }

    /// <summary>
    /// Shows an ad, then opens the daily panel with its pop animation and makes MAINUI the state to
    /// return to.
    /// </summary>
    public void OnClickdaybonusBtn(GameObject btn)
    {
        RiseSdk.Instance.ShowAd("custom");

        MonoInstance<AudioController>.instance.play(AudioType.UI_BTN);
        ModeUIcontroller.instance.curmainuistate = MAINUISTATE.DAILYBONUS;
        ModeUIcontroller.instance.premainuistate = MAINUISTATE.MAINUI;
        NGUITools.SetActive(dailytaskwin.gameObject, true);
        daytaskAnima.Play("PopWinAnimation");
    }

    /// <summary>
    /// Claims the launch reward once per daily cycle: it marks row 0 as claimed, swaps the button
    /// for the tick, and refreshes the alert flag. It then adds denglureward[denglutianshu] coins,
    /// saves, and reports the bonus day to Platform.
    /// </summary>
    public void onclickdailyclaim0(GameObject btn)
    {
        if (isclaimreward[0] == 0)
        {
            MonoInstance<AudioController>.instance.play(AudioType.UI_BUY);
            isclaimreward[0] = 1;
            claimsprit[0].gameObject.SetActive(false);
            claimGousprite[0].enabled = true;
            // The alert flag must be refreshed after the flag is set, so that it only stays lit
            // while another reward is still waiting.
            dailyTanhaoFlag.enabled = checkdailycalim();
            ModeUIcontroller.instance.moneyadd(denglureward[denglutianshu]);
            savedailytask();

            Platform.SetBonusDay();
            Platform.flurryEvent_daily(Platform.GetBonusAlreadyGet());
        }
    }

    /// <summary>
    /// Only works when task 0 is complete and row 1 has not been claimed; it pays that task's
    /// reward in coins.
    /// </summary>
    public void onclickdailyclaim1(GameObject btn)
    {
        if (everydaytask[0].iscomplete == 1 && isclaimreward[1] == 0)
        {
            MonoInstance<AudioController>.instance.play(AudioType.UI_BUY);
            isclaimreward[1] = 1;
            claimsprit[1].gameObject.SetActive(false);
            claimGousprite[1].enabled = true;
            dailyTanhaoFlag.enabled = checkdailycalim();
            ModeUIcontroller.instance.moneyadd(everydaytask[0].rewardAmount);

            Platform.flurryEvent_daily_task(1);

            savedailytask();
        }
    }

    /// <summary>
    /// Only works when task 1 is complete and row 2 has not been claimed; it pays that task's
    /// reward in diamonds.
    /// </summary>
    public void onclickdailyclaim2(GameObject btn)
    {
        if (everydaytask[1].iscomplete == 1 && isclaimreward[2] == 0)
        {
            MonoInstance<AudioController>.instance.play(AudioType.UI_BUY);
            isclaimreward[2] = 1;
            claimsprit[2].gameObject.SetActive(false);
            claimGousprite[2].enabled = true;
            dailyTanhaoFlag.enabled = checkdailycalim();
            ModeUIcontroller.instance.diamondadd(everydaytask[1].rewardAmount);

            Platform.flurryEvent_daily_task(2);

            savedailytask();
        }
    }

    /// <summary>
    /// Returns true if any row can be claimed now: an unclaimed launch reward, or a completed task
    /// whose row has not been claimed.
    /// </summary>
    public bool checkdailycalim()
    {
        if (isclaimreward[0] == 0)
        {
            return true;
        }
        else if (everydaytask[0].iscomplete == 1 && isclaimreward[1] == 0)
        {
            return true;
        }
        else if (everydaytask[1].iscomplete == 1 && isclaimreward[2] == 0)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Both close buttons on the daily panel lead here; it returns to MAINUI and records DAILYBONUS
    /// as the previous state.
    /// </summary>
    public void closedayBtn(GameObject btn)
    {
        MonoInstance<AudioController>.instance.play(AudioType.UI_BTN);
        ModeUIcontroller.instance.curmainuistate = MAINUISTATE.MAINUI;
        ModeUIcontroller.instance.premainuistate = MAINUISTATE.DAILYBONUS;
        NGUITools.SetActive(dailytaskwin.gameObject, false);
    }

    public void OnClickenergycancelBtn(GameObject btn)
    {
        MonoInstance<AudioController>.instance.play(AudioType.UI_BTN);
        // Restores the screen that opened the energy panel and stops the per-frame refresh.
        ModeUIcontroller.instance.curmainuistate = ModeUIcontroller.instance.premainuistate;
        ModeUIcontroller.instance.premainuistate = MAINUISTATE.ENERGYUI;
        isbuyenergy = false;
        popenergywin.localPosition = disappearPos;
        NGUITools.SetActive(popenergywin.gameObject, false);
        if (ModeUIcontroller.instance.curmainuistate == MAINUISTATE.TASKUI)
        {
            ModeUIcontroller.instance.taskUI.localPosition = appearPos;
        }
    }

    /// <summary>
    /// Charges one diamond per missing energy unit, so 14 of 20 energy costs 6. On success it fills
    /// energy to the cap and saves. If diamondsub returns false, it opens the diamond screen
    /// instead.
    /// </summary>
    public void OnClickbuyenergyBtn(GameObject btn)
    {
        if (ModeUIcontroller.instance.diamondsub(max_energy - ModeUIcontroller.instance.AllEnergy))
        {
            MonoInstance<AudioController>.instance.play(AudioType.UI_BUY);
            ModeUIcontroller.instance.AllEnergy = max_energy;
            ModeUIcontroller.instance.SaveData();
            energyContentText.text = "Energy is full!";
            NGUITools.SetActive(buyenergybtn.gameObject, false);
        }
        else
        {
            ModeUIcontroller.instance.OnClickBuyDiamondBtn(null);
        }

    }

    /// <summary>
    /// Opens options from the main menu and records MAINUI so that settingClose can return there.
    /// </summary>
    public void settingUIAppear(GameObject btn)
    {
        MonoInstance<AudioController>.instance.play(AudioType.UI_BTN);
        ModeUIcontroller.instance.curmainuistate = MAINUISTATE.OPTIONSUI;
        ModeUIcontroller.instance.premainuistate = MAINUISTATE.MAINUI;
        optionsUI.localPosition = appearPos;
        NGUITools.SetActive(optionsUI.gameObject, true);
    }

    public void settingClose(GameObject btn)
    {
        MonoInstance<AudioController>.instance.play(AudioType.UI_BTN);
		ModeUIcontroller.instance.curmainuistate = MAINUISTATE.MAINUI;
        ModeUIcontroller.instance.premainuistate = MAINUISTATE.OPTIONSUI;
        optionsUI.localPosition = disappearPos;
        NGUITools.SetActive(optionsUI.gameObject, false);
    }

    /// <summary>
    /// Flips music and stores the result. From the "on" state this turns music off, moves the knob
    /// right, and stores "musicstate" 0. A second click turns music back on and stores 1. The click
    /// sound plays after the change, so it respects the new setting.
    /// </summary>
    public void changemusic(GameObject btn)
    {
        if (!musicison)
        {
            MonoInstance<AudioController>.instance.turnOffMusic();
            GlobalInf.ismusic = false;

            musicselect.transform.localPosition = rightpos;
        }
        else
        {
            MonoInstance<AudioController>.instance.turnOnMusic();
            GlobalInf.ismusic = true;

            musicselect.transform.localPosition = leftpos;
        }
        musicison = !musicison;
        //store
        if (musicison)
        {
            PlayerPrefs.SetInt("musicstate", 0);
        }
        else
        {
            PlayerPrefs.SetInt("musicstate", 1);
        }
        MonoInstance<AudioController>.instance.play(AudioType.UI_BTN);
    }

    /// <summary>
    /// Same toggle pattern for sound effects: the first click turns them off and stores "sfxstate"
    /// 0, and the click sound then follows the new setting.
    /// </summary>
    public void changesfx(GameObject btn)
    {
        if (!sfxison)
        {
            MonoInstance<AudioController>.instance.turnOffSound();
            GlobalInf.issfx = false;
            sfxselect.transform.localPosition = rightpos;
        }
        else
        {
            MonoInstance<AudioController>.instance.turnOnSound();
            GlobalInf.issfx = true;
            sfxselect.transform.localPosition = leftpos;
        }
        sfxison = !sfxison;
        //store
        if (sfxison)
        {
            PlayerPrefs.SetInt("sfxstate", 0);
        }
        else
        {
            PlayerPrefs.SetInt("sfxstate", 1);
        }
        MonoInstance<AudioController>.instance.play(AudioType.UI_BTN);
    }

    /// <summary>
    /// Switches the control scheme. From button mode the sprite is flipped on both axes and the
    /// mode becomes SLIDE. The choice is stored as 1 in both PlayerPrefsController and PlayerPrefs,
    /// and switching back stores 0.
    /// </summary>
    public void changeCon(GameObject btn)
    {
        if (!conishand)
        {
            selectsprite.flip = UISprite.Flip.Both;
            GlobalInf.carCtrlType = CARCTRLTYPE.SLIDE;
        }
        else
        {
            selectsprite.flip = UISprite.Flip.Nothing;
            GlobalInf.carCtrlType = CARCTRLTYPE.BUTTON;
        }
        conishand = !conishand;

        if (conishand)
        {
            PlayerPrefsController.instance.CarControllerType = 1;
            PlayerPrefs.SetInt("carcontrollertype", 1);// slide
        }
        else
        {
            PlayerPrefsController.instance.CarControllerType = 0;
            PlayerPrefs.SetInt("carcontrollertype", 0);// button
        }

        MonoInstance<AudioController>.instance.play(AudioType.UI_BTN);
    }
    /// <summary>
    /// Swaps options for credits and records OPTIONSUI as the previous state so that closing
    /// credits can return to it.
    /// </summary>
    public void Credits(GameObject btn)
    {
        MonoInstance<AudioController>.instance.play(AudioType.UI_BTN);
        ModeUIcontroller.instance.curmainuistate = MAINUISTATE.CREDITS;
        ModeUIcontroller.instance.premainuistate = MAINUISTATE.OPTIONSUI;
        optionsUI.localPosition = disappearPos;
        NGUITools.SetActive(optionsUI.gameObject, false);
        CreditsUI.localPosition = appearPos;
        NGUITools.SetActive(CreditsUI.gameObject, true);
    }
    
    /// <summary>
    /// Reverses Credits: options is shown again and the credits window is parked and deactivated.
    /// </summary>
    public void closeCreditsBtn(GameObject btn)
    {
        MonoInstance<AudioController>.instance.play(AudioType.UI_BTN);
        ModeUIcontroller.instance.curmainuistate = MAINUISTATE.OPTIONSUI;
        ModeUIcontroller.instance.premainuistate = MAINUISTATE.CREDITS;
        optionsUI.localPosition = appearPos;
        NGUITools.SetActive(optionsUI.gameObject, true);
        CreditsUI.localPosition = disappearPos;
        NGUITools.SetActive(CreditsUI.gameObject, false);
    }

    /// <summary>
    /// Draws one task row. tasknum is the panel row (1 or 2) and selects everydaytask[tasknum - 1].
    /// A task already marked complete shows full progress and either the tick or the claim button.
    /// Below target it shows partial progress; for example, 3 of 4 gives a slider of 0.75 and
    /// "3/4". Reaching the target marks the task complete and saves it at once, so the completion
    /// survives a restart.
    /// </summary>
    public void onedayinfo(int tasknum, int comtask, int taskamount, int rewardnum)
    {
        //get task info 
        if (everydaytask[tasknum - 1].iscomplete == 1)
        {
            dailytaskSlider[tasknum].value = 1;
            progressLabel[tasknum].text = string.Format("{0}/{0}", taskamount);
            if (isclaimreward[tasknum] == 1)
            {
                claimsprit[tasknum].gameObject.SetActive(false);
                claimGousprite[tasknum].enabled = true;
            }
            else
            {
                claimsprit[tasknum].gameObject.SetActive(true);
                claimsprit[tasknum].spriteName = "10014";
                claimGousprite[tasknum].enabled = false;
            }
        }
        else if (comtask < taskamount)
        {
            //task slider
            dailytaskSlider[tasknum].value = (float)comtask / taskamount;
            progressLabel[tasknum].text = string.Format("{0}/{1}", comtask, taskamount);
            claimsprit[tasknum].gameObject.SetActive(true);
            claimsprit[tasknum].spriteName = "10012";
            claimGousprite[tasknum].enabled = false;
        }
        else
        {
            everydaytask[tasknum - 1].iscomplete = 1;
            dailytaskSlider[tasknum].value = 1;
            progressLabel[tasknum].text = string.Format("{0}/{0}", taskamount);
            claimsprit[tasknum].gameObject.SetActive(true);
            claimsprit[tasknum].spriteName = "10014";
            claimGousprite[tasknum].enabled = false;
            savedailytask();
        }
        dailynumlabel[tasknum].text = string.Empty + rewardnum;
    }

    /// <summary>
    /// Draws the whole daily panel. Row 0 is the launch reward, which always shows 1/1. For each of
    /// the two tasks, the row text and the progress counter are chosen by the task's mode, and the
    /// counter comes from PlayerPrefsController. A mode that matches no case leaves that row
    /// unchanged.
    /// </summary>
    public void dailytaskshow()
    {
        //launch the game LOGIN
        dailytaskSlider[0].value = 1;
        progressLabel[0].text = string.Format("{0}/{0}", 1);
        denglutianshu = 0;
        dailynumlabel[0].text = string.Empty + denglureward[denglutianshu];
        dailyjieshaolebal[0].text = "Launch Game";
        if (isclaimreward[0] == 1)
        {
            claimsprit[0].gameObject.SetActive(false);
            claimGousprite[0].enabled = true;
        }
        else
        {
            claimsprit[0].gameObject.SetActive(true);
            claimsprit[0].spriteName = "10014";
            claimGousprite[0].enabled = false;
        }
        for (int i = 0; i < 2; i++)
        {
            switch (everydaytask[i].dtm)
            {
                case (int)DAILYTASKSTATE.DISTANCE:
                    dailyjieshaolebal[i + 1].text = "Driving " + everydaytask[i].taskAmount + " M,in the game";
                    onedayinfo(i + 1, PlayerPrefsController.instance.distance, everydaytask[i].taskAmount, everydaytask[i].rewardAmount);
                    break;
                case (int)DAILYTASKSTATE.TASKNUM:
                    dailyjieshaolebal[i + 1].text = "Finish " + everydaytask[i].taskAmount + " tasks,in the quest board";
                    onedayinfo(i + 1, PlayerPrefsController.instance.completetasknum, everydaytask[i].taskAmount, everydaytask[i].rewardAmount);
                    break;
                case (int)DAILYTASKSTATE.TAKENUM:
                    dailyjieshaolebal[i + 1].text = "Deliver " + everydaytask[i].taskAmount + " passenges,in delivery mode";
                    onedayinfo(i + 1, PlayerPrefsController.instance.gettakepersonnum(), everydaytask[i].taskAmount, everydaytask[i].rewardAmount);
                    break;
                case (int)DAILYTASKSTATE.TAKEOUTTASK:
                    dailyjieshaolebal[i + 1].text = "Complete " + everydaytask[i].taskAmount + " meal delivery tasks";
                    onedayinfo(i + 1, PlayerPrefsController.instance.takeouttasknum, everydaytask[i].taskAmount, everydaytask[i].rewardAmount);
                    break;
                case (int)DAILYTASKSTATE.TAKEOUTNUM:
                    dailyjieshaolebal[i + 1].text = "Delivery food for " + everydaytask[i].taskAmount + " persons";
                    onedayinfo(i + 1, PlayerPrefsController.instance.takeoutnum, everydaytask[i].taskAmount, everydaytask[i].rewardAmount);
                    break;
                case (int)DAILYTASKSTATE.EXPRESSTASK:
                    dailyjieshaolebal[i + 1].text = "Finish " + everydaytask[i].taskAmount + " express tasks";
                    onedayinfo(i + 1, PlayerPrefsController.instance.expresstasknum, everydaytask[i].taskAmount, everydaytask[i].rewardAmount);
                    break;
                case (int)DAILYTASKSTATE.EXPRESSNUM:
                    dailyjieshaolebal[i + 1].text = "Send express for " + everydaytask[i].taskAmount + " persons";
                    onedayinfo(i + 1, PlayerPrefsController.instance.expressnum, everydaytask[i].taskAmount, everydaytask[i].rewardAmount);
                    break;
                case (int)DAILYTASKSTATE.UBERTASK:
                    dailyjieshaolebal[i + 1].text = "Finish " + everydaytask[i].taskAmount + " online orders";
                    onedayinfo(i + 1, PlayerPrefsController.instance.taskubernum, everydaytask[i].taskAmount, everydaytask[i].rewardAmount);
                    break;
            }
        }
    }

    /// <summary>
    /// Loads the saved tasks, then regenerates them on a new day before drawing the panel. For
    /// example, if the saved day is 10 and Platform now reports 11, new tasks are created, the
    /// daily counters are cleared, 11 is stored, and everything is saved. Otherwise the saved tasks
    /// and claims are kept.
    /// </summary>
    public void dailytaskcontroll()
    {
        readdailytask();
        int new_day = Platform.getintervaldays();
        //try new day
        if (new_day - intervaldaysnum >= 1)
        {
            createdailytask();
            PlayerPrefsController.instance.dailydataclear();
            intervaldaysnum = new_day;
            savedailytask();
        }

        dailytaskshow();
        dailyTanhaoFlag.enabled = checkdailycalim();
    }

    /// <summary>
    /// Resets all three claim flags and moves each task to the next mode after its current one,
    /// wrapping around at 8. Locked modes are skipped. For example, with level 1 and a current mode
    /// of 4, modes 5, 6 and 7 are locked, so the choice wraps to mode 0 with a target of 2000 and a
    /// reward of 500. Row 1 takes its target and reward from taskamount1 and rewardamount1; row 2
    /// takes them from taskamount2 and rewardamount2.
    /// </summary>
    public void createdailytask()
    {
        int levelnum = ModeUIcontroller.instance.GetLevelnum();
        for (int i = 0; i < 3; i++)
        {
            isclaimreward[i] = 0;
        }

        int tempdailytaskmode = (everydaytask[0].dtm + 1) % 8;
        while (unlocklevel[tempdailytaskmode] > levelnum)
        {
            tempdailytaskmode = (tempdailytaskmode + 1) % 8;
        }
        everydaytask[0].dtm = tempdailytaskmode;
        everydaytask[0].taskAmount = taskamount1[tempdailytaskmode];
        everydaytask[0].rewardAmount = rewardamount1[tempdailytaskmode];
        everydaytask[0].iscomplete = 0;

        tempdailytaskmode = (everydaytask[1].dtm + 1) % 8;
        while (unlocklevel[tempdailytaskmode] > levelnum)
        {
            tempdailytaskmode = (tempdailytaskmode + 1) % 8;
        }
        everydaytask[1].dtm = tempdailytaskmode;
        everydaytask[1].taskAmount = taskamount2[tempdailytaskmode];
        everydaytask[1].rewardAmount = rewardamount2[tempdailytaskmode];
        everydaytask[1].iscomplete = 0;
    }

    /// <summary>
    /// readeverytask runs first so that the arrays copied next hold the stored values.
    /// </summary>
    public void readdailytask()
    {
        PlayerPrefsController.instance.readeverytask();
        for (int i = 0; i < 3; i++)
        {
            isclaimreward[i] = PlayerPrefsController.instance.dailyisComplete[i];
        }
        everydaytask[0] = PlayerPrefsController.instance.EverydayTask[0];
        everydaytask[1] = PlayerPrefsController.instance.EverydayTask[1];
        intervaldaysnum = PlayerPrefsController.instance.intervaldaysnum;
    }

    /// <summary>
    /// Copies the claim flags, both tasks and the generation day into PlayerPrefsController, then
    /// persists them with saveeverytask.
    /// </summary>
    public void savedailytask()
    {
        for (int i = 0; i < 3; i++)
        {
            PlayerPrefsController.instance.dailyisComplete[i] = isclaimreward[i];
        }
        PlayerPrefsController.instance.EverydayTask[0] = everydaytask[0];
        PlayerPrefsController.instance.EverydayTask[1] = everydaytask[1];
        PlayerPrefsController.instance.intervaldaysnum = intervaldaysnum;
        PlayerPrefsController.instance.saveeverytask();
    }

    /// <summary>
    /// Loads or regenerates the daily tasks first, then attaches every button handler. Handlers are
    /// added with += and are not removed in this file, so each call adds one more subscription to
    /// every button. The loop expects at least six entries in both moneyItems and diamondItems.
    /// </summary>
    public void initBtn()
    {
        dailytaskcontroll();
        okbtn.onClick += OnClickokBtn;
        cancelbtn.onClick += OnClickcancelBtn;
        buymoneybackbtn.onClick += OnClickbuymoneybackBtn;
        //********************************************
        buydiamondbackbtn.onClick += OnClickbuydiamondbackBtn;
        //********************************************
        energycancelbtn.onClick += OnClickenergycancelBtn;
        buyenergybtn.onClick += OnClickbuyenergyBtn;
        //********************************************
        pointoutyesbtn.onClick += OnClickpointoutyesBtn;
        pointoutcancelbtn.onClick += OnClickpointoutcancelBtn;
        //********************************************
        for (int i = 0; i < 6; i++)
        {
            moneyItems[i].onClick += buymoneyitem;
            diamondItems[i].onClick += buydiamonditem;
        }

        DailyBonusBtn.onClick += OnClickdaybonusBtn;
        dayclosebtn.onClick += closedayBtn;
        dayoutclosebtn.onClick += closedayBtn;
        //********************************************
        settingBtn.onClick += settingUIAppear;
        MusicBtn.onClick += changemusic;
        SfxBtn.onClick += changesfx;
        optionsCloseBtn.onClick += settingClose;
        CreditsBtn.onClick += Credits;
        controllBtn.onClick += changeCon;
        //********************************************
        dailyClaim[0].onClick += onclickdailyclaim0;
        dailyClaim[1].onClick += onclickdailyclaim1;
        dailyClaim[2].onClick += onclickdailyclaim2;
        //********************************************
        creditsclosebtn.onClick += closeCreditsBtn;
    }

    /// <summary>
    /// Removing the handler before adding it keeps exactly one subscription, even if the object is
    /// enabled several times.
    /// </summary>
    private void OnEnable()
    {
        RiseSdkListener.OnRewardAdEvent -= OnFreeReward;
        RiseSdkListener.OnRewardAdEvent += OnFreeReward;
    }

    private void OnDisable()
    {
        RiseSdkListener.OnRewardAdEvent -= OnFreeReward;
    }

    /// <summary>
    /// Credits the reward after a completed ad: 300 coins for the coin ad or 2 diamonds for the
    /// diamond ad. Other reward ids are only logged. A NoAds result is logged and nothing is
    /// credited.
    /// </summary>
    void OnFreeReward(RiseSdk.AdEventType result, int rewardId, string tag)
    {
        if (result == RiseSdk.AdEventType.Rewarded)
        {
            switch (rewardId)
            {
                case (int)FreeAdType.Coins:
                    ModeUIcontroller.instance.moneyadd(300);
                    break;
                case (int)FreeAdType.Diamond:
                    ModeUIcontroller.instance.diamondadd(2);
                    break;
            }
            Debug.LogError($"success: free coin: {rewardId}, {tag}");
        }
        else if (result == RiseSdk.AdEventType.NoAds)
        {
            Debug.LogError($"fails: free coin: {rewardId}, {tag}");
        }
    }

    /// <summary>
    /// Polls only while the energy panel is open, and energyTimeCon itself ends the polling once
    /// energy is full.
    /// </summary>
    private void Update()
    {
        if (isbuyenergy)
        {
            energyTimeCon();
        }
    }

    /// <summary>
    /// Clears the static reference only if it still points at this object, so destroying a
    /// duplicate leaves the active instance in place.
    /// </summary>
    void OnDestroy()
    {
        if (instance == this)
        {
            instance = null;
        }
    }
}
