using UnityEngine;

public class CameraController : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        Camera.main.aspect = Screen.width / (float)Screen.height;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
