// Small replacements for outside components of the scene that can't be had here, with only what
// eatgameplay and enterINDen use of them.
using UnityEngine;

// The player's health and mana.
public class StatusC : MonoBehaviour
{
    public int health;
    public float mana;
}

// A cub that follows the player; enterINDen only asks whether an object carries one.
public class AIfriendC : MonoBehaviour { }

// A minimap icon; eatgameplay only looks one up by type.
public class bl_IconItem : MonoBehaviour { }
