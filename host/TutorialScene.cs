// Stand-in for the engine's Tutorial scene file.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Builds the tutorial. TutorialManager receives the mascot, the texts, the control panel, the
    /// board and the indicators, and every tutorial button calls one of its methods.
    /// </summary>
    public static void Tutorial()
    {
        var manager = Kit.Object("TutorialManager").AddComponent<TutorialManager>();

        manager.CalQ = Kit.Object("CalQ");
        // The Animator and SkinnedMeshRenderer on CalQ are shared. The manager keeps the renderer,
        // and CalculatorBehaviour's two events are wired to its own update methods.
        var animator = manager.CalQ.AddComponent<Animator>();
        manager.SRenderer = manager.CalQ.AddComponent<SkinnedMeshRenderer>();
        var mascot = manager.CalQ.AddComponent<CalculatorBehaviour>();
        mascot.CalculatorAnimator = animator;
        mascot.CalculatorMeshRenderer = manager.SRenderer;
        mascot.OnCurrentAnimationStateChanged.AddListener(mascot.UpdateStateInAnimator);
        mascot.OnCurrentBlendShapeValueChanged.AddListener(mascot.UpdateBlendShapeInMesh);

        manager._TutorialTextManager = Kit.Object("TutorialText").AddComponent<TutorialTextManager>();
        manager._TutorialTextManager.TutorialTextBig = Kit.Text("TutorialTextBig", manager._TutorialTextManager.gameObject);
        // ClickContinue and TaskContinue are plain parents, each with one text child.
        manager.ClickContinue = Kit.Object("ClickContinue");
        Kit.Text("ClickContinueText", manager.ClickContinue);
        manager.TaskContinue = Kit.Object("TaskContinue");
        Kit.Text("TaskContinueText", manager.TaskContinue);

        var panel = Kit.Object("ControlPanel").AddComponent<TutorialControlPanel>();
        manager.ControlPanel = panel.gameObject;
        manager.Panel = panel;
        manager.ScoreT = Kit.Text("ScoreLabel", panel.gameObject);
        panel.scoreboard = Kit.Text("Score", panel.gameObject).gameObject.AddComponent<ScoreBoardController>();
        panel.scoreboard.ScoreBoardText = panel.scoreboard.GetComponent<Text>();
        manager.LifeT = Kit.Text("LifeLabel", panel.gameObject);
        manager.RerollT = Kit.Text("RollsLeftLabel", panel.gameObject);
        var rollsLeft = Kit.Text("RollsLeft", panel.gameObject).gameObject.AddComponent<DiceRollsLeftController>();
        rollsLeft.DiceRollsLeftText = rollsLeft.GetComponent<Text>();
        // Info holds the Lifes text, preset to "1", and the RollsLeft object.
        panel.Info = new[] { Kit.Text("Lifes", panel.gameObject, "1").gameObject, rollsLeft.gameObject };
        panel.CalcNumbers = Kit.Text("Result", panel.gameObject).gameObject.AddComponent<CalculationNumber>();
        panel.CalcNumbers.CalcText = panel.CalcNumbers.GetComponent<Text>();
        panel.CalcBoard = new[] { panel.CalcNumbers.gameObject };

        // Three dice with six faces named "1" to "6", unlike the seven faces from "0" in the other
        // scenes.
        panel.Dices = new GameObject[3];
        for (int i = 0; i < panel.Dices.Length; i++)
        {
            var die = Kit.Image("Dice" + (i + 1), null, panel.gameObject).gameObject.AddComponent<TutorialDices>();
            die.DicesSprites = Kit.Sprites(6, face => (face + 1).ToString());
            die.rend = die.GetComponent<Image>();
            // die is declared inside the loop body, so each button passes its own die to
            // OnDicesPressed.
            die.gameObject.AddComponent<Button>().onClick.AddListener(() => manager.OnDicesPressed(die));
            panel.Dices[i] = die.gameObject;
        }

        var sprites = Kit.OperatorSprites();
        panel.Functions = new GameObject[Kit.Operators.Length];
        for (int i = 0; i < Kit.Operators.Length; i++)
        {
            // In a for loop, i is one variable shared by every closure. Lambdas using i + 1 would
            // all see i after the loop ends (4) and pass 5. Copying it into function gives 1 to 4.
            int function = i + 1;
            var button = Kit.Image(Kit.Operators[i], sprites[2 * i], panel.gameObject).gameObject;
            var change = button.AddComponent<TutorialFunctionsChange>();
            // The plain and selected sprites sit at 2i and 2i+1. Minus, for example, uses 2 and 3.
            change.Default = sprites[2 * i];
            change.Active = sprites[2 * i + 1];
            button.AddComponent<Button>().onClick.AddListener(() => manager.OnFunctionPressed(function));
            panel.Functions[i] = button;
        }
        // The operator buttons are handed to the manager by index, in Kit.Operators order.
        manager.AddButton = panel.Functions[0];
        manager.SubButton = panel.Functions[1];
        manager.MulButton = panel.Functions[2];
        manager.DivButton = panel.Functions[3];

        panel.DiceRerollButton = Kit.Button("Reroll", manager.OnRerollPressed, panel.gameObject).gameObject;
        manager.ApplyT = Kit.Button("Apply", manager.OnApplyPressed, panel.gameObject).gameObject.AddComponent<Text>();
        manager.ResetT = Kit.Button("Reset", manager.OnResetPressed, panel.gameObject).gameObject.AddComponent<Text>();
        panel.AllObjectsToFadeInC = new[] { manager.ScoreT.gameObject, panel.scoreboard.gameObject, manager.LifeT.gameObject, manager.RerollT.gameObject };
        panel.AllObjectsToFadeInNC = new[] { panel.CalcNumbers.gameObject };
        panel.AllImageToFadeIn = panel.Dices;

        manager.GameField = Kit.Object("GameField");
        manager.gamefading = manager.GameField.AddComponent<TutorialGameFieldFading>();
        // Tile i is placed at column i % 4 + 1 and row 4 - i / 4. So 10, 7, 8 and 2 form the top
        // row, row 4; i = 5 (number 3) lands at (2, 3); and i = 15 (number 16) lands at (4, 1).
        // Each tile is named "Tiles" plus its number.
        int[] numbers = { 10, 7, 8, 2, 1, 3, 4, 5, 6, 9, 11, 12, 13, 14, 15, 16 };
        var numberSprites = Kit.TileNumbers();
        manager.gamefading.Tiles = new GameObject[numbers.Length];
        for (int i = 0; i < numbers.Length; i++)
        {
            var tile = Kit.Object("Tiles" + numbers[i], manager.GameField);
            tile.AddComponent<SpriteRenderer>();
            var data = tile.AddComponent<Tile>();
            data.numbers = numberSprites;
            data.SetNumber(numbers[i]);
            data.AlignCoordinates(i % 4 + 1, 4 - i / 4);
            manager.gamefading.Tiles[i] = tile;
        }
        // The four tiles are looked up by the names given in the loop above.
        manager.Tiles10 = GameObject.Find("Tiles10");
        manager.Tiles7 = GameObject.Find("Tiles7");
        manager.Tiles8 = GameObject.Find("Tiles8");
        manager.Tiles2 = GameObject.Find("Tiles2");

        manager.FunctionIndicator = Indicator("FunctionIndicator");
        manager.RerollIndicator = Indicator("RerollIndicator");
        manager.TenIndicator = Indicator("TenIndicator");
        manager.CalculationIndicator = Indicator("CalculationIndicator");
        manager.ApplyIndicator = Indicator("ApplyIndicator");
        manager.ResetIndicator = Indicator("ResetIndicator");
    }

    private static GameObject Indicator(string name)
    {
        // An indicator is an empty overlay object that starts hidden.
        var indicator = Kit.Overlay(name);
        indicator.SetActive(false);
        return indicator;
    }
}
