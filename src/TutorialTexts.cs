/*
 * Holds the scripted tutorial dialogue in German and English and hands out one line per tutorial
 * step. The constructor fills both lists in full, English first and then German, and records the
 * language once. GetTutorialTextsForStep then reads the list chosen by that stored language at the
 * given index. Both lists hold 45 entries, so a step number maps to the same position in either
 * language. Lines that need breaks embed System.Environment.NewLine, so the break sequence follows
 * the platform running the game.
 */
using System.Collections.Generic;

public class TutorialTexts
{
    private List<string[]> _tutorialTexts;
    /// <summary>
    /// Read on every lookup but set only in the constructor, so a language change after
    /// construction needs a new instance to take effect.
    /// </summary>
    private GlobalManager.LanguageSettings _lang;

    /// <summary>
    /// Indexed by tutorial step. Position N here must tell the same step as position N in the
    /// German list, since the step number is used unchanged for both.
    /// </summary>
    private List<string> _en_tutorialTexts;
    private List<string> _de_tutorialTexts;

    public TutorialTexts(GlobalManager.LanguageSettings lang)
    {
        // Both lists must exist before the loaders run, because the loaders only call Add on them.
        // Moving these after the Load calls would throw a NullReferenceException.
        _en_tutorialTexts = new List<string>();
        _de_tutorialTexts = new List<string>();

        // Both languages are loaded regardless of the setting, which lets the getter switch lists
        // with a plain comparison.
        LoadList_en();
        LoadList_de();

        _lang = lang;
       
    }

    /// <summary>
    /// Appends the German lines in step order, indices 0 to 44. Inserting or removing a line shifts
    /// every later step for German only, so a matching edit belongs in LoadList_en.
    /// </summary>
    private void LoadList_de()
    {
        _de_tutorialTexts.Add("Oh Hallo! Ich bin Prof. Cal Q. Lator.");
        _de_tutorialTexts.Add("Ich werde dir zeigen, wie man zu einem echten MathManiac wird");

        _de_tutorialTexts.Add("Das Ziel des Spiels ist simpel: Es muss eine ganze Reihe oder Spalte dieses Spielbretts entfernt werden...");
        // Two NewLine values in a row leave an empty line between the sentences in the shown text.
        _de_tutorialTexts.Add("... indem wir lediglich ein paar Würfel und unsere Mathematik-Kenntnisse nutzen " + System.Environment.NewLine + System.Environment.NewLine + "Geniale Idee, oder?!");

        _de_tutorialTexts.Add("Berechnungen werden einfach über diese Berechnungs-Schaltflächen hier rechts durchgeführt.");
        _de_tutorialTexts.Add("Du kannst also Addieren (+), Subtrahieren (-), Multiplizieren (x) oder sogar Dividieren (%)");

        _de_tutorialTexts.Add("Aber bevor wir loslegen können, müssen wir das Spiel erst einmal starten." + System.Environment.NewLine + System.Environment.NewLine + "Klicke dazu auf den 'Würfeln'-Knopf");

        // Indices 7 to 13 walk through clearing the 10: 3 times 3 gives 9 in the box, adding the
        // remaining 1 gives 10, and that value is then wiped.
        _de_tutorialTexts.Add("Lass uns erstmal mit etwas einfachem beginnen. Der 10 zum Beispiel");
        _de_tutorialTexts.Add("Um auf unsere Zahl zu kommen, könnten wir 3 mit 3 multiplizieren und dann noch 1 hinzu addieren.");
        _de_tutorialTexts.Add("Also klicke erstmal auf einen Würfel mit einer 3. Dann auf das MULTIPLIZIEREN, dann auf den zweiten Würfel mit einer 3");

        _de_tutorialTexts.Add("Wie du siehst werden die Berechnungen sofort ausgeführt und in dieser Berechnungs-Organisations-eXpression (kurz: Box)  gespeichert");
        _de_tutorialTexts.Add("Nun haben wir das Ergebnis. Für eine 10 muss nur noch eine 1 addiert werden " + System.Environment.NewLine + System.Environment.NewLine + "Das bekommst du sicher hin");
        _de_tutorialTexts.Add("Brilliant!!" + System.Environment.NewLine + "Mit dieser Zahl in unserer 'Box' kannst du nun die 10 von der Tafel wischen" + System.Environment.NewLine + "Dafür klicke einfach auf den blinkenden Knopf");
        _de_tutorialTexts.Add("Die Nummer wird dann weggewischt und es bleibt nur noch Kreidestaub über.");

        _de_tutorialTexts.Add("Nachdem wir alle Würfel benutzt haben, müssen wir zum Fortfahren erst erneut würfeln" + System.Environment.NewLine + System.Environment.NewLine + "Klicke also erneut auf 'Würfeln'");

        // Index 15 onward: 6 times 6 gives 36, which the text uses to introduce the reset button;
        // then 6 divided by 6 gives 1, and adding the third 6 gives 7.
        _de_tutorialTexts.Add("3 mal eine 6 ... BAZINGA!!" + System.Environment.NewLine + "Lass uns ganz groß denken!" + System.Environment.NewLine + "Versuche mal 6 mit 6 zu multiplizieren.");
        _de_tutorialTexts.Add("Ufff... haha... Könnte sein, dass meine Mathekenntnisse etwas eingerostet sind..");
        _de_tutorialTexts.Add("Die Zahl is viel zu groß, um sie hier nutzen zu können " + System.Environment.NewLine + "Aber mit diesem Knopf kannst du jederzeit die Rechnungen zurücksetzen.");
        _de_tutorialTexts.Add("Das Beste an diesem Knopf ist: Du kannst ihn immer und immer wieder benutzen - ohne negative Auswirkungen!");
        _de_tutorialTexts.Add("Zurück zur Aufgabe:" + System.Environment.NewLine + "Ich denke, die 7 ist eine gute Zahl. Diese sollten wir als nächstes ins Auge fassen");
        _de_tutorialTexts.Add("Versuch mal 6 durch 6 zu teilen und danach die dritte 6 hinzu zu addieren");
        _de_tutorialTexts.Add("Wie du sehen kannst, ist es manchmal notwendig, um die Ecke zu denken und unkonventionell an das Problem heran zu gehen.");
        _de_tutorialTexts.Add("Lass uns die 7 von der Tafel wischen und erneut würfeln.");

        _de_tutorialTexts.Add("Ach so: Du musst nicht alle Würfel für eine Zahl nutzen. Du kannst auch mehrere Zahlen wegwischen, solange du Würfel übrig hast");
        // The hint works out as 4 times 2 for the 8 plus the single 2 left over, showing several
        // numbers cleared from one roll.
        _de_tutorialTexts.Add("Lass uns die 8 und die 2 wegwischen" + System.Environment.NewLine + System.Environment.NewLine + "Tipp:" + System.Environment.NewLine + "8 = 4 mal 2" + System.Environment.NewLine + "2... nun.. das ist einfach eine 2");

        _de_tutorialTexts.Add("Wundervoll! Du hast ein komplettes Spielfeld geräumt.");
        _de_tutorialTexts.Add("Im normalen Spielverlauf würde hier sofort ein Neues geschaffen werden... Aber im Tutorial reicht es erstmal.");
        _de_tutorialTexts.Add("Das ist quasi der Weg, dieses Spiel zu spielen. Ein paar Dinge solltest du aber noch wissen:");
        _de_tutorialTexts.Add("Das primäre Ziel des Spiels ist es, so viele Punkte zu erreichen wie du kannst. Hierbei zählt jede gewischte Zahl ihren Wert zu den Punkten hinzu.");
        _de_tutorialTexts.Add("Zusätzlich bekommst du Extrapunkte für jedes geräumte Spielfeld und für jedes Neu-Würfeln, das nicht genutzt wurde");

        // A bare ellipsis is still a full step; it occupies index 30, the same position as in the
        // English list.
        _de_tutorialTexts.Add("...");

        _de_tutorialTexts.Add("Allerdings...");
        _de_tutorialTexts.Add("... kann das Spiel auch enden. Und das ist der Fall, sobald dein letztes verbleibendes Leben aufgebraucht wurde.");
        _de_tutorialTexts.Add("Sollte dieser Fall eintreten, wird dein Punktestand in die Highscore-Tabelle übertragen - sofern du einen Highscore geschlagen hast.");
        


        // From index 34 the two lists differ in content while keeping equal length: German spreads
        // the new-board remark over indices 37 and 38, where English puts it at 37 and an ellipsis
        // at 38.
        _de_tutorialTexts.Add("Dazu solltest du noch wissen,...");
        _de_tutorialTexts.Add("dass du ein Leben verlierst, wann immer du neu würfelst und noch nicht genutzte Würfel übrig hast.");
        _de_tutorialTexts.Add("oder du neu würfelst, kein weiteres Würfeln mehr übrig hast, aber die Tafel nicht geräumt worden ist.");
        _de_tutorialTexts.Add("Sollte dieser Fall eintreten wird einfach ein neues Spielbrett geschaffen");
        _de_tutorialTexts.Add("und du kannst weiterspielen bis alle Leben aufgebraucht sind");
        _de_tutorialTexts.Add("Bist du nun also bereit, um dich mit anderen MathManiacs zu messen und den Highscore zu sprengen?");
        _de_tutorialTexts.Add("Mein Ratschlag an dich wäre: Spiel erstmal in niedrigeren Spiel-Modi bis du das Spiel beherrschst.");
        _de_tutorialTexts.Add("Solltest du jedoch die ultimative und krasseste mathematische Herausforderung suchen: Spiele den Challenge-Modus");
        _de_tutorialTexts.Add("Viel Glück, junger Student. Und komm jederzeit wieder, wenn ich dir das Prinzip nochmals erklären soll");
        // Indices 43 and 44 are two identical filler lines, matching the two in the English list,
        // so both lists end at the same count of 45.
        _de_tutorialTexts.Add("..");
        _de_tutorialTexts.Add("..");
    }

    /// <summary>
    /// Appends the English lines in the same step order as the German list, indices 0 to 44.
    /// </summary>
    private void LoadList_en()
    {
        _en_tutorialTexts.Add("Hello there, I am Professor Cal Q. Lator!");
        _en_tutorialTexts.Add("I am here to teach you, how you may become a real MathManiac !!");

        _en_tutorialTexts.Add("The goal is simple: Clear a whole row or column of this board...");
        _en_tutorialTexts.Add("... by using some dice and the ultimate power of MATH  " + System.Environment.NewLine + System.Environment.NewLine + "This is sweet, isn't it ?!");

        _en_tutorialTexts.Add("You easily calculate numbers by using these simple math instructions on the right.");
        _en_tutorialTexts.Add("You can: Add (+), Subtract (-), Multiply (x) or Divide (%)");

        _en_tutorialTexts.Add("To start the game, you need to roll the dice first." + System.Environment.NewLine + System.Environment.NewLine + "Click onto the 'roll the dice' button.");

        _en_tutorialTexts.Add("Well... I guess the 10 seems nice to be eliminated first.");
        _en_tutorialTexts.Add("The way to do so is to multiply 3 by 3 and then just add 1 to it.");
        _en_tutorialTexts.Add("So click on one of the dice showing a 3. Then click on the MULTIPLY-instruction and then onto the second die showing a 3.");

        // Index 10. English adds a blank line and a second remark inside one entry rather than
        // adding a step, which keeps alignment with German.
        _en_tutorialTexts.Add("As you see: The calculation is made instantly and is stored into this nice mathmartial calculation storage " + System.Environment.NewLine + System.Environment.NewLine + "Patent approved :)");
        _en_tutorialTexts.Add("So the result is a 9. To gain a 10 you need to ADD the 1 left. " + System.Environment.NewLine + System.Environment.NewLine + "I think, you can do this by your own");
        _en_tutorialTexts.Add("Brilliant!!" + System.Environment.NewLine + "Now with that result in the storage you can wipe off the 10 off our blackboard." + System.Environment.NewLine + "Just click onto that nicely blinking APPLY-button");
        _en_tutorialTexts.Add("As you see the assigned number will dissappear automatically");

        _en_tutorialTexts.Add("So when you have used all dice, you need to reroll the dice first to continue playing." + System.Environment.NewLine + System.Environment.NewLine + "So click onto the REROLL button again");

        _en_tutorialTexts.Add("3 times 6 ... BAZINGA!!" + System.Environment.NewLine + "Let's use 'm to make some big numbers." + System.Environment.NewLine + "Try 6 multiply by 6");
        _en_tutorialTexts.Add("Woof... hehe... Guess my math skills got a little rusty here...");
        _en_tutorialTexts.Add("That number is kinda big tho to use it here. " + System.Environment.NewLine + "But with that nice RESET-button you easily can reset miscalculations... or mistakes made by yourself (or me)");
        _en_tutorialTexts.Add("And the best to this button: Don't cost you nothin'. Use it as often as you wish... or you may need.");

        _en_tutorialTexts.Add("Okay, after that miscalculation let's get back to the main problem here:" + System.Environment.NewLine + "I think the best we can do is: eliminating the 7");
        _en_tutorialTexts.Add("To achieve this, try 6 DIVIDE by 6. After that ADD the last die.");
        _en_tutorialTexts.Add("As you see: sometimes tricky and brainwashing math skills are needed to get you problem solved.");

        // Index 22, the same position as the German request to wipe the 7 and reroll.
        _en_tutorialTexts.Add("Now let's clear the 7 off the board and take another reroll.");

        _en_tutorialTexts.Add("You do not have to use all dice for just one number... you can clear more numbers within one roll");
        _en_tutorialTexts.Add("So try to clear the 8 and the 2" + System.Environment.NewLine + System.Environment.NewLine + "Tip:" + System.Environment.NewLine + "8 = 4 times the 2" + System.Environment.NewLine + "2... well that is what's left I guess");

        _en_tutorialTexts.Add("Amazing! You did it! You successfully cleared a whole board.");
        _en_tutorialTexts.Add("In normal games another board is built instantly after clearing a board to continue playing.. But it's okay for now");
        _en_tutorialTexts.Add("That's the way to play this game. But let me give you some more information");
        _en_tutorialTexts.Add("The main goal is to get as many points as you can. Each wiped number will count itself to the scoreboard as value");
        _en_tutorialTexts.Add("Additional you get extra points for every board you clear within your run and extra points for every reroll left unused.");

        // Index 30, the counterpart of the German ellipsis.
        _en_tutorialTexts.Add("...");

        _en_tutorialTexts.Add("However...");

        _en_tutorialTexts.Add("... there is also an end. And this will happen when you have lost your last life remaining");
        _en_tutorialTexts.Add("At that point your game will end and you score is counting for the highscore table... if you beat the highest scores");


        _en_tutorialTexts.Add("Therefor you need to know that..");
        _en_tutorialTexts.Add(".. you lose 1 life whenever you reroll again when you still have a die left unused.");
        _en_tutorialTexts.Add(".. you lose a life by rerolling without rerolls left and the board stayed uncleared at that moment.");
        _en_tutorialTexts.Add("For as long as you have lifes left another board is created then and you can continue playing until the end of the game.");

        // Index 38. This ellipsis stands where the German list has the second half of its
        // new-board remark.
        _en_tutorialTexts.Add("...");

        _en_tutorialTexts.Add("So are you ready to play this game and kick everyone else outta the highscore table?");
        _en_tutorialTexts.Add("Some advise here: Try to learn the game from it's easiest gamemode and go ahead after some time playing.");
        _en_tutorialTexts.Add("If you want the most ultimate, craziest and most mathmartial challenge - beat me in challenging game mode.");
        _en_tutorialTexts.Add("So, good luck my fellow student  " + System.Environment.NewLine + " And come back whenever you want me to explain something again");
        _en_tutorialTexts.Add("..");
        _en_tutorialTexts.Add("..");
    }
    public string GetTutorialTextsForStep(int step)
    {
        // Only German selects the German list; every other LanguageSettings value, US included,
        // gets English.
        if (_lang == GlobalManager.LanguageSettings.German)
        {
            return _de_tutorialTexts[step];

        }
        else
        {
            // The same 0 to 44 range applies here, since the English list also has 45 entries.
            return _en_tutorialTexts[step];
        }
    }
}
