using System;
using UnityEngine;

/// <summary>
/// Carries a barrier along the bones to the player and removes it behind, as UpdateBonus does for
/// pickups.
/// </summary>
[Serializable]
public class UpdateBlock : UpdateBonus
{
}
