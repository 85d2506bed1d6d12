/*
 * Component that pairs an item identity record with a rune's armor and weapon modifiers.
 */
using UnityEngine;

public class Rune_Template_Class : MonoBehaviour
{
    public Consumbale_Item_Identity_Template_Class Item_Identity_Data;

    public AFFECTS Rune_Affects;
}
