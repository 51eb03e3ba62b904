/*
 * Holds one color per button, which PlayerColorController assigns and reads back on clicks.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonColorController : MonoBehaviour
{
    public Color myColor;
    void Start()
    {
        
    }

    public void PickColor()
    {
    }

    void Update()
    {
        
    }
}
