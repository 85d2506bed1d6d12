/*
 * Holds the world's lookup tables of entities keyed by string ID, reachable from anywhere through
 * the static _Script, which the first instance to wake sets.
 */
using System.Collections.Generic;
using UnityEngine;

namespace _zalleVia_NeverRage
{

    public class GameWorld_Dictionaries : MonoBehaviour
    {
        public static GameWorld_Dictionaries _Script;

        public Dictionary<string, Entity> GameWorld_UsersEntities_Dictionary = new Dictionary<string, Entity>();
        public Dictionary<string, Entity> GameWorld_NPCEntities_Dictionary = new Dictionary<string, Entity>();
        public Dictionary<string, Entity> GameWorld_AIEntities_Dictionary = new Dictionary<string, Entity>();

        private void Awake()
        {
            if (_Script == null)
            {
                _Script = this;
            }

            else if (_Script != null && _Script != this)
            {
                // Later instances only disable themselves. They stay in the scene with their own
                // empty dictionaries, which are not reachable through _Script.
                this.enabled = false;
            }
        }
    }
}
