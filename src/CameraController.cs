using UnityEngine;

public class CameraController : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        // Camera.current can be null outside rendering callbacks, which would throw here.
        Camera.current.aspect = Screen.width / (float)Screen.height;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
