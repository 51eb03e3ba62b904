/*
 * Runs a confirmation overlay. ShowOverlay reveals it, NoClicked hides it again, and YesClicked
 * leaves for the MainMenu scene.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class FourWinsUILogic : MonoBehaviour
{
    public GameObject Overlay;

    void Start()
    {
        
    }

    public void ShowOverlay()
    {
        Overlay.SetActive(true);
    }

    public void YesClicked()
    {
        SceneManager.LoadScene("MainMenu");
    }

    public void NoClicked()
    {
        Overlay.SetActive(false);
    }


    void Update()
    {
        
    }
}
