/// <summary>
/// GameController indexes modecontrollers by this value, TAKEOUT 0 to GUIDE 5.
/// </summary>
public enum GAMEMODE
{
    TAKEOUT,
    EXPRESS,
    UBER,
    TAXI,
    FREE,
    GUIDE
}
