/*
 * Pairs a GameObject with its Rune.RuneGameList identifier, both set together by
 * setCombatParticleObject after construction.
 */
using UnityEngine;

internal class combatParticleObject 
{
    public GameObject myObj;
    public Rune.RuneGameList myObjID;
    public combatParticleObject()
    {
    }

    public void setCombatParticleObject(GameObject obj, Rune.RuneGameList objID)
    {
        myObj = obj;
        myObjID = objID;
    }
   
}
