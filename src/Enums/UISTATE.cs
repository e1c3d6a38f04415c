/// <summary>
/// Six UI states: NONE is 0, and the others run 1 to 5.
/// </summary>
public enum UISTATE
{
    NONE,
    BUYCAR,
    DELTASK,
    BUYTASK,
    BUYCOLOR,
    UNLOCKTASK
}
