using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Swaps a function button between its active and default sprite.
/// </summary>
public class TutorialFunctionsChange : MonoBehaviour
{

    public Sprite Active;
    public Sprite Default;
    bool _isActive;
    Image rendImage;

    /// <summary>
    /// Calling this before Start runs fails, because rendImage is only set in Start.
    /// </summary>
    public void SetActivation(bool isActive)
    {
        _isActive = isActive;
        if (_isActive) rendImage.sprite = Active;
        else rendImage.sprite = Default;
    }

    // Start is called before the first frame update
    void Start()
    {
        rendImage = GetComponent<Image>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
