/*
 * Groups the game's shared enums as nested types inside a MonoBehaviour, so they are referenced as
 * Enums.DeathType and similar.
 */
using UnityEngine;

public class Enums : MonoBehaviour {
    public enum BallSpawnPoint
    {
        Ground,
        Sky
    }

    public enum DeathType
    {
        Fall,
        BallImpact,
        Burn
    }

    public enum Difficulty
    {
        Easy,
        Medium,
        Hard,
        Rare
    }

    public enum MenuType
    {
        Empty,
        MainMenu,
        GameOver
    }
}
