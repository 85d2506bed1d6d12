/*
 * Loads NR_GameWorld directly, with no launcher or server, and checks how the world behaves on its
 * own: movement speeds, the combat rig's animator flags, camera collision, the cursor, UI widgets,
 * effects, AI patrol, health UI, the object pool, entity recycling, animator hash ids and the
 * persistent UI root. xUnit builds a new instance per test, so the constructor gives each test a
 * freshly loaded scene. Input is driven by name through Run and time advances with Frames. Speed
 * and KeepsTheRegisteredOne are shared checks for distance over time and for components that
 * register a single instance.
 */
using _CalnoNex_NeverRage;
using _zalleVia_NeverRage;
using EpicToonFX;
using Example;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The world started directly, as one tries it without a login.</summary>
public class WorldOfflineTests : GameTest
{
    public WorldOfflineTests()
    {
        // One frame after loading lets the scene's components start before any test body runs.
        Host.LoadScene("NR_GameWorld");
        Frames(1);
    }

    static GameObject Player { get { return GameObject.Find("Player"); } }

    /// <summary>Units a second, once 50 frames have let the speed settle.</summary>
    static float Speed(GameObject go)
    {
        // Fifty frames pass first so acceleration is over. The distance over the next 50 frames
        // reads as units per second because those frames span one second at the 0.02 step the
        // effects test also uses: 1.5 units/s over 50 × 0.02 s gives 1.5.
        Frames(50);
        Vector3 start = go.transform.position;
        Frames(50);
        return (go.transform.position - start).magnitude;
    }

    /// <summary>The registered instance stays through a disable and enable, and a second copy goes instead.</summary>
    static void KeepsTheRegisteredOne<T>(T first, Func<T> registered) where T : Behaviour
    {
        // Toggling enabled replays the disable and enable callbacks, and the copy replays
        // registration; a frame later the original must still be registered and alive. Unity's
        // overloaded != treats a destroyed object as null.
        first.enabled = false;
        first.enabled = true;
        UnityEngine.Object.Instantiate(first.gameObject);
        Frames(1);
        Assert.Same(first, registered());
        Assert.True(first != null);
    }

    [Fact]
    public void FreeMovement_WalkRunStop_OnTheFloor_ShiftAloneStill()
    {
        Assert.True(Device_Manager._Script.is_Running_Script_Offline);
        // Shift alone for 20 frames must leave the player at the origin; D walks at 1.5 facing yaw
        // 90, Shift+D runs at 4, releasing D stops, and the player stays at height 0.
        Run("down LeftShift");
        Frames(20);
        Assert.Equal(Vector3.zero, Player.transform.position);
        Run("up LeftShift", "down D");
        Assert.Equal(1.5f, Speed(Player), 2);
        Assert.Equal(90f, Player.transform.eulerAngles.y, 1);
        Run("down LeftShift");
        Assert.Equal(4f, Speed(Player), 2);
        Run("up D");
        Assert.Equal(0f, Speed(Player));
        Assert.Equal(0f, Player.transform.position.y);
    }

    [Fact]
    public void CombatTestController_ModeJogStrafeShield_ThenWalk()
    {
        GameObject rig = GameObject.Find("CombatTestCharacter");
        Animator animator = rig.GetComponentInChildren<Animator>();
        // E is pressed and released with a frame each, since combat mode changes on the press. In
        // combat W gives Vertical 1, A alone gives Vertical 0 and Horizontal -1, and Mouse1 raises
        // the shield. A second E tap leaves combat, where W walks at 2 and Shift raises it to 3.
        Run("down E");
        Frames(1);
        Run("up E");
        Frames(1);
        Assert.True(animator.GetBool("isInCombat"));
        Run("down W");
        Frames(1);
        Assert.Equal(1f, animator.GetFloat("Vertical"));
        Run("up W", "down A");
        Frames(2);
        Assert.Equal(0f, animator.GetFloat("Vertical"));
        Assert.Equal(-1f, animator.GetFloat("Horizontal"));
        Run("up A", "down Mouse1");
        Frames(1);
        Assert.True(animator.GetBool("ShieldUp"));
        Run("up Mouse1", "down E");
        Frames(1);
        Run("up E", "down W");
        Frames(1);
        Assert.False(animator.GetBool("isInCombat"));
        Assert.Equal(2f, Speed(rig), 2);
        Run("down LeftShift");
        Assert.Equal(3f, Speed(rig), 2);

        // Back in combat, S jogs backward.
        Run("down E");
        Frames(1);
        Run("up E");
        Frames(1);
        Run("up W", "down S");
        // The z position is taken before S can act, so after 10 frames a smaller z proves backward
        // movement.
        float z = rig.transform.position.z;
        Frames(10);
        Assert.True(rig.transform.position.z < z);
    }

    [Fact]
    public void CameraCollision_ComesInNearTheWall_WithinOneToFour_ThenBack()
    {
        Transform camera = Player.GetComponentInChildren<Camera>().transform;
        // The camera rests 4 units behind; with the player moved to z -6 it comes in to 1 unit
        // within 100 frames, and it returns to 4 once the player is back at the origin.
        Near(new Vector3(0, 0, -4), camera.localPosition);
        Player.transform.position = new Vector3(0, 0, -6);
        Frames(100);
        Near(new Vector3(0, 0, -1), camera.localPosition);
        Player.transform.position = Vector3.zero;
        Frames(100);
        Near(new Vector3(0, 0, -4), camera.localPosition);
    }

    [Fact]
    public void Cursor_StartedOffline_StaysFree()
    {
        Frames(5);
        // Without a login the cursor stays unlocked and visible.
        Assert.Equal(CursorLockMode.None, Cursor.lockState);
        Assert.True(Cursor.visible);
    }

    [Fact]
    public void MiniHealthBar_FacesTheCamera()
    {
        // The mouse turns the camera first, so matching the camera's new forward shows the bar
        // follows it rather than a fixed direction.
        Run("mouse 40 -20");
        Frames(2);
        Transform bar = Player.GetComponentInChildren<MiniHealthCanvas>().transform;
        Near(Camera.main.transform.forward, bar.forward);
    }

    [Fact]
    public void Inventory_DragAndDrop_ItemSitsAtTheSlot()
    {
        GameObject item = GameObject.Find("Item");
        CanvasGroup group = item.GetComponent<CanvasGroup>();
        // OnBeginDrag is called directly to check the drag state: alpha 0.8 and raycasts off, so
        // the dragged item does not block the drop target. The drag to Slot2 at offset (70, 5)
        // must leave the item at (60, 0), not at the pointer, with alpha and raycasts restored.
        item.GetComponent<ExampleEventSystem>().OnBeginDrag(new UnityEngine.EventSystems.PointerEventData());
        Assert.Equal(0.8f, group.alpha);
        Assert.False(group.blocksRaycasts);
        Run("drag Item Slot2 70 5");
        Assert.Equal(new Vector2(60, 0), item.GetComponent<RectTransform>().anchoredPosition);
        Assert.Equal(1f, group.alpha);
        Assert.True(group.blocksRaycasts);
        KeepsTheRegisteredOne(Inventory._Script, () => Inventory._Script);
    }

    [Fact]
    public void Effects_LightFadesAndGoes_PitchVaries_RotatorTurns()
    {
        GameObject effect = GameObject.Find("Effect");
        // After 24 frames the light is still near full intensity; by frame 52 its component is
        // gone. The pitch must fall within ±0.1 of 1 but not equal 1. The rotator has run 53
        // frames (1 + 24 + 28) at 90 degrees a second, 90 × 53 × 0.02 = 95.4 degrees.
        Frames(24);
        Assert.InRange(effect.GetComponent<Light>().intensity, 0.9f, 1.1f);
        Frames(28);
        Assert.Null(effect.GetComponent<Light>());
        Assert.InRange(effect.GetComponent<AudioSource>().pitch, 0.9f, 1.1f);
        Assert.NotEqual(1f, effect.GetComponent<AudioSource>().pitch);
        Assert.Equal(90f * 53 * 0.02f % 360, effect.transform.eulerAngles.y, 2);
    }

    [Fact]
    public void AiPatrol_PatrolingUntilNearANode()
    {
        GameObject ai = GameObject.Find("AI");
        Animator animator = ai.GetComponentInChildren<Animator>();
        Assert.True(animator.GetBool("isPatroling"));
        // Placing the AI at (9.3, 0, 6.2) puts it close enough to a node that patrolling stops
        // within one frame.
        ai.transform.position = new Vector3(9.3f, 0, 6.2f);
        Frames(1);
        Assert.False(animator.GetBool("isPatroling"));
        KeepsTheRegisteredOne(NodeContainer._Script, () => NodeContainer._Script);
    }

    [Fact]
    public void HealthCanvas_HiddenAt100_DamageFloorsAndTurnsRed_ShowHide()
    {
        LocalPlayerHealthCanvas health = LocalPlayerHealthCanvas._Script;
        Image fill = health.Health_Slider.fillRect.GetComponent<Image>();
        Assert.False(health.HealthBar_UiPanel.activeSelf);
        Assert.Equal(100f, health.Health_Slider.value);
        // Damage of 39 leaves 61 and the fill stays green; one more brings it to 60 and it turns
        // red. A further 500 stops the value at 0.
        health.TakeDamage(39);
        Assert.Equal(Color.green, fill.color);
        health.TakeDamage(1);
        Assert.Equal(Color.red, fill.color);
        health.TakeDamage(500);
        Assert.Equal(0f, health.Health_Slider.value);
        health.ShowHealthUi();
        Assert.True(health.HealthBar_UiPanel.activeSelf);
        health.HideHealthUi();
        Assert.False(health.HealthBar_UiPanel.activeSelf);
        KeepsTheRegisteredOne(health, () => LocalPlayerHealthCanvas._Script);
    }

    [Fact]
    public void PoolManager_CreatesOncePerPrefab_ReuseCycles()
    {
        GameObject prefab = Host.MakePrefab(new GameObject("Shot"));
        // The second CreatePool for the same prefab is ignored, so there are still 3 inactive
        // children. Four reuses at x = 0..3 wrap around: the fourth reuses child 0, which ends at
        // x 3, child 1 keeps x 1, and child 2 is active.
        PoolManager.instance.CreatePool(prefab, 3);
        PoolManager.instance.CreatePool(prefab, 5);
        Transform pool = PoolManager.instance.transform;
        Assert.Equal(3, pool.childCount);
        Assert.All(Enumerable.Range(0, 3), i => Assert.False(pool.GetChild(i).gameObject.activeSelf));
        for (int i = 0; i < 4; i++) PoolManager.instance.ReuseObject(prefab, new Vector3(i, 0, 0), Quaternion.identity);
        Near(new Vector3(3, 0, 0), pool.GetChild(0).position);
        Near(new Vector3(1, 0, 0), pool.GetChild(1).position);
        Assert.True(pool.GetChild(2).gameObject.activeSelf);
    }

    [Fact]
    public void Recycle_Self_LeavesTheTableAndDeactivates_Once()
    {
        Entity entity = Player.GetComponent<Entity>();
        entity.IdentityData.ID = "p1";
        var users = GameWorld_Dictionaries._Script.GameWorld_UsersEntities_Dictionary;
        users.Add("p1", entity);
        // The first call removes entry p1 and deactivates the object; after re-adding the entry, a
        // second call on the inactive entity leaves it in place.
        entity.Recycle_Self();
        Assert.Empty(users);
        Assert.False(entity.gameObject.activeSelf);
        users.Add("p1", entity);
        entity.Recycle_Self();
        Assert.Single(users);
    }

    [Fact]
    public void HashIDs_HoldTheHashOfEachName()
    {
        HashIDs ids = Player.GetComponent<HashIDs>();
        // Each field must equal Animator.StringToHash of its name; the state uses its full layer
        // path.
        Assert.Equal(Animator.StringToHash("Base Layer.FreeLocomotion"), ids.freeLocomotion_State);
        Assert.Equal(Animator.StringToHash("isInCombat"), ids.isInCombat_Boolean);
        Assert.Equal(Animator.StringToHash("freeLocomotionStateMovementSpeed"), ids.freeLocomotion_State_MovementSpeed_Float);
    }

    [Fact]
    public void UiBrain_OneRootSurvivesSceneLoads()
    {
        // The DOL instance survives both loads, and after the world reloads only one HUD root
        // exists, the same instance as before.
        DontDestoryOnLoad_UiBrain first = DontDestoryOnLoad_UiBrain.DOL;
        Host.LoadScene("NR_GameLoader");
        Assert.True(first != null);
        Host.LoadScene("NR_GameWorld");
        Frames(1);
        Assert.Single(Host.Roots, r => r.name == "HUD");
        Assert.Same(first, DontDestoryOnLoad_UiBrain.DOL);
    }
}
