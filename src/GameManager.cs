using UnityEngine;

/// <summary>
/// The level scene's manager; the levels are not part of this project. The menu reads only these
/// flags: next opens vehicle selection, lvlcomplete adds the finished level's "coins" to the total.
/// </summary>
public class GameManager : MonoBehaviour
{
    public static bool next;
    public static bool lvlcomplete;
}
