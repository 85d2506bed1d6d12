/*
 * Asset holding a short sword icon sprite, created from the Template menu.
 */
using UnityEngine;

[CreateAssetMenu(fileName ="DataBaseTemplate", menuName ="Template/WeaponIconsDataBase")]
public class Weapons_IconDataBase_Template : ScriptableObject
{
    public Sprite ShortSword_sprite;
}
