/*
 * Nests an enum naming four arithmetic operations plus a none value.
 */
using UnityEngine;

public class Enums
{
    public enum CalculationType
    {
        addition,
        subtraction,
        multiplication,
        division,
        none
    }
}
