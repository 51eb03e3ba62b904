/*
 * Keeps an inspector-assigned array of player color controllers and does nothing else.
 */
using UnityEngine;

public class PlayerSettingController : MonoBehaviour
{

    public PlayerColorController[] players;

    void Start()
    {
        
    }

    void Update()
    {
        
    }
}
