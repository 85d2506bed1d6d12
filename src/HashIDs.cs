/*
 * Converts Animator state and parameter names to integer hashes once, in Awake, and keeps them in
 * fields so other code can pass the cached ints to Animator calls.
 */
using MelvoLor.Utility;
using UnityEngine;
using UnityEngine.Animations;

[DisallowMultipleComponent]
public class HashIDs : MonoBehaviour
{
    [ReadOnly_Utility]
    public int freeLocomotion_State;

    [ReadOnly_Utility]
    public int Horizontal_Float;

    [ReadOnly_Utility]
    public int Vertical_Float;

    [ReadOnly_Utility]
    public int freeLocomotion_State_MovementSpeed_Float;

    [ReadOnly_Utility]
    public int isWalking_Boolean;

    [ReadOnly_Utility]
    public int isRunning_Boolean;

    [ReadOnly_Utility]
    public int isShieldUp_Boolean;

    [ReadOnly_Utility]
    public int isInCombat_Boolean;

    /// <summary>
    /// Another component that reads these fields in its own Awake may still see zeros, because the
    /// order of Awake calls between objects is not fixed.
    /// </summary>
    private void Awake()
    {
        // This full-path name hashes to the value reported by AnimatorStateInfo.fullPathHash, not
        // shortNameHash.
        freeLocomotion_State = Animator.StringToHash("Base Layer.FreeLocomotion");
        Horizontal_Float = Animator.StringToHash("Horizontal");
        Vertical_Float = Animator.StringToHash("Vertical");
        freeLocomotion_State_MovementSpeed_Float = Animator.StringToHash("freeLocomotionStateMovementSpeed");

        isWalking_Boolean = Animator.StringToHash("isWalking");
        isRunning_Boolean = Animator.StringToHash("isRunning");
        isShieldUp_Boolean = Animator.StringToHash("isShieldUp");
        isInCombat_Boolean = Animator.StringToHash("isInCombat");
    }
}
