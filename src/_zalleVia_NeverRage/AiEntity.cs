/*
 * Holds an AI entity's ID and name and mirrors each value into its DataBase record. The node
 * detector component is required on the same object.
 */
namespace _zalleVia_NeverRage
{
    using UnityEngine;

    [RequireComponent(typeof(AiNodeDetector))]
    public class AiEntity : MonoBehaviour
    {
        private string cacheAnimationType;

        public string TargetedPlayerID;

        public GameObject AiBodyMesh;

        public Ai_DataBase DataBase;

        public string Ai_ID;

        public string Ai_Name;

        /// <summary>
        /// Writes the same ID into the component and into DataBase, so DataBase must be assigned
        /// before this is called.
        /// </summary>
        public void setAi_ID(string ID)
        {
            Ai_ID = DataBase.id = ID;
        }

        public void setAi_Name(string Name)
        { Ai_Name = DataBase.name = Name; }

        void Start()
        {
            StartAi();
        }

        void StartAi()
        {
            
        }
    }
}
