using UnityEngine;

/// <summary>
/// Holds no logic; it only marks a scene object.
/// </summary>
public class GameResult : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
    {
	
	}

	// Update is called once per frame
	void Update () 
    {
	
	}
}
