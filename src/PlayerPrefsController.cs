/*
 * Mirrors the saved game in public fields and moves them to and from PlayerPrefs in matching Read
 * and Save pairs: wallet and progress, the quest board, car stats, paint, and the daily bonus with
 * its counters. Each pair must use the same key strings, or a value written under one key is read
 * back as the field's default. The class has no Awake of its own, so the fields hold their
 * inspector values until a caller runs the Read methods. None of the methods calls
 * PlayerPrefs.Save, so their writes reach disk when Unity flushes PlayerPrefs.
 */
using UnityEngine;

/// <summary>
/// Keeps the saved game state. The public fields start with the fresh-install values (set in the
/// inspector, here from the data file); each Read copies the saved values over them, and a key not
/// saved yet leaves its field at the starting value. Arrays of structs are saved field by field
/// under indexed keys.
/// </summary>
public class PlayerPrefsController : MonoInstance<PlayerPrefsController>
{
    // Wallet, progress and settings (Read / Save).
    public int energy;
    public int MoneyAmount;
    public int DiamondNum;
    public int experience;
    /// <summary>
    /// GameUIControllerNew sets the FirstTime and modefirsttime keys to 0 directly, so these fields
    /// see that only after the next Read, and Save writes the fields' values over those keys.
    /// </summary>
    public int FirstTime;
    public int modefirsttime;
    /// <summary>
    /// Saved under the key "SelectCar", not under the field's name.
    /// </summary>
    public int CurrentCar;
    public int isfirstclickmoregame;
    public int CarControllerType;
    public int MusicState;
    public int SfxState;
    public int isshowsale;
    public string salestarttime = "";
    public string energyDateTime = "";

    // Quest board (ReadDayTask / SaveDayTask).
    public GameModeInf[] dailytask = new GameModeInf[8];
    /// <summary>
    /// One value per quest slot, saved with that slot under its own indexed key.
    /// </summary>
    public int[] taskdaojishi = new int[8];
    public int daojishiNUM;
    /// <summary>
    /// Starts as "0", and ReadDayTask and SaveDayTask also fall back to "0" when it is null.
    /// </summary>
    public string StartCompleteTime = "0";
    /// <summary>
    /// The slot of a task finished in the last game, -1 when none.
    /// </summary>
    public int FinishTaskNum = -1;

    // Cars and paint (ReadCarAttribute / SaveCarAttribute, ReadColors / SaveColors).
    public CarAttribute[] carattribute = new CarAttribute[8];
    /// <summary>
    /// Each entry's colorLock array needs a length before ReadColors runs, since that length
    /// decides which keys are read.
    /// </summary>
    public ColorAttribute[] coloratt = new ColorAttribute[8];

    // Daily bonus (readeverytask / saveeverytask) and the day's counters.
    public int[] dailyisComplete = new int[3];
    /// <summary>
    /// Two entries, and dtm holds a DAILYTASKSTATE as an int.
    /// </summary>
    public OnedayTask[] EverydayTask = new OnedayTask[2];
    public int intervaldaysnum;
    /// <summary>
    /// From here down are the day's counters, which readeverytask loads, savedaycounters writes and
    /// dailydataclear zeroes.
    /// </summary>
    public int distance;
    public int completetasknum;
    public int takepersonnum;
    public int takeouttasknum;
    public int takeoutnum;
    public int expresstasknum;
    public int expressnum;
    public int taskubernum;

    #region 钱包 进度 设置
    public void Read()
    {
        energy = PlayerPrefs.GetInt("energy", energy);
        MoneyAmount = PlayerPrefs.GetInt("MoneyAmount", MoneyAmount);
        DiamondNum = PlayerPrefs.GetInt("DiamondNum", DiamondNum);
        experience = PlayerPrefs.GetInt("experience", experience);
        FirstTime = PlayerPrefs.GetInt("FirstTime", FirstTime);
        modefirsttime = PlayerPrefs.GetInt("modefirsttime", modefirsttime);
        // The key "SelectCar" must match Save's key, not the field name.
        CurrentCar = PlayerPrefs.GetInt("SelectCar", CurrentCar);
        isfirstclickmoregame = PlayerPrefs.GetInt("isfirstclickmoregame", isfirstclickmoregame);
        // These lower-case keys differ from the field names, so any direct PlayerPrefs writer
        // elsewhere must use these exact strings.
        CarControllerType = PlayerPrefs.GetInt("carcontrollertype", CarControllerType);
        MusicState = PlayerPrefs.GetInt("musicstate", MusicState);
        SfxState = PlayerPrefs.GetInt("sfxstate", SfxState);
        isshowsale = PlayerPrefs.GetInt("isshowsale", isshowsale);
        // When the field is null and the key is missing, the field becomes "" instead of staying
        // null.
        salestarttime = PlayerPrefs.GetString("salestarttime", salestarttime ?? "");
        energyDateTime = PlayerPrefs.GetString("energyDateTime", energyDateTime ?? "");
    }

    /// <summary>
    /// Writes what ModeUIcontroller.SaveData hands over: wallet, progress, the car and the energy
    /// clock. The settings (music, sound, control type) and the sale keys are written by their own
    /// callers straight into PlayerPrefs, so Save leaves them alone rather than overwrite them with
    /// an older copy.
    /// </summary>
    public void Save()
    {
        PlayerPrefs.SetInt("energy", energy);
        PlayerPrefs.SetInt("MoneyAmount", MoneyAmount);
        PlayerPrefs.SetInt("DiamondNum", DiamondNum);
        PlayerPrefs.SetInt("experience", experience);
        PlayerPrefs.SetInt("FirstTime", FirstTime);
        PlayerPrefs.SetInt("modefirsttime", modefirsttime);
        PlayerPrefs.SetInt("SelectCar", CurrentCar);
        PlayerPrefs.SetInt("isfirstclickmoregame", isfirstclickmoregame);
        // salestarttime is left out here, while energyDateTime is saved with a null turned into
        // "".
        PlayerPrefs.SetString("energyDateTime", energyDateTime ?? "");
    }
    #endregion

    #region 任务栏
    public void ReadDayTask()
    {
        // The loop runs over a fixed 8 slots, so dailytask and taskdaojishi need at least 8
        // entries, or the indexing throws.
        for (int i = 0; i < 8; i++)
        {
            // GameModeInf is a struct, so task is a copy; the copy is stored back into the array
            // below, and without that the slot would keep its old values.
            GameModeInf task = dailytask[i];
            task.isComplete = PlayerPrefs.GetInt("taskisComplete" + i, task.isComplete);
            task.isLock = PlayerPrefs.GetInt("taskisLock" + i, task.isLock);
            task.tasklistindex = PlayerPrefs.GetInt("tasklistindex" + i, task.tasklistindex);
            // The enum is stored as its int, so TAXI is saved as 3, and the cast turns any saved
            // int back into a GAMEMODE.
            task.rgm = (GAMEMODE)PlayerPrefs.GetInt("taskrgm" + i, (int)task.rgm);
            task.modename = PlayerPrefs.GetString("taskmodename" + i, task.modename ?? "");
            task.needenergy = PlayerPrefs.GetInt("taskneedenergy" + i, task.needenergy);
            task.time = PlayerPrefs.GetInt("tasktime" + i, task.time);
            task.level = PlayerPrefs.GetInt("tasklevel" + i, task.level);
            dailytask[i] = task;
            // The slot's countdown value is read under its own indexed key, with the current entry
            // as the default.
            taskdaojishi[i] = PlayerPrefs.GetInt("taskdaojishi" + i, taskdaojishi[i]);
        }
        daojishiNUM = PlayerPrefs.GetInt("daojishiNUM", daojishiNUM);
        StartCompleteTime = PlayerPrefs.GetString("StartCompleteTime", StartCompleteTime ?? "0");
        // If this was never saved, the field keeps its starting value, -1 meaning no finished
        // slot.
        FinishTaskNum = PlayerPrefs.GetInt("FinishTaskNum", FinishTaskNum);
    }

    public void SaveDayTask()
    {
        // Same 8 slots and keys as ReadDayTask, so renaming a key here means renaming it there
        // too.
        for (int i = 0; i < 8; i++)
        {
            GameModeInf task = dailytask[i];
            PlayerPrefs.SetInt("taskisComplete" + i, task.isComplete);
            PlayerPrefs.SetInt("taskisLock" + i, task.isLock);
            PlayerPrefs.SetInt("tasklistindex" + i, task.tasklistindex);
            PlayerPrefs.SetInt("taskrgm" + i, (int)task.rgm);
            PlayerPrefs.SetString("taskmodename" + i, task.modename ?? "");
            PlayerPrefs.SetInt("taskneedenergy" + i, task.needenergy);
            PlayerPrefs.SetInt("tasktime" + i, task.time);
            PlayerPrefs.SetInt("tasklevel" + i, task.level);
            PlayerPrefs.SetInt("taskdaojishi" + i, taskdaojishi[i]);
        }
        PlayerPrefs.SetInt("daojishiNUM", daojishiNUM);
        PlayerPrefs.SetString("StartCompleteTime", StartCompleteTime ?? "0");
        PlayerPrefs.SetInt("FinishTaskNum", FinishTaskNum);
    }
    #endregion

    #region 车属性 颜色
    public void ReadCarAttribute()
    {
        // Unlike the quest board, this loops over the array's real length; keys join the car index
        // and the stat name, so car 2's top speed is "car2maxspeed".
        for (int i = 0; i < carattribute.Length; i++)
        {
            // A struct copy again, written back once all seven stats are read.
            CarAttribute car = carattribute[i];
            car.maxspeed = PlayerPrefs.GetInt("car" + i + "maxspeed", car.maxspeed);
            car.acc = PlayerPrefs.GetInt("car" + i + "acc", car.acc);
            car.steerangle = PlayerPrefs.GetInt("car" + i + "steerangle", car.steerangle);
            car.speedlv = PlayerPrefs.GetInt("car" + i + "speedlv", car.speedlv);
            car.acclv = PlayerPrefs.GetInt("car" + i + "acclv", car.acclv);
            car.steeranglelv = PlayerPrefs.GetInt("car" + i + "steeranglelv", car.steeranglelv);
            car.isLock = PlayerPrefs.GetInt("car" + i + "isLock", car.isLock);
            carattribute[i] = car;
        }
    }

    public void SaveCarAttribute()
    {
        for (int i = 0; i < carattribute.Length; i++)
        {
            CarAttribute car = carattribute[i];
            PlayerPrefs.SetInt("car" + i + "maxspeed", car.maxspeed);
            PlayerPrefs.SetInt("car" + i + "acc", car.acc);
            PlayerPrefs.SetInt("car" + i + "steerangle", car.steerangle);
            PlayerPrefs.SetInt("car" + i + "speedlv", car.speedlv);
            PlayerPrefs.SetInt("car" + i + "acclv", car.acclv);
            PlayerPrefs.SetInt("car" + i + "steeranglelv", car.steeranglelv);
            PlayerPrefs.SetInt("car" + i + "isLock", car.isLock);
        }
    }

    public void ReadColors()
    {
        for (int i = 0; i < coloratt.Length; i++)
        {
            // colorLock is indexed without a null check, so every entry needs its array set first;
            // car 1's colour 3 reads the key "car1colorLock3".
            for (int j = 0; j < coloratt[i].colorLock.Length; j++)
            {
                // Writing through coloratt[i] changes the stored array itself, so no write-back is
                // needed here.
                coloratt[i].colorLock[j] = PlayerPrefs.GetInt("car" + i + "colorLock" + j, coloratt[i].colorLock[j]);
            }
            coloratt[i].currentColor = PlayerPrefs.GetInt("car" + i + "currentColor", coloratt[i].currentColor);
        }
    }

    public void SaveColors()
    {
        for (int i = 0; i < coloratt.Length; i++)
        {
            // A car with a null colorLock saves only its currentColor.
            if (coloratt[i].colorLock != null)
            {
                for (int j = 0; j < coloratt[i].colorLock.Length; j++)
                {
                    PlayerPrefs.SetInt("car" + i + "colorLock" + j, coloratt[i].colorLock[j]);
                }
            }
            PlayerPrefs.SetInt("car" + i + "currentColor", coloratt[i].currentColor);
        }
    }
    #endregion

    #region 每日任务
    public void readeverytask()
    {
        // The loops use fixed counts of 3 and 2, which match the arrays' starting sizes.
        for (int i = 0; i < 3; i++)
        {
            dailyisComplete[i] = PlayerPrefs.GetInt("dailyisComplete" + i, dailyisComplete[i]);
        }
        for (int i = 0; i < 2; i++)
        {
            OnedayTask task = EverydayTask[i];
            task.dtm = PlayerPrefs.GetInt("EverydayTask" + i + "dtm", task.dtm);
            task.taskAmount = PlayerPrefs.GetInt("EverydayTask" + i + "taskAmount", task.taskAmount);
            task.rewardAmount = PlayerPrefs.GetInt("EverydayTask" + i + "rewardAmount", task.rewardAmount);
            task.iscomplete = PlayerPrefs.GetInt("EverydayTask" + i + "iscomplete", task.iscomplete);
            EverydayTask[i] = task;
        }
        // From here on, a missing key leaves each counter at its current value.
        intervaldaysnum = PlayerPrefs.GetInt("intervaldaysnum", intervaldaysnum);
        distance = PlayerPrefs.GetInt("distance", distance);
        completetasknum = PlayerPrefs.GetInt("completetasknum", completetasknum);
        takepersonnum = PlayerPrefs.GetInt("takepersonnum", takepersonnum);
        takeouttasknum = PlayerPrefs.GetInt("takeouttasknum", takeouttasknum);
        takeoutnum = PlayerPrefs.GetInt("takeoutnum", takeoutnum);
        expresstasknum = PlayerPrefs.GetInt("expresstasknum", expresstasknum);
        expressnum = PlayerPrefs.GetInt("expressnum", expressnum);
        taskubernum = PlayerPrefs.GetInt("taskubernum", taskubernum);
    }

    public void saveeverytask()
    {
        for (int i = 0; i < 3; i++)
        {
            PlayerPrefs.SetInt("dailyisComplete" + i, dailyisComplete[i]);
        }
        // Same keys as readeverytask, entry by entry.
        for (int i = 0; i < 2; i++)
        {
            OnedayTask task = EverydayTask[i];
            PlayerPrefs.SetInt("EverydayTask" + i + "dtm", task.dtm);
            PlayerPrefs.SetInt("EverydayTask" + i + "taskAmount", task.taskAmount);
            PlayerPrefs.SetInt("EverydayTask" + i + "rewardAmount", task.rewardAmount);
            PlayerPrefs.SetInt("EverydayTask" + i + "iscomplete", task.iscomplete);
        }
        PlayerPrefs.SetInt("intervaldaysnum", intervaldaysnum);
        // The day's counters go through the same helper dailydataclear uses, so both write
        // identical keys.
        savedaycounters();
    }

    /// <summary>
    /// The passengers taken today (the TAKENUM daily task counts them).
    /// </summary>
    public int gettakepersonnum()
    {
        // This is the value in memory, which matches the saved one only after readeverytask or a
        // save.
        return takepersonnum;
    }

    /// <summary>
    /// A new day: every counter of the day goes back to 0 and is saved.
    /// </summary>
    public void dailydataclear()
    {
        // Only the eight counters are zeroed; EverydayTask, dailyisComplete and intervaldaysnum
        // keep their values.
        distance = 0;
        completetasknum = 0;
        takepersonnum = 0;
        takeouttasknum = 0;
        takeoutnum = 0;
        expresstasknum = 0;
        expressnum = 0;
        taskubernum = 0;
        // The zeros are written at once, so the cleared day holds even if saveeverytask is not
        // called afterwards.
        savedaycounters();
    }

    void savedaycounters()
    {
        // This key list must match the counter keys readeverytask reads, one for one.
        PlayerPrefs.SetInt("distance", distance);
        PlayerPrefs.SetInt("completetasknum", completetasknum);
        PlayerPrefs.SetInt("takepersonnum", takepersonnum);
        PlayerPrefs.SetInt("takeouttasknum", takeouttasknum);
        PlayerPrefs.SetInt("takeoutnum", takeoutnum);
        PlayerPrefs.SetInt("expresstasknum", expresstasknum);
        PlayerPrefs.SetInt("expressnum", expressnum);
        PlayerPrefs.SetInt("taskubernum", taskubernum);
    }
    #endregion
}
