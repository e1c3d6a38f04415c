/// <summary>
/// Ten sound kinds, numbered 0 to 9 in the order declared.
/// </summary>
public enum AudioType
{
    UI_BTN,
    UI_BUY,
    UI_SWITCHCAR,
    UI_Paint,
    UI_MENU,
    AI_TAXI_GIRL,
    AI_TAXI_BOY,
    CAR_CRASH_HUMAN,
    CRASH_GIRL,
    CRASH_BOY
}
