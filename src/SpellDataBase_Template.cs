/*
 * Asset holding a spell icon sprite, created from the Template menu.
 */
using UnityEngine;

[CreateAssetMenu(menuName = ("Template/SpellIconsDataBase"), fileName = "SpellDataBaseTemplate")]
public class SpellDataBase_Template : ScriptableObject
{
    //Ember
    public Sprite EmberSprite;
}
