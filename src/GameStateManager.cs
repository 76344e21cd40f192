/// <summary>
/// Knows the current game state.
/// </summary>
public class GameStateManager : SingletonNoMono<GameStateManager>
{
    public GameState pCurrentGS { get; set; }
}
