/*
 * Builds a grid of fold blocks under this object and plays their animations as a staggered
 * transition. Start creates 80 blocks in rows of 10 and caches each block's Animation and the
 * SpriteRenderers on its second and third children. StartAnimation recolors those renderers and
 * schedules each block's Play with a delay that grows with its index, so it and UseTransition need
 * Start to have filled the caches first.
 */
using UnityEngine;
using System.Collections;

public class StartScreenFolder : MonoBehaviour
{
    private Animation[] _blocksAnimation;
    public float timeSleep;
    public float foldSpeed;

    public GameObject block;

    private int _gridSize = 256;
    private int _blockCount = 80;

    private int _rowLength = 10;

    public Color[] colorType;

    private Color _selectedColor;

    private SpriteRenderer[] ob1;
    private SpriteRenderer[] ob2;

    void Awake()
    {
        _blocksAnimation = new Animation[_blockCount];
        _selectedColor = colorType[0];
    }

    public void UseTransition(int type)
    {
        timeSleep = 0;
        foldSpeed = 80;
        transform.position = new Vector3(transform.position.x, transform.position.y, 200);
        // Type 0 picks the first color; any other value picks the second.
        _selectedColor = (type == 0) ? colorType[0] : colorType[1];
        StartAnimation();
    }

    IEnumerator Start()
    {

        float posY = 0;
        float posX = 0;

        ob1 = new SpriteRenderer[_blockCount];
        ob2 = new SpriteRenderer[_blockCount];

        for (int i = 0; i < _blockCount; i++)
        {
            // Every tenth block resets the column and moves up one row, so the first row already
            // sits at Y = 256.
            if (i % _rowLength == 0)
            {
                posX = 0;
                posY += _gridSize;
            }
            // posX counts columns and is scaled here, while posY is kept in world units.
            GameObject ob = (GameObject)Instantiate(block, new Vector3(posX * _gridSize, posY, 0), Quaternion.identity);
            ob.name = "FoldStart" + i;
            ob.transform.SetParent(this.gameObject.transform, false);
            ob1[i] = ob.transform.GetChild(1).GetComponent<SpriteRenderer>();
            ob2[i] = ob.transform.GetChild(2).GetComponent<SpriteRenderer>();
  
            ob1[i].color = _selectedColor;
            ob2[i].color = _selectedColor;

            posX++;

            _blocksAnimation[i] = ob.GetComponent<Animation>();

        }

        float time = 0.0f;

        while (time < timeSleep)
        {
            time += (Time.unscaledDeltaTime) / timeSleep;
            yield return null;
        }

    }
    public void StartAnimation()
    {

        for (int a = 0; a < _blockCount; a++)
        {
            ob1[a].color = _selectedColor;
            ob2[a].color = _selectedColor;
        }

        int rowNum = 0;
        int wrapcount = 0;
        bool startWrap = false;

        for (int i = 0; i < _blocksAnimation.Length; i++)
        {
            // From index 10 on, every row plays from its last column back to its first. For
            // example, i = 10 plays block 19 and i = 19 plays block 10, while the first row runs
            // left to right.
            if (i % _rowLength == 0 && i > 0)
            {
                startWrap = true;
                rowNum = i;
                wrapcount = 0;
            }

            if (!startWrap)
            {
                StartCoroutine(startFolder(_blocksAnimation[i], i));
            }
            else if (startWrap)
            {
                StartCoroutine(startFolder(_blocksAnimation[rowNum + (_rowLength - 1) - wrapcount], i));
                wrapcount += 1;
                if (wrapcount > _rowLength)
                {
                    StartCoroutine(startFolder(_blocksAnimation[rowNum], i));
                    startWrap = false;
                    wrapcount = 0;
                }
            }

        }
    }

    IEnumerator startFolder(Animation ob, int timeOffset)
    {
        // The int offset is divided by a float, so with foldSpeed 80 the block at index 40 starts
        // after 0.5 seconds.
        yield return new WaitForSeconds(timeOffset / foldSpeed);
        ob.Play();
    }



}
