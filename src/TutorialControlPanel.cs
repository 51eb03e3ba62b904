/*
 * Drives the visual side of the tutorial: it fades groups of sprite, image and text objects in,
 * plays scripted dice rolls, and passes score, rolls-left and calculation values to their display
 * controllers. Each roll coroutine flickers random faces for a while and then sets fixed values,
 * so every run of the lesson gets the same dice. When a roll ends it calls back into
 * TutorialManager, which unlocks input and advances the step. The current calculation value is
 * kept in _calculationStorage so the manager can check each intermediate result the player builds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;


public class TutorialControlPanel : MonoBehaviour
{
    /// <summary>
    /// Objects faded to full opacity; each may carry a SpriteRenderer, a Text, or both.
    /// </summary>
    public GameObject[] AllObjectsToFadeInC;
    /// <summary>
    /// Objects whose sprite and text fade only while alpha is below 0.71, so they stay partly
    /// transparent.
    /// </summary>
    public GameObject[] AllObjectsToFadeInNC;
    /// <summary>
    /// UI objects whose Image fades to full opacity while any Text on them stops at the 0.71 cap.
    /// </summary>
    public GameObject[] AllImageToFadeIn;
    public ScoreBoardController scoreboard;
    public TutorialManager Manager;

    public GameObject[] Info;
    public GameObject DiceRerollButton;
    public GameObject[] CalcBoard;
    public CalculationNumber CalcNumbers;
    public GameObject[] Dices;
    public GameObject[] Functions;

    /// <summary>
    /// Shared fade progress; it is never reset, so running Fading again after it reached 1 changes
    /// nothing.
    /// </summary>
    private float alpha = 0;

    int _calculationStorage;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Raises alpha by 0.01 every 0.05 seconds, about 100 passes or roughly five seconds, and
    /// rewrites only the alpha channel of each colour so tints set in the editor are kept.
    /// </summary>
    public IEnumerator Fading()
    {
        while (alpha < 1)
        {
            alpha += 0.01f;
            foreach (GameObject o in AllObjectsToFadeInC)
            {
                SpriteRenderer rend = o.GetComponent<SpriteRenderer>();
                Text text = o.GetComponent<Text>();
                if (rend != null) rend.color = new Color(rend.color.r, rend.color.g, rend.color.b, alpha);
                if (text != null) text.color = new Color(text.color.r, text.color.g, text.color.b, alpha);
            }
            foreach (GameObject o in AllObjectsToFadeInNC)
            {
                SpriteRenderer rend = o.GetComponent<SpriteRenderer>();
                // Once alpha passes 0.71 these objects keep the last value below it, about 0.7.
                if (rend != null && alpha < 0.71f) rend.color = new Color(rend.color.r, rend.color.g, rend.color.b, alpha);

                Text text = o.GetComponent<Text>();
                if(text != null && alpha < 0.71f) 
                {
                    if(text.name == "Apply")
                    {
                        Debug.Log($"Color: R{text.color.a}, G{text.color.g}, B{text.color.b}, Alpha: {text.color.a}");
                    }
                    text.color = new Color(text.color.r, text.color.g, text.color.b, alpha);

                    if (text.name == "Apply")
                    {
                        Debug.LogError($"Color: R{text.color.a}, G{text.color.g}, B{text.color.b}, Alpha: {text.color.a}");
                    }
                } 
                
            }
            foreach (GameObject o in AllImageToFadeIn)
            {
                Image rend = o.GetComponent<Image>();
                Text text = o.GetComponent<Text>();
                if (rend != null) rend.color = new Color(rend.color.r, rend.color.g, rend.color.b, alpha);
                if (text != null && alpha < 0.71f) text.color = new Color(text.color.r, text.color.g, text.color.b, alpha);
            }

            yield return new WaitForSeconds(0.05f);
        }
    }

    /// <summary>
    /// Flickers random faces on every die for about two seconds (t grows 0.1 per 0.1-second wait,
    /// about 20 passes), then sets 3, 3, 1 so the lesson's 3 × 3 + 1 = 10 always works; Dices needs
    /// at least three entries, each with a TutorialDices.
    /// </summary>
    public IEnumerator RollDiceFirstTime()
    {
        float t = 0;
        while (t < 2)
        {
            foreach (GameObject o in Dices)
            {
                // Random.Range with integers excludes the upper bound, so this gives 1 to 6.
                o.GetComponent<TutorialDices>().ChangeSprite(Random.Range(1, 7));
            }
            t += 0.1f;
            yield return new WaitForSeconds(0.1f);
        }
        Dices[0].GetComponent<TutorialDices>().DiceValue = 3;
        Dices[1].GetComponent<TutorialDices>().DiceValue = 3;
        Dices[2].GetComponent<TutorialDices>().DiceValue = 1;

        // SetAnimationFinishedFlag must run first: it clears the manager's busy flag, and
        // SetConditionFlag then advances the step, which is ignored while that flag is set.
        Manager.SetAnimationFinishedFlag();
        Manager.SetConditionFlag();
    }

    /// <summary>
    /// Same roll, ending on 6, 6, 6 for the later 6 × 6 = 36 and 6 / 6 + 6 = 7 tasks.
    /// </summary>
    public IEnumerator RollDiceSecondTime()
    {
        float t = 0;
        while (t < 2)
        {
            foreach (GameObject o in Dices)
            {
                o.GetComponent<TutorialDices>().ChangeSprite(Random.Range(1, 7));
            }
            t += 0.1f;
            yield return new WaitForSeconds(0.1f);
        }
        Dices[0].GetComponent<TutorialDices>().DiceValue = 6;
        Dices[1].GetComponent<TutorialDices>().DiceValue = 6;
        Dices[2].GetComponent<TutorialDices>().DiceValue = 6;

        Manager.SetAnimationFinishedFlag();
        Manager.SetConditionFlag();
    }

    /// <summary>
    /// Same roll, ending on 4, 2, 2 so the player can build 8 from 4 × 2 and 2 from the remaining
    /// die.
    /// </summary>
    public IEnumerator RollDiceThirdTime()
    {
        float t = 0;
        while (t < 2)
        {
            foreach (GameObject o in Dices)
            {
                o.GetComponent<TutorialDices>().ChangeSprite(Random.Range(1, 7));
            }
            t += 0.1f;
            yield return new WaitForSeconds(0.1f);
        }
        Dices[0].GetComponent<TutorialDices>().DiceValue = 4;
        Dices[1].GetComponent<TutorialDices>().DiceValue = 2;
        Dices[2].GetComponent<TutorialDices>().DiceValue = 2;

        Manager.SetAnimationFinishedFlag();
        Manager.SetConditionFlag();
    }

    public void AddPoints(int points)
    {
        scoreboard.addPoints(points);
    }

    public void SetDiceRollsLeft(int number)
    { 
        // Info[1] has to carry a DiceRollsLeftController.
        Info[1].GetComponent<DiceRollsLeftController>().SetDiceRollsLeft(number);
    }

    public int CalculationStorage { get => _calculationStorage; }

    /// <summary>
    /// Stores the shown value so the manager can check intermediate results; the manager writes 0
    /// to clear the field.
    /// </summary>
    public void SetCalculationField(int number)
    {
        _calculationStorage = number;
        CalcNumbers.SetCalculationResult(number);
    }
}
