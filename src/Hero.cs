/*
 * Serializable per-player hero record: id, current level and a list of skill ints.
 */
using System;
using System.Collections.Generic;
using PelbeLor.Library.Data;
using UnityEngine;
using PelbeLor.Library.Unity;

[Serializable]
public class Hero
{
    public int heroId;
    public int level;
    public List<int> skill = new List<int>();
}
