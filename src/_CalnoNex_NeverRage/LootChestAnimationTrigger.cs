using UnityEngine;

namespace _CalnoNex_NeverRage
{
    /// <summary>
    /// Marks the loot chest the inventory belongs to.
    /// </summary>
    public class LootChestAnimationTrigger : MonoBehaviour
    {
    }
}
