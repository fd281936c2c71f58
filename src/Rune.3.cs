using UnityEngine;


public partial class Rune
{
    /// <summary>
    /// Values are numbered in declaration order, so inserting an entry shifts every later value.
    /// The _START and _END entries bracket the poison and disease grades, so new grades belong
    /// between them.
    /// </summary>
    public enum RuneTypeList
    {
        RUNE_TYPE_PHYSICAL_DAMAGE,
        RUNE_TYPE_MAGICAL_DAMAGE,
        RUNE_TYPE_VOID_DAMAGE,
        RUNE_TYPE_PHYSICAL_DEFENSE,
        RUNE_TYPE_MAGICAL_DEFENSE,
        RUNE_TYPE_BUFFER,
        RUNE_TYPE_DEBUFFER,
        RUNE_TYPE_HEAL,
        RUNE_TYPE_DISPEL,
        RUNE_TYPE_CHARACTERISTICS,
        RUNE_TYPE_POISON_START,
        RUNE_TYPE_POISON_MINOR,
        RUNE_TYPE_POISON_LESSER,
        RUNE_TYPE_POISON_MEDIUM,
        RUNE_TYPE_POISON_SERIOUS,
        RUNE_TYPE_POISON_DEADLY,
        RUNE_TYPE_POISON_END,
        RUNE_TYPE_DISEASE_START,
        RUNE_TYPE_DISEASE_MINOR,
        RUNE_TYPE_DISEASE_LESSER,
        RUNE_TYPE_DISEASE_MEDIUM,
        RUNE_TYPE_DISEASE_SERIOUS,
        RUNE_TYPE_DISEASE_DEADLY,
        RUNE_TYPE_DISEASE_END,

        RUNE_TYPE_END,	//end
    }
}
