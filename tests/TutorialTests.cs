/*
 * Plays the tutorial by stepping through its texts with right clicks and clicks, doing the
 * scripted task wherever a step waits for one. It checks the step counter, dice, score and labels
 * at set points. A second test shows that wrong inputs at a task step leave it unchanged, and a
 * third that the mascot's state and blend shape calls reach its Animator and mesh.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class TutorialTests : GameTest
{
    /// <summary>
    /// What the player does at each step that waits for a task; every other step is read and clicked on.
    /// </summary>
    private static readonly Dictionary<int, string[]> Tasks = new Dictionary<int, string[]>
    {
        [6] = new[] { "click Reroll", "wait 2.5" },
        [9] = new[] { "click Dice1", "click Multiply", "click Dice2" },
        [11] = new[] { "click Plus", "click Dice3" },
        [12] = new[] { "click Apply" },
        [14] = new[] { "click Reroll", "click Reroll", "wait 2.5" },
        [15] = new[] { "click Dice1", "click Multiply", "click Dice2" },
        [17] = new[] { "click Reset" },
        [20] = new[] { "click Dice1", "click Divide", "click Dice2", "click Plus", "click Dice3" },
        [22] = new[] { "click Apply", "click Reroll", "wait 2.5" },
        [24] = new[] { "click Dice1", "click Multiply", "click Dice2", "click Apply", "click Dice3", "click Apply" },
    };

    private static int Step
    {
        get { return TutorialManager.Instance.TutorialStep; }
    }

    private static string PlayUntil(int step)
    {
        var printed = "";
        // Each pass right-clicks, then runs the step's task or one plain click; stopping once the
        // program finishes keeps the loop from running forever if the lesson ends before the step
        // is reached.
        while (Step < step && !Program.Finished)
            printed += Do(new[] { "rightclick" }.Concat(Tasks.TryGetValue(Step, out var task) ? task : new[] { "click" }).ToArray());
        return printed;
    }

    [Fact]
    public void TheLessonRunsFromTheFirstTextThroughEveryTaskBackToTheMainMenu()
    {
        Start("--language", "German", "Tutorial");
        Do("wait 0.5");
        var first = LanguageManager.Instance.GetTutorialTextByStep(0);
        // Half a second in, the text is only partly shown; a right click shows it in full.
        Assert.StartsWith(TextOf("TutorialTextBig"), first);
        Assert.NotEqual(first, TextOf("TutorialTextBig"));
        Do("rightclick");
        Assert.Equal(first, TextOf("TutorialTextBig"));
        Assert.Equal("Klicken für weiter", TextOf("ClickContinueText"));
        Assert.Equal("4", TextOf("RollsLeft"));

        PlayUntil(6);
        // Clicking on without doing the task leaves the tutorial at step 6.
        Do("rightclick", "click", "click");
        Assert.Equal(6, Step);

        PlayUntil(15);
        // By step 15 the first three tutorial dice all show 6, with 2 rolls left and a score of
        // 10.
        Assert.Equal(new[] { 6, 6, 6 }, Enumerable.Range(1, 3).Select(i => Find<TutorialDices>("Dice" + i).DiceValue));
        Assert.Equal("2", TextOf("RollsLeft"));
        Assert.Equal("10", TextOf("Score"));

        PlayUntil(24);
        // Doing only part of step 24's task raises the score to 25 but holds the step; applying
        // Dice3 then finishes it with 32 at step 25.
        Do("rightclick", "click Dice1", "click Multiply", "click Dice2", "click Apply");
        Assert.Equal("25", TextOf("Score"));
        Assert.Equal(24, Step);
        Do("click Dice3", "click Apply");
        Assert.Equal(25, Step);
        Assert.Equal("32", TextOf("Score"));
        Assert.Equal("1", TextOf("RollsLeft"));
        Assert.All(new[] { "Tiles10", "Tiles7", "Tiles8", "Tiles2" }, name => Assert.True(Find<Tile>(name).tileData.isBlured));

        // The rest of the lesson ends in the main menu scene.
        Assert.Contains("scene: MainMenu", PlayUntil(43));
    }

    [Fact]
    public void AWrongDieOrFunctionAtATaskStepChangesNothing()
    {
        Start("Tutorial");
        PlayUntil(9);
        Do("rightclick");

        // Dice3 is not the die step 9 asks for, so it is refused and the result stays 0.
        Do("click Dice3");
        Assert.Equal("0", TextOf("Result"));
        Assert.True(IsShown("Dice3"));

        // Dice1 is taken, but Plus is not the task's function, so Dice2 stays and the step stays
        // at 9.
        Do("click Dice1", "click Plus", "click Dice2");
        Assert.Equal("3", TextOf("Result"));
        Assert.True(IsShown("Dice2"));
        Assert.Equal(9, Step);
    }

    [Fact]
    public void TheMascotsStateAndBlendShapeChangesReachTheAnimatorAndMesh()
    {
        Start("Tutorial");
        var mascot = Find<CalculatorBehaviour>("CalQ");

        mascot.ChangeCurrentAnimationState(CalculatorBehaviour.CalculatorState.ShowToRight_End);
        mascot.ChangeCurrentBlendShapeValue(CalculatorBehaviour.BlendShapeId.EyeWidth, 40f);

        // The test expects ShowToRight_End to reach the animator as integer 5 and EyeWidth to be
        // blend shape index 3.
        Assert.Equal(5, Find<Animator>("CalQ").GetInteger("CalculatorState"));
        Assert.Equal(40f, Find<SkinnedMeshRenderer>("CalQ").GetBlendShapeWeight(3));
    }
}
