// Stand-ins for the engine's scene files of the four-wins mode: FourWinsSettings and FourWinsScene.
using System.Linq;
using MathManiac.FourWins;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static partial class Scenes
{
    private static readonly string[] ColorNames = { "Red", "Green", "Yellow", "Blue", "Orange", "Purple" };

    /// <summary>
    /// Builds the settings screen of the four-wins mode. The SettingsController is created first
    /// because every toggle callback, both colour pickers and both buttons call into it. Toggles
    /// are given their starting states with SetIsOnWithoutNotify, so building the scene calls no
    /// setter.
    /// </summary>
    public static void FourWinsSettings()
    {
        var settings = Kit.Object("Settings").AddComponent<SettingsController>();
        settings.Player1 = NameInput("Player1Name", "Player 1");
        settings.Player2 = NameInput("Player2Name", "Player 2");

        settings.WidthGroup = Kit.Object("WidthGroup").AddComponent<ToggleGroup>();
        // Enumerable.Range(7, 5) yields 7 through 11, so five toggles named Width7 to Width11
        // share WidthGroup. Only the first one is kept, as Width7. Each toggle passes its own
        // number to SetFieldWidth.
        var widths = Enumerable.Range(7, 5).Select(width => NumberToggle("Width", width, settings.WidthGroup, settings.SetFieldWidth)).ToArray();
        settings.Width7 = widths[0];
        settings.HeightGroup = Kit.Object("HeightGroup").AddComponent<ToggleGroup>();
        // Range(4, 4) yields 4 through 7, so index 1 is the toggle for 5 and becomes Height5.
        var heights = Enumerable.Range(4, 4).Select(height => NumberToggle("Height", height, settings.HeightGroup, settings.SetFieldHeight)).ToArray();
        settings.Height5 = heights[1];

        settings.MaxNumberGroup = Kit.Object("MaxNumberGroup").AddComponent<ToggleGroup>();
        // Each maximum and minimum value gets its own named toggle, such as MaxNumber70 or
        // MinNumber35, inside that value's group. Every one is kept in its own field.
        settings.MaxNumber50 = NumberToggle("MaxNumber", 50, settings.MaxNumberGroup, settings.SetMaxNumber);
        settings.MaxNumber70 = NumberToggle("MaxNumber", 70, settings.MaxNumberGroup, settings.SetMaxNumber);
        settings.MaxNumber100 = NumberToggle("MaxNumber", 100, settings.MaxNumberGroup, settings.SetMaxNumber);
        settings.MaxNumber150 = NumberToggle("MaxNumber", 150, settings.MaxNumberGroup, settings.SetMaxNumber);
        settings.MaxNumber200 = NumberToggle("MaxNumber", 200, settings.MaxNumberGroup, settings.SetMaxNumber);
        settings.MinNumberGroup = Kit.Object("MinNumberGroup").AddComponent<ToggleGroup>();
        settings.MinNumber1 = NumberToggle("MinNumber", 1, settings.MinNumberGroup, settings.SetMinNumber);
        settings.MinNumber20 = NumberToggle("MinNumber", 20, settings.MinNumberGroup, settings.SetMinNumber);
        settings.MinNumber35 = NumberToggle("MinNumber", 35, settings.MinNumberGroup, settings.SetMinNumber);
        settings.MinNumber55 = NumberToggle("MinNumber", 55, settings.MinNumberGroup, settings.SetMinNumber);
        settings.MinNumber70 = NumberToggle("MinNumber", 70, settings.MinNumberGroup, settings.SetMinNumber);
        // The starting choices are max 50 and min 1. SetIsOnWithoutNotify switches them on without
        // raising onValueChanged, so SetMaxNumber and SetMinNumber are not called while the scene
        // is built.
        settings.MaxNumber50.SetIsOnWithoutNotify(true);
        settings.MinNumber1.SetIsOnWithoutNotify(true);

        var modeGroup = Kit.Object("PlayModeGroup").AddComponent<ToggleGroup>();
        // The chained assignment puts the same Toggle into both OnePerRound and
        // PlayModeOnePerRound. The callback ignores the bool, so SetGameMode runs on every change
        // of either mode toggle, including when one is switched off.
        settings.OnePerRound = settings.PlayModeOnePerRound = Toggle("OnePerRound", modeGroup, on => settings.SetGameMode());
        settings.DiceLeftRound = settings.PlayModeDiceLeft = Toggle("DiceLeft", modeGroup, on => settings.SetGameMode());
        settings.OnePerRound.SetIsOnWithoutNotify(true);
        // The group is null, so the AI toggle flips on its own. ToggleAI runs on each change in
        // either direction.
        settings.AIToggle = Toggle("AIToggle", null, on => settings.ToggleAI());

        var aiGroup = Kit.Object("AIDifficultyGroup").AddComponent<ToggleGroup>();
        // One toggle per AIDifficulty value, named "AI" plus the value's name, for example
        // AIVeryEasy. Since C# 5 the foreach variable is new in each iteration, so each lambda
        // passes its own level's int value to SetAIDifficulty.
        foreach (FourWinsAIController.AIDifficulty level in System.Enum.GetValues(typeof(FourWinsAIController.AIDifficulty)))
        {
            var toggle = Toggle("AI" + level, aiGroup, on => { if (on) settings.SetAIDifficulty((int)level); });
            // VeryEasy is the starting choice and is set without notifying, like the other
            // defaults.
            if (level == FourWinsAIController.AIDifficulty.VeryEasy)
                toggle.SetIsOnWithoutNotify(true);
        }

        var language = Kit.Object("LanguageChanger").AddComponent<FourWinsSettingLanguageChanger>();
        // The player label texts are made before the pickers because each ColorPicker receives one
        // of them as its PlayerText.
        language.Player1 = Kit.Text("Player1Label");
        language.Player2 = Kit.Text("Player2Label");
        var player1 = ColorPicker("Player1", settings, settings.Player1, language.Player1);
        var player2 = ColorPicker("Player2", settings, settings.Player2, language.Player2);
        // The pickers are linked to each other only after both exist.
        player1.Opponent = player2;
        player2.Opponent = player1;
        settings.ColorButtonsPlayer1 = player1.ColorButtons;
        settings.ColorButtonsPlayer2 = player2.ColorButtons;
        // PlayerSettingController receives the pickers in player order, player 1 first.
        Kit.Object("PlayerSettings").AddComponent<PlayerSettingController>().players = new[] { player1, player2 };

        language.PlayerColor = Kit.Text("PlayerColorLabel");
        language.Player2AI = Kit.Text("AIToggleLabel");
        language.GameMode = Kit.Text("PlayModeLabel");
        language.GameModeOnePerRound = Kit.Text("OnePerRoundLabel");
        language.GameModeDiceLeft = Kit.Text("DiceLeftLabel");
        language.FieldWidth = Kit.Text("WidthLabel");
        language.FieldHeight = Kit.Text("HeightLabel");
        language.MaxNumber = Kit.Text("MaxNumberLabel");
        language.MinNumber = Kit.Text("MinNumberLabel");
        language.AIDifficulty = Kit.Text("AIDifficultyLabel");
        language.AIVeryEasy = Kit.Text("AIVeryEasyLabel");
        language.AIEasy = Kit.Text("AIEasyLabel");
        language.AIMedium = Kit.Text("AIMediumLabel");
        language.AIHard = Kit.Text("AIHardLabel");
        language.AIChallenge = Kit.Text("AIChallengeLabel");

        var start = Kit.Button("StartGame", settings.StartGame);
        // The StartGameButtonController and the Text and SpriteRenderer it is given all sit on the
        // start button's own object.
        var startLabel = start.gameObject.AddComponent<StartGameButtonController>();
        startLabel.StartButtonT = start.gameObject.AddComponent<Text>();
        startLabel.Bracket = start.gameObject.AddComponent<SpriteRenderer>();
        Kit.Button("Cancel", settings.CancelGame);
    }

    /// <summary>
    /// An input field with its image and two child texts, the placeholder first.
    /// </summary>
    private static InputField NameInput(string name, string text)
    {
        // The InputField goes onto the object created by Kit.Image. Its text is preset to the
        // default name, such as "Player 1", so the field does not start empty.
        var field = Kit.Image(name, null).gameObject.AddComponent<InputField>();
        field.text = text;
        Kit.Text(name + "Placeholder", field.gameObject);
        Kit.Text(name + "Text", field.gameObject);
        return field;
    }

    private static Toggle Toggle(string name, ToggleGroup group, UnityAction<bool> onValueChanged)
    {
        // A null group leaves the toggle ungrouped.
        var toggle = Kit.Object(name).AddComponent<Toggle>();
        toggle.group = group;
        toggle.onValueChanged.AddListener(onValueChanged);
        return toggle;
    }

    private static Toggle NumberToggle(string prefix, int number, ToggleGroup group, UnityAction<int> setter)
    {
        // The toggle is named prefix plus number, for example "MaxNumber70". The setter runs only
        // when the toggle turns on. A group switching one toggle off therefore calls no setter,
        // and the value that counts is the one switched on.
        return Toggle(prefix + number, group, on => { if (on) setter(number); });
    }

    private static PlayerColorController ColorPicker(string player, SettingsController settings, InputField field, Text label)
    {
        var picker = Kit.Object(player + "Object").AddComponent<PlayerColorController>();
        // Me is set to the picker itself.
        picker.Me = picker;
        picker.settings = settings;
        picker.Field = field;
        picker.PlayerText = label;
        // There is one button per ColorNames entry, six in all, in ColorNames order. Each is a
        // child of the picker object named player plus colour, such as Player2Blue. Each carries
        // an Image with no sprite, a Button and a ButtonColorController.
        picker.ColorButtons = new Button[ColorNames.Length];
        for (int i = 0; i < ColorNames.Length; i++)
        {
            picker.ColorButtons[i] = Kit.Image(player + ColorNames[i], null, picker.gameObject).gameObject.AddComponent<Button>();
            picker.ColorButtons[i].gameObject.AddComponent<ButtonColorController>();
        }
        return picker;
    }

    /// <summary>
    /// Builds the four-wins board. The PlayersController is the hub: the calculation module and the
    /// AI controller each hold it, and it holds both of them in turn.
    /// </summary>
    public static void FourWinsScene()
    {
        var players = Kit.Object("Players").AddComponent<PlayersController>();
        var player1 = PlayerPanel("Player1");
        var player2 = PlayerPanel("Player2");
        player1.Opponent = player2;
        player2.Opponent = player1;
        players.Players = new[] { player1, player2 };
        // One Text object serves as the EndTurn text and also carries the Animator and Animation
        // used for the turn announcement.
        var announcement = Kit.Text("TurnAnnouncement");
        players.EndTurn = announcement;
        players.TurnAnnouncement = announcement.gameObject.AddComponent<Animator>();
        players.TA = announcement.gameObject.AddComponent<Animation>();

        var calc = Kit.Object("CalculationModule").AddComponent<FourWinsCalculation>();
        players.calc = calc;
        calc.Players = players;
        calc.CalculationSprites = Kit.OperatorSprites();
        // Five dice, Dice1 to Dice5. Each gets seven face sprites named "0" to "6" from
        // Kit.DieFaces(7).
        calc.dice = new FourWinsDice[5];
        for (int i = 0; i < calc.dice.Length; i++)
        {
            calc.dice[i] = Kit.Image("Dice" + (i + 1), null).gameObject.AddComponent<FourWinsDice>();
            calc.dice[i].diceSprites = Kit.DieFaces(7);
        }
        calc.tileField = Kit.Object("TileField").AddComponent<TileField>();
        calc.tileField.myPrefab = Kit.TilePrefab();
        calc.calcNumber = Kit.Text("Result").gameObject.AddComponent<CalculationNumber>();
        // CalcText is the Text that Kit.Text created on the same object.
        calc.calcNumber.CalcText = calc.calcNumber.GetComponent<Text>();

        // The callbacks are given in Kit.Operators order: Plus, Minus, Multiply, Divide. The n-th
        // action is attached to the n-th button.
        Kit.OperatorButtons(calc.CalculationSprites, calc.SetCalcTypeToAdd, calc.SetCalcTypeToSub, calc.SetCalcTypeToMul, calc.SetCalcTypeToDiv);
        Kit.Button("Apply", calc.ApplyCalculatedNumberToField);
        Kit.Button("Reset", calc.ResetAllDice);
        var endTurn = Kit.Button("EndTurn", players.ChangePlayer).gameObject;
        // EndTurnController is given a Text added to the EndTurn button's own object.
        endTurn.AddComponent<EndTurnController>().EndTurn = endTurn.AddComponent<Text>();

        var ai = Kit.Object("AI").AddComponent<FourWinsAIController>();
        players.AI = ai;
        ai.Players = players;
        ai.Slogan = Kit.Text("AISlogan");
        ai.SlogenObj = ai.Slogan.gameObject;
        // The slogan object starts hidden.
        ai.SlogenObj.SetActive(false);

        var overlay = Kit.Overlay("Overlay");
        // One overlay object is both calc.exitPanel (through its RectTransform) and ui.Overlay,
        // which the Menu button's ShowOverlay uses.
        calc.exitPanel = overlay.GetComponent<RectTransform>();
        var ui = Kit.Object("UILogic").AddComponent<FourWinsUILogic>();
        ui.Overlay = overlay;
        Kit.Button("Menu", ui.ShowOverlay);
        var labels = overlay.AddComponent<OverlayController>();
        labels.Sure = Kit.Text("Sure", overlay);
        // Yes and No are overlay children. Each carries its own Text for OverlayController.
        labels.Yes = Kit.Button("Yes", ui.YesClicked, overlay).gameObject.AddComponent<Text>();
        labels.No = Kit.Button("No", ui.NoClicked, overlay).gameObject.AddComponent<Text>();
        // The overlay is hidden only after its children are built.
        overlay.SetActive(false);
    }

    private static Player PlayerPanel(string name)
    {
        // Builds one player panel. The texts are children named after the panel, such as
        // Player1Score. The language changer is given the same two label Text objects the Player
        // holds, so both work on one set of labels.
        var player = Kit.Object(name).AddComponent<Player>();
        player.Bracket = player.gameObject.AddComponent<SpriteRenderer>();
        player.PlayerName = Kit.Text(name + "Name", player.gameObject);
        player.PlayerScoreText = Kit.Text(name + "ScoreLabel", player.gameObject);
        player.PlayerScore = Kit.Text(name + "Score", player.gameObject);
        player.PlayerWinText = Kit.Text(name + "WinsLabel", player.gameObject);
        player.PlayerWins = Kit.Text(name + "Wins", player.gameObject);
        var labels = player.gameObject.AddComponent<PlayerLanguageChanger>();
        labels.Score = player.PlayerScoreText;
        labels.Wins = player.PlayerWinText;
        return player;
    }
}
