/// <summary>
/// The tile sets: one per weekday, in DayOfWeek's order, then the random one.
/// </summary>
public class EnumDay
{
    public enum dailyName { Sunday, Monday, Tuesday, Wednesday, Thursday, Friday, Saturday, RandomTile }
}
