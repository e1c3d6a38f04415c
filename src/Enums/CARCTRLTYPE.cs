/// <summary>
/// Two car control schemes: BUTTON is 0 and SLIDE is 1.
/// </summary>
public enum CARCTRLTYPE
{
    BUTTON,
    SLIDE
}
