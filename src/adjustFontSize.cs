/*
 * Marker component; adjustToMatchBackground scales the font size of child labels that carry it.
 */
using UnityEngine;
public class adjustFontSize : MonoBehaviour
{
}
