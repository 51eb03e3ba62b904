using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;

/// <summary>
/// One tutorial die; setting DiceValue also updates its face sprite.
/// </summary>
public class TutorialDices : MonoBehaviour
{

    public Sprite[] DicesSprites;

    int _diceValue;
    [FormerlySerializedAs("renderer")]
    public Image rend;
    public int DiceValue { get => _diceValue; 
        set 
        { 
            _diceValue = value;
            ChangeSprite(value);
        } }

    // Start is called before the first frame update
    void Start()
    {
        rend = GetComponent<Image>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// i is a face from 1 to 6 and maps to sprite index i - 1, so 0 or 7 throws.
    /// </summary>
    public void ChangeSprite(int i)
    {
        rend.sprite = DicesSprites[i-1];
    }
}
