/*
 * Gives geometric growth: level 1 yields baseValue, and base 2 with rate 1.5 at level 3 yields
 * 4.5.
 */
using UnityEngine;

public class GraphParameter
{
    public float baseValue;
    public float rate;

    public float GetValue(int level)
    {
        return baseValue * Mathf.Pow(rate, level - 1);
    }
}
