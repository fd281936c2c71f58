using UnityEngine;

/// <summary>
/// The greed devil's four-choice talk in combat. It works as talkEventPanel does (setupDisplay,
/// setMessage, the select button delays, destoryPanel); only its prefab differs.
/// </summary>
public class greedDevilEventPanel : talkEventPanel {
}
