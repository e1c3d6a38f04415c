/// <summary>
/// PlayerCarState starts at FREE and sets it again on Awake.
/// </summary>
public enum PLAYERCARSTATE
{
    FREE,
    TAKEOUT
}
