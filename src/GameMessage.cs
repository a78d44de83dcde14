/// <summary>
/// Event payload: which player it concerns, plus an on/off flag.
/// </summary>
public struct GameMessage
{
    public bool boolChange;
    public GameManager.Player player;

    public delegate void callBack();
}
