/*
 * Runs the opening screen once. It places the game objects and tints every folder image with one
 * color, then enables each animator in turn and removes itself. Color index 2 is used when
 * gameManager.NOADS is set.
 */
using UnityEngine;
using System.Collections;

public class StartScreen : MonoBehaviour {

    public gameManager gameManagerScript;

    public float timeSleep;

    public Animator[] Animations;

    public UnityEngine.UI.Image[] FoldersColor;

    [Range(0, 1)]
    public float folderSleep;

    public Color[] StartScreenColors;

    void Awake()
    {

    }

    IEnumerator Start()
    {
        gameManagerScript.PlaceObjects();

        int RndColor;

        if (gameManager.NOADS)
        {
            RndColor = 2;
        }else
        {
           // With int bounds Random.Range excludes the upper bound, so this yields 0 or 1 and
           // never the no-ads color.
           RndColor = Random.Range(0, 2);
        }

        for (int i = 0; i < FoldersColor.Length; i++)
        {
            FoldersColor[i].color = StartScreenColors[RndColor];
        }

        yield return new WaitForSeconds(timeSleep);

        int count = Animations.Length;
        int index = 0;
        while (index < count)
        {
            Animations[index].enabled = true;
            index++;
            yield return new WaitForSeconds(folderSleep);
        }

        float WaitSec = Animations[index - 1].GetCurrentAnimatorStateInfo(0).length;
        yield return new WaitForSeconds(WaitSec);

        DestroyThis();

    }

    public void DestroyThis()
    {
        Destroy(gameObject);
    }
}
