/*
 * One passive effect with type, target and factor; LoadFromPlist fills each from the plist key of
 * the same name, reading the type as an int.
 */
using PelbeLor.Library.Data;
using UnityEngine;

public class PassiveData
{
    public PassiveType passiveType;
    public int target;
    public float factor;

    public static PassiveData LoadFromPlist(PList plist)
    {
        return new PassiveData
        {
            passiveType = (PassiveType)(int)plist["passiveType"],
            target = (int)plist["target"],
            factor = (float)plist["factor"]
        };
    }
}
