/// <summary>
/// Daily plays today's tiles in order; random plays the random tiles.
/// </summary>
public class GameType
{
    public enum TYPE { daily, random }
}
