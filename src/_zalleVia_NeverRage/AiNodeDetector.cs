/*
 * Drives an AI's patrol animation: while the entity's Patrol flag is set, each frame turns
 * isPatroling on, then checks every shared node and turns it off near any of them.
 */
using UnityEngine;

namespace _zalleVia_NeverRage
{
    public class AiNodeDetector : MonoBehaviour
    {
        public AiEntity Ai_Entity;

        public Animator anim;


        void Start()
        {
            Ai_Entity = GetComponent<AiEntity>();
            anim = GetComponentInChildren<Animator>();
        }

        void Update()
        {
            if (Ai_Entity.DataBase.Patrol == true)
            {
                anim.SetBool("isPatroling", true);

                    for (int i = 0; i < NodeContainer._Script.Nodes.Length; i++)
                    {
                        TrackPatrol_Node(NodeContainer._Script.Nodes[i].transform);
                    }
            }
        }

        void TrackPatrol_Node(Transform Target)
        {
            if (Vector3.Distance(Target.position, transform.position) < 0.5)
            {
                print("Collided" + Target.name);
                // Update sets the flag true again at the start of each frame, so it stays false
                // only while the entity remains within 0.5 units of a node.
                anim.SetBool("isPatroling", false);
            }
        }
    }

    
}
