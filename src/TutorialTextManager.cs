/*
 * Types each tutorial step's text into TutorialTextBig, one more character every 0.09 seconds.
 * Once the text is complete, it calls SetAnimationFinishedFlag so the manager accepts input again.
 * TutorialManager calls ChangeText on every step change.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TutorialTextManager : MonoBehaviour
{
    static TutorialTextManager _instance;
    public TutorialManager Manager;

    public static TutorialTextManager Instance
    {
        get
        {
            return _instance;
        }
    }

    public Text TutorialTextBig;

    /// <summary>
    /// Stays true once the right button is seen, so the rest of the text appears in one pass; it is
    /// cleared only after the text is complete.
    /// </summary>
    private bool justClickedDown = false;

    private void Awake()
    {
        _instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(FirstWait());
    }

    IEnumerator FirstWait()
    {
        yield return new WaitForSeconds(3);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void ChangeText(int step)
    {
        StartCoroutine(WriteText(LanguageManager.Instance.GetTutorialTextByStep(step)));
    }

    IEnumerator WriteText(string text)
    {
        TutorialTextBig.text = "";

        for(int i = 0; i < text.Length ; i++)
        {
            if(Input.GetMouseButton(1))
            {
                justClickedDown = true;
            }

            Debug.Log("");
            if (justClickedDown)
            {
                // Jumping to the last index prints the whole text now and ends the loop after this
                // pass.
                i = text.Length - 1;
                Debug.Log(true);
            }

            TutorialTextBig.text = text.Substring(0, i+1);
            yield return new WaitForSeconds(0.09f);
        }
        
        yield return new WaitForEndOfFrame();
        // Unlocks the manager only after the whole text is shown.
        Manager.SetAnimationFinishedFlag();

        justClickedDown = false;

        yield return new WaitForSeconds(1.5f);

    }
}
