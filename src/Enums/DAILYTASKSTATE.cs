/// <summary>
/// The eight daily task modes, in the order of popupUIController's tables.
/// </summary>
public enum DAILYTASKSTATE
{
    DISTANCE,
    TASKNUM,
    TAKENUM,
    TAKEOUTTASK,
    TAKEOUTNUM,
    EXPRESSTASK,
    EXPRESSNUM,
    UBERTASK
}
