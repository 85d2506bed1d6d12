using UnityEngine;

namespace _CalnoNex_NeverRage
{
    public class Inventory : MonoBehaviour
    {
        public static Inventory _Script;

        [SerializeField]
        public bool[] containItem; // marks for each inventory slot whether it holds an item
        public GameObject[] inventorySlot; // the array to hold the inventory slot
        private int TotalSlot;

        public SpellDataBase_Template DataBaseInstance;
        public LootChestAnimationTrigger loot;

        void OnEnable()
        {
            if (_Script == null || _Script == this)
            {
                _Script = this;
            }
            else
            {
                Destroy(this);
            }
        }

        // Start is called before the first frame update
        void Start()
        {
            TotalSlot = inventorySlot.Length;
            // This rebuilds the array with one flag per slot, all false, so any values set in the
            // Inspector are discarded.
            containItem = new bool[TotalSlot];
        }

        private void AddItem()
        {
            // Fills the first empty slot in array order. When every slot is full, nothing changes.
            for (int i = 0; i < inventorySlot.Length; i++)
            {
                if (!containItem[i])
                {

                    inventorySlot[i].GetComponent<UnityEngine.UI.Image>().sprite = DataBaseInstance.EmberSprite;

                    containItem[i] = true;

                    break;
                }
            }
        }
    }
}
