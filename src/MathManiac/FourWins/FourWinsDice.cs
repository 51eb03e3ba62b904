using UnityEngine;
using UnityEngine.UI;

namespace MathManiac.FourWins
{
    /// <summary>
    /// actualDiceRoll indexes diceSprites directly, so the array needs at least 7 sprites.
    /// </summary>
    public class FourWinsDice : MonoBehaviour
    {

        public Sprite[] diceSprites;
        public FourWinsCalculation calc;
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
        public bool hasAlreadyBeenUsed;

        float interval;
        float totalTime;

        private void Awake()
        {
            hasAlreadyBeenUsed = false;
            isRolling = false;
            isRollingFinished = false;
            interval = 0.0f;
            isUsable = true;
            getNewDiceRoll();
            RollTheDice();
            gameObject.GetComponent<Image>().sprite = diceSprites[actualDiceRoll];
            // Awake needs an active object named CalculationModule carrying FourWinsCalculation.
            calc = GameObject.Find("CalculationModule").GetComponent<FourWinsCalculation>();
            calc.AddDieToList(this);
        }

        /// <summary>
        /// Random.Range with ints excludes the upper bound, so values are 1 to 6.
        /// </summary>
        private void getNewDiceRoll() { actualDiceRoll = Random.Range(1, 7); }

        /// <summary>
        /// Starts the rolling of the dice, gets called on Awake.
        /// Sets isRolling to true and isRollingFinished to false.
        /// </summary>
        public void RollTheDice()
        {
            isRolling = true;
            isRollingFinished = false;
        }

        /// <summary>
        /// Tells the FourWinsCalculation Script which number this dice has (1-6), gets called when clicking this dice.
        /// </summary>
        public void OnMouseUp()
        {
            if(calc.IsGameRunning)
            {
                // The die is hidden before useThisDice runs, because that call may show it again
                // on an AI turn or a refused step.
                gameObject.SetActive(false);
                enabled = false;
                calc.useThisDice(this, actualDiceRoll);
            }
        }

        public void AI_Use_The_Die()
        {
            gameObject.SetActive(false);
            enabled = false;
        }

        public void SetActiveAgain(bool forceActivation = false)
        {
            // Used dice return only when forced. A die not enabled by settings never returns, even
            // when forced.
            if (!hasAlreadyBeenUsed | forceActivation)
            {
                if (!isEnabledBySettings) return;
                isUsable = true;
                gameObject.SetActive(true);
                enabled = true;
            }
        }

        // Start is called before the first frame update
        void Start()
        {
        
        }

        // Update is called once per frame
        void Update()
        {
        }

        private void FixedUpdate()
        {
            if (isRolling == true) // Dice roll
            {
                // Inside FixedUpdate, Time.deltaTime is the fixed step. Faces flicker about every
                // 0.05 s, and after 1.7 s the value chosen in NewDiceRoll is shown.
                interval += Time.deltaTime;
                totalTime += Time.deltaTime;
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

        /// <summary>
        /// Should be called at by anything outside this class. Is used for input might be from outside the class.
        /// </summary>
        public void NewDiceRoll()
        {
            SetActiveAgain(true);
            enabled = true;
            hasAlreadyBeenUsed = false;
            getNewDiceRoll();
            isRolling = true;
        }
    
    }
}
