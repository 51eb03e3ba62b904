/*
 * A clickable die: on Awake it picks a face from 1 to 6, starts its roll animation and registers
 * with the Calculations component on the object named CalculationModule. FixedUpdate shows random
 * faces until the roll ends on the real one. A click during a running game hides the die and
 * passes its face to useThisDice, while SetActiveAgain and NewDiceRoll bring it back.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Random = UnityEngine.Random;

[System.Serializable]
public class Dice : MonoBehaviour {

    public Sprite[] diceSprites;
    public Calculations calc;
    [SerializeField]
    public int actualDiceRoll;
    [SerializeField]
    public bool isRolling;
    public bool isRollingFinished;

    [SerializeField]
    public bool isEnabledBySettings = false;
    [SerializeField]
    public bool isUsable;
    [SerializeField]
    public bool hasAlreadyBeenUsed = false;

    private float interval = 0.0f;
    private float totalTime = 0.0f;

    void Awake()
    {
        hasAlreadyBeenUsed = false;
        isRolling = false;
        isRollingFinished = false;
        interval = 0.0f;

        isUsable = true;

        getNewDiceRoll();
        RollTheDice();
        gameObject.GetComponent<Image>().sprite = diceSprites[actualDiceRoll];
        calc = GameObject.Find("CalculationModule").GetComponent<Calculations>();
        calc.AddDieToList(this);
    }

    void FixedUpdate()
    {
        if (isRolling)
        {
            interval += Time.deltaTime;
            totalTime += Time.deltaTime;
            // For example, with a 0.02 s fixed step the face changes on every third step, and the
            // roll stops after about 85 steps.
            if (interval >= 0.05f)
            {
                gameObject.GetComponent<Image>().sprite = diceSprites[Random.Range(1, 7)];
                interval = 0.0f;
            }
            if (totalTime >= 1.7f)
            {
                isRolling = false;
                isRollingFinished = true;
                totalTime = 0.0f;
                gameObject.GetComponent<Image>().sprite = diceSprites[actualDiceRoll];
            }
            
            
        }


    }

    private void getNewDiceRoll()
    {
        // Integer Random.Range excludes the upper bound, so the face is 1 to 6; it also indexes
        // diceSprites, which therefore needs at least seven entries.
        actualDiceRoll = Random.Range(1, 7);
    }

    public void RollTheDice()
    {
        isRolling = true;
        isRollingFinished = false;
    }

    public void OnMouseUp()
    {
        if (calc.IsGameRunning)
        {
            gameObject.SetActive(false);
            enabled = false;
            calc.useThisDice(this, actualDiceRoll);
        }
        
    }

    public void SetActiveAgain(bool forceActivation = false)
    {
        // A used die comes back only when forced, and one beyond the configured dice count never
        // does.
        if (!hasAlreadyBeenUsed || forceActivation)
        {
            if (!isEnabledBySettings)
            {
                return;
            }

            isUsable = true;
            gameObject.SetActive(true);
            enabled = true;
        }
    }

    public void NewDiceRoll()
    {
        SetActiveAgain(true);
        enabled = true;
        hasAlreadyBeenUsed = false;
        getNewDiceRoll();
        isRolling = true;
    }
}
