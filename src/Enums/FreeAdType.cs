/// <summary>
/// Two free-ad reward kinds: Coins is 0, Diamond is 1.
/// </summary>
public enum FreeAdType
{
    Coins,
    Diamond
}
