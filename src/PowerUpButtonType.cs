/*
 * Tags a button object with the power-up kind it stands for.
 */
using UnityEngine;

public class PowerUpButtonType : MonoBehaviour {

    public PowerUp.EnumPowerUp PowerupButtonType;

}
