/*
 * Asset that holds prefab references; the user spawner instantiates globalUserPrefab from it.
 */
namespace _zalleVia_NeverRage
{
    using UnityEngine;

    [CreateAssetMenu(fileName = "GameWorldDataBase", menuName = "DataBaseTemplate/GameWorldObjectDataBase")]
    public class GameWorldObjectsDataBase : ScriptableObject
    {
        public GlobalUser globalUserPrefab;

        public GameObject AstrialHound_Prefab;
    }
}
