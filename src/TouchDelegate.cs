/*
 * Turns input into static events. Any key or click with a world Y below touchYMax raises
 * TouchDetected once the game has started, and Escape raises QuitDetected. Start caches a
 * Chartboost interstitial for the GameOver location.
 */
using UnityEngine;


public class TouchDelegate : MonoBehaviour
{

    private Ray ray;

    public float touchYMax;
    public float touchXMax;

    public delegate void onTouch();

    public static event onTouch TouchDetected;

    public static event onTouch QuitDetected;

    void Start()
    {
        ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.GameOver);
    }

    void Update()
    {

        if (Input.anyKeyDown)
        {
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);

            if (TouchDetected != null)
            {
                // The ray origin gives the world height of the press, which is the only coordinate
                // tested here.
                if (ray.origin.y < touchYMax)
                {
                    if (gameManager.gameStarted) {
                        TouchDetected();
                    }
                }

            }
        }

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (QuitDetected != null)
            {
                QuitDetected();
            }
        }


    }


}
