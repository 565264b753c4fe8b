using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Random picks.
/// </summary>
public static class KJDice
{
    /// <summary>
    /// A random member of the list; when remove is true it is also taken out of the list.
    /// </summary>
    public static T TrueRandomMemberOf<T>(List<T> list, bool remove)
    {
        int index = Random.Range(0, list.Count);
        T member = list[index];
        if (remove)
        {
            list.RemoveAt(index);
        }
        return member;
    }
}
