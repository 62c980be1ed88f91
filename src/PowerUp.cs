/// <summary>
/// The first two values are no colour, so a coloured power-up's UI child is (int)powerUp - 2.
/// </summary>
public class PowerUp
{
    public enum EnumPowerUp { none, random, white, black, green, red, aqua, pink, blue }
}
