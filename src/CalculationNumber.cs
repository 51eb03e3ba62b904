using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows one calculation result; StorageValue exposes the last accepted value.
/// </summary>
public class CalculationNumber : MonoBehaviour
{
    public Text CalcText;
    private int calculationValue;

    public int StorageValue
    {
        get { return calculationValue; }
    }

    public void SetCalculationResult(int result)
    {
        // Equal results are skipped, so the text is only rewritten on change.
        if (result != calculationValue)
        {
            calculationValue = result;
            CalcText.text = calculationValue.ToString();
        }
    }
    // Start is called before the first frame update
    void Start()
    {
        // Seeded with 1 so that setting 0 differs from the stored value and the text shows "0" at
        // start.
        calculationValue = 1;
        SetCalculationResult(0);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
