/// <summary>
/// 游戏模式. The values go into UIController.mode, an int, so they are int constants rather than an
/// enum: 0 is the normal game and 1 the qualifying (ranked) game that UIController checks for.
/// </summary>
public static class GameMode
{
    public const int Normal = 0;
    public const int Qualifying = 1;
}
