/*
 * Asset holding one shield icon sprite, created from the Template menu.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Template/ShieldIconsDataBase", fileName = "ShieldIconsDataBase")]
public class Shields_IconDataBase_Template : ScriptableObject
{
    public Sprite KinghtShield_Sprite;
}
