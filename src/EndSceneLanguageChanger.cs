/*
 * Fills the end screen's labels with text in the current language when the object wakes. Each
 * label looks up its own key in LanguageManager.Instance.Dictionary and takes the entry at the
 * index GetLanguageIdentifier returns. Every key's entry must therefore hold a text for each
 * language index.
 */
using UnityEngine;
using UnityEngine.UI;

public class EndSceneLanguageChanger : MonoBehaviour
{
    public Text Title;
    public Text Score;
    public Text BoardsCleared;
    public Text HighestSinglePoints;
    public Text DiceRolled;
    public Text TotalTiles;

    public Text NewHighscore;
    public Text TextBoxInlay;

    public Text Again;
    public Text Menu;

    void Awake()
    {
        // Read once and reused for every label. Setting the texts in Awake puts them in place
        // before Start runs and before the first frame.
        int languageIdentifier = LanguageManager.Instance.GetLanguageIdentifier();
        Title.text = LanguageManager.Instance.Dictionary["GameEndTitle"][languageIdentifier];
        Score.text = LanguageManager.Instance.Dictionary["GameEndScore"][languageIdentifier];
        BoardsCleared.text = LanguageManager.Instance.Dictionary["GameEndTotalBoardsCleared"][languageIdentifier];
        HighestSinglePoints.text = LanguageManager.Instance.Dictionary["GameEndMostPoints"][languageIdentifier];
        DiceRolled.text = LanguageManager.Instance.Dictionary["GameEndDiceRolled"][languageIdentifier];
        TotalTiles.text = LanguageManager.Instance.Dictionary["GameEndTotalTilesCleared"][languageIdentifier];

        NewHighscore.text = LanguageManager.Instance.Dictionary["GameEndNewHighscoreText"][languageIdentifier];
        TextBoxInlay.text = LanguageManager.Instance.Dictionary["GameEndEnterName"][languageIdentifier];

        Again.text = LanguageManager.Instance.Dictionary["GameEndAgainButton"][languageIdentifier];
        Menu.text = LanguageManager.Instance.Dictionary["GameEndMenuButton"][languageIdentifier];

    }
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}
