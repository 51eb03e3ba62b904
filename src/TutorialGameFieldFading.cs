using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Fades the tutorial tiles in by raising alpha 0.03 every 0.05 s, about 34 ticks.
/// </summary>
public class TutorialGameFieldFading : MonoBehaviour
{
    public GameObject[] Tiles;
    private float alpha = 0;

    // Start is called before the first frame update
    void Start()
    {
    }

    public IEnumerator Fading()
    {
        while (alpha < 1)
        {
            alpha += 0.03f;
            foreach (GameObject o in Tiles)
            {
                // Color takes components from 0 to 1, so 255 clamps to white and only alpha
                // changes.
                Color col = new Color(255, 255, 255, alpha);
                o.GetComponent<SpriteRenderer>().color = col;
            }
            yield return new WaitForSeconds(0.05f);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
