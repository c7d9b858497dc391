using UnityEngine;

/// <summary>
/// A behaviour placed in a cutscene around a figure; the dressed figure (SetGirlOutfit,
/// SetBoyfriendOutfit) disables it once it has hooked itself to the cutscene.
/// </summary>
public class InjectPrefabAdvanced : MonoBehaviour
{
}
