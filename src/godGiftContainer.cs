/*
 * Stores one crystal type on a game object as a public, inspector-editable field.
 */
using UnityEngine;

public class godGiftContainer : MonoBehaviour {
    public GlobatData.crystalType crystalType;
}
