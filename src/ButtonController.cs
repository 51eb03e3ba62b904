/*
 * Forwards the add button's press to calculations.SetCalcTypeToAdd.
 */
using UnityEngine;

public class ButtonController : MonoBehaviour
{
    public Calculations calculations;

    public void add()
    {
        calculations.SetCalcTypeToAdd();
    }
}
