using UnityEngine;

/// <summary>
/// A warning or normal message in combat: shows its string, then goes by itself, as a message dialog does.
/// </summary>
public class combatWarningMessage : messageDialog {
}
