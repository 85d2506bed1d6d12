/*
 * Builds each scene in code. Register hands Host three builders by name. Each builder creates
 * GameObjects, adds components and fills their references the way serialized scene data would,
 * going through Set where a field is reached by reflection. The launcher builds the account forms
 * and wires every button to a LoginClient method. The loader builds a splash that names the world
 * scene. The world builds the user and spawn-manager objects, level colliders, a patrolling AI, a
 * combat test character, a HUD with a drag-and-drop inventory, and effects.
 */
using System.Reflection;
using _CalnoNex_NeverRage;
using _zalleVia_NeverRage;
using EpicToonFX;
using MelvoLor;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// The three scenes built in code, with the references a scene file would hold; the host wakes
    /// the objects once the scene is built.
    /// </summary>
    public static class Scenes
    {
        /// <summary>The game server's port, as the launcher scene sets it on Dratelin_Net_TCP.</summary>
        public static int ServerPort = 11000;

        /// <summary>
        /// These names must match what gets loaded: Program starts at Launcher by default, and
        /// GameLoaderScene points at NR_GameWorld.
        /// </summary>
        public static void Register()
        {
            Host.RegisterScene("Launcher", Launcher);
            Host.RegisterScene("NR_GameLoader", GameLoaderScene);
            Host.RegisterScene("NR_GameWorld", GameWorld);
        }

        static GameObject Obj(string name, GameObject parent = null)
        {
            GameObject go = new GameObject(name);
            // With worldPositionStays false, a new child keeps a zero local position, so it sits
            // at its parent's position until it is moved.
            if (parent != null) go.transform.SetParent(parent.transform, false);
            return go;
        }

        /// <summary>Sets a [SerializeField] field as a scene file would.</summary>
        static void Set(object target, string field, object value)
        {
            // Finds a public or non-public instance field by exact name. A wrong name makes
            // GetField return null, so the call throws NullReferenceException; a value of the
            // wrong type makes SetValue throw ArgumentException.
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
        }

        static InputField Field(string name, GameObject parent) { return Obj(name, parent).AddComponent<InputField>(); }

        static GameObject Btn(string name, GameObject parent, UnityAction onClick)
        {
            GameObject go = Obj(name, parent);
            // The listener is added at build time; the click command reaches it through
            // onClick.Invoke.
            go.AddComponent<Button>().onClick.AddListener(onClick);
            return go;
        }

        static void Launcher()
        {
            GameObject root = Obj("LoginClient");
            LoginClient login = root.AddComponent<LoginClient>();
            PlayerPreference prefs = root.AddComponent<PlayerPreference>();
            // ServerPort is read when the scene is built, so a later change only affects later
            // builds of Launcher.
            Set(root.AddComponent<Dratelin_Net_TCP>(), "port", ServerPort);
            GameObject ui = Obj("LauncherUi", root);
            ui.AddComponent<Canvas>();
            login.LauncherUi = ui;
            login.LauncherCamera = Obj("LauncherCamera", root);
            // Tagged so that Camera.main can return it.
            login.LauncherCamera.tag = "MainCamera";
            login.LauncherCamera.AddComponent<Camera>();
            login.loginErrorAlert = Obj("loginErrorAlert", ui).AddComponent<Text>();
            GameObject status = Obj("ConnectionStatus", ui);
            status.AddComponent<Image>();
            status.AddComponent<ConnectionStatusColorSignal>();

            GameObject register = Obj("Register_Form_GameObject", ui);
            Set(login, "Register_Form_GameObject", register);
            // The chained assignments give LoginClient and PlayerPreference the very same
            // InputField for the name and for the email.
            login.loginUserName_InputField = prefs.playerNameInputField = Field("loginUserName_InputField", register);
            login.loginUserEmail_InputField = prefs.playerEmailInputField = Field("loginUserEmail_InputField", register);
            login.loginUserPassword_InputField = Field("loginUserPassword_InputField", register);
            // The show command prints each field's content type, so this field reads Password
            // there.
            login.loginUserPassword_InputField.contentType = InputField.ContentType.Password;
            ShowPasswordInputFieldContent showPassword = login.loginUserPassword_InputField.gameObject.AddComponent<ShowPasswordInputFieldContent>();
            showPassword.passwordInputField = login.loginUserPassword_InputField;
            Btn("ShowPasswordButton", register, showPassword.OnClick_showPassword);
            login.RegisterButton_ = Btn("RegisterButton_", register, login.OnClick_Register);
            login.LoginButton_ = Btn("LoginButton_", register, login.OnClick_Login);
            // This button and the password reset form's submission button both call
            // OnClick_Send_PasswordReset_Request.
            login.PasswordResetButton_ = Btn("PasswordResetButton_", ui, login.OnClick_Send_PasswordReset_Request);
            login.PlayButton_ = Btn("PlayButton_", ui, login.Play);

            GameObject token = Obj("EmailVerificationToken_Form_GameObject", ui);
            Set(login, "EmailVerificationToken_Form_GameObject", token);
            login.emailVerification_Token_InputField = Field("emailVerification_Token_InputField", token);
            login.RegisterUser_WithToken_SubmissionButton_GameObject = Btn("RegisterUser_WithToken_SubmissionButton_GameObject", token, login.OnClick_Send_UserEmail_Verification_Token);
            login.ReturnButton_ = Btn("ReturnButton_", token, login.OnClick_Return);

            login.PasswordReset_Form_GameObject = Obj("PasswordReset_Form_GameObject", ui);
            login.PasswordRest_UserName_inputField = Field("PasswordRest_UserName_inputField", login.PasswordReset_Form_GameObject);
            login.PasswordRest_UserEmail_inputField = Field("PasswordRest_UserEmail_inputField", login.PasswordReset_Form_GameObject);
            login.PasswordRest_UserPassword_inputField = Field("PasswordRest_UserPassword_inputField", login.PasswordReset_Form_GameObject);
            login.PasswordReset_Form_Submission_Button_GameObject = Btn("PasswordReset_Form_Submission_Button_GameObject", login.PasswordReset_Form_GameObject, login.OnClick_Send_PasswordReset_Request);
            login.PasswordReset_Form_ReturnButton_GameObject = Btn("PasswordReset_Form_ReturnButton_GameObject", login.PasswordReset_Form_GameObject, login.OnClick_Return);

            login.PasswordReset_VerificationToken_Form_GameObject = Obj("PasswordReset_VerificationToken_Form_GameObject", ui);
            login.PasswordReset_VerificationToken_inputField = Field("PasswordReset_VerificationToken_inputField", login.PasswordReset_VerificationToken_Form_GameObject);
            login.PasswordRest_WithToken_SubmissionButton_GameObject = Btn("PasswordRest_WithToken_SubmissionButton_GameObject", login.PasswordReset_VerificationToken_Form_GameObject, login.OnClick_SubmitPasswordResetVerificationToken);
            login.PasswordResetTOKEN_ReturnButton_GameObject = Btn("PasswordResetTOKEN_ReturnButton_GameObject", login.PasswordReset_VerificationToken_Form_GameObject, login.OnClick_Return);
        }

        static void GameLoaderScene()
        {
            GameObject splash = Obj("SplashImage");
            GameLoader loader = splash.AddComponent<GameLoader>();
            loader.splashImage = splash.AddComponent<Image>();
            // Must name a registered scene; NR_GameWorld is the one Register adds last.
            loader.loadLevel = "NR_GameWorld";
        }

        static void GameWorld()
        {
            // The user object goes through Host.MakePrefab and becomes the database's
            // globalUserPrefab below; the last line copies it as Player only when offline.
            GameObject user = Host.MakePrefab(new GameObject("GlobalUser"));
            user.AddComponent<CharacterController>();
            GlobalUser globalUser = user.AddComponent<GlobalUser>();
            // A Local_UserKeyBoard_Mouse_Input must already be on the object once GlobalUser is
            // added.
            user.GetComponent<Local_UserKeyBoard_Mouse_Input>().thisGlobalUser = globalUser;
            user.AddComponent<HashIDs>();
            Obj("MiniHealthCanvas", user).AddComponent<MiniHealthCanvas>();
            Obj("Animator", user).AddComponent<Animator>();
            GameObject pivot = Obj("CameraPivot", user);
            // The pivot sits 1 unit above the user and the camera 4 units behind the pivot, so the
            // camera starts at (0, 1, -4) relative to the user while nothing is rotated.
            pivot.transform.localPosition = Vector3.up;
            pivot.AddComponent<User_CharacterController_Camera_Pivot>();
            GameObject camera = Obj("Camera", pivot);
            camera.tag = "MainCamera";
            camera.transform.localPosition = new Vector3(0, 0, -4);
            camera.AddComponent<Camera>();
            camera.AddComponent<Network_Camera_Handler>();
            camera.AddComponent<User_CharacterController_Camera_View_Collider>();

            GameObject spawner = Obj("UserSpawner");
            SpawnManager spawnManager = Host.MakePrefab(new GameObject("SpawnManager")).AddComponent<SpawnManager>();
            // The database is created in code rather than loaded, and only its globalUserPrefab is
            // set here.
            spawnManager.GameObjectsDataBaseTemplate = ScriptableObject.CreateInstance<GameWorldObjectsDataBase>();
            spawnManager.GameObjectsDataBaseTemplate.globalUserPrefab = globalUser;
            // GetComponent runs only when On_Initialize fires, so it finds the
            // User_Spawner_Handler even though that component is added a few lines later.
            spawnManager.On_Initialize.AddListener(() => spawner.GetComponent<User_Spawner_Handler>().Subscribe(spawnManager));
            Device_Manager device = Obj("DeviceManager").AddComponent<Device_Manager>();
            device.spawnManager = spawnManager;
            // Read once, while building: when LoginClient._Script is null, the device manager is
            // marked offline and the last line spawns a local Player.
            device.is_Running_Script_Offline = LoginClient._Script == null;
            spawner.AddComponent<User_Spawner_Handler>();
            Obj("GameWorldDictionaries").AddComponent<GameWorld_Dictionaries>();
            Obj("NetworkContainerSpawner").AddComponent<Network_Container_Spawner>();

            GameObject floor = Obj("Floor");
            floor.tag = "floor";
            // A floor 1 unit thick, centered at y = -0.51, spans y from -1.01 to -0.01, so its top
            // lies just below y = 0.
            floor.transform.position = new Vector3(0, -0.51f, 0);
            floor.AddComponent<BoxCollider>().size = new Vector3(100, 1, 100);
            GameObject wall = Obj("Wall");
            wall.tag = "wall";
            wall.transform.position = new Vector3(0, 1, -8);
            // The wall spans x from -10 to 10, y from -1 to 3 and z from -8.5 to -7.5.
            wall.AddComponent<BoxCollider>().size = new Vector3(20, 4, 1);

            NodeContainer nodes = Obj("NodeContainer").AddComponent<NodeContainer>();
            nodes.Nodes = new GameObject[3];
            for (int i = 0; i < 3; i++)
            {
                nodes.Nodes[i] = Obj("Node" + (i + 1), nodes.gameObject);
                // The nodes stand at x = 6, 9 and 12 on z = 6; the AI starts at (6, 0, 2), 4 units
                // from the first node along z.
                nodes.Nodes[i].transform.position = new Vector3(6 + 3 * i, 0, 6);
            }
            GameObject ai = Obj("AI");
            ai.transform.position = new Vector3(6, 0, 2);
            // DataBase is used right after AddComponent, so AiEntity must have created it by then.
            ai.AddComponent<AiEntity>().DataBase.Patrol = true;
            Obj("Animator", ai).AddComponent<Animator>();

            GameObject combat = Obj("CombatTestCharacter");
            combat.transform.position = new Vector3(-6, 0, 0);
            combat.AddComponent<FreeMovementControllerTest>();
            combat.AddComponent<CharacterController>();
            Obj("Animator", combat).AddComponent<Animator>();
            GameObject combatCamera = Obj("CombatCamera", combat);
            // The combat camera starts 2 units above and 4 behind the test character.
            combatCamera.transform.localPosition = new Vector3(0, 2, -4);
            combatCamera.AddComponent<Camera>();
            combatCamera.AddComponent<User_CharacterController_Camera_Handler>();

            GameObject hud = Obj("HUD");
            hud.AddComponent<DontDestoryOnLoad_UiBrain>();
            LocalPlayerHealthCanvas health = Obj("HealthCanvas", hud).AddComponent<LocalPlayerHealthCanvas>();
            health.HealthBar_UiPanel = Obj("HealthBar_UiPanel", health.gameObject);
            health.Health_Slider = Obj("Health_Slider", health.HealthBar_UiPanel).AddComponent<Slider>();
            GameObject fill = Obj("Fill", health.Health_Slider.gameObject);
            // The fill's RectTransform is the slider's fillRect, and its green Image is what the
            // show command prints for the health bar.
            health.Health_Slider.fillRect = fill.AddComponent<RectTransform>();
            fill.AddComponent<Image>().color = Color.green;

            GameObject bag = Obj("Inventory", hud);
            Canvas canvas = bag.AddComponent<Canvas>();
            Inventory inventory = bag.AddComponent<Inventory>();
            inventory.inventorySlot = new GameObject[3];
            for (int i = 0; i < 3; i++)
            {
                GameObject slot = inventory.inventorySlot[i] = Obj("Slot" + (i + 1), bag);
                // The slots sit 60 apart, at x = 0, 60 and 120; each has an OnDropHandler, so
                // dragging Item onto a slot calls that slot's OnDrop.
                slot.AddComponent<RectTransform>().anchoredPosition = new Vector2(60 * i, 0);
                slot.AddComponent<Image>();
                slot.AddComponent<OnDropHandler>();
            }
            GameObject item = Obj("Item", bag);
            item.AddComponent<RectTransform>();
            item.AddComponent<Image>();
            item.AddComponent<CanvasGroup>();
            // Item is what the drag command moves: Commands.Drag calls the pointer handlers on its
            // components, and its ExampleEventSystem gets the inventory's Canvas through Set.
            Set(item.AddComponent<ExampleEventSystem>(), "canvas", canvas);

            Obj("PoolManager").AddComponent<PoolManager>();
            GameObject effect = Obj("Effect");
            effect.AddComponent<Light>().intensity = 2;
            // The light starts at intensity 2, which the show command prints, and ETFXLightFade is
            // given a life of 1.
            effect.AddComponent<ETFXLightFade>().life = 1;
            effect.AddComponent<AudioSource>();
            effect.AddComponent<ETFXPitchRandomizer>();
            effect.AddComponent<ETFXRotation>().rotateVector = new Vector3(0, 90, 0);
            Obj("MouseCursor").AddComponent<MouseCursor>();
            Obj("PreviewArea").AddComponent<PreviewArea>();

            // Object is UnityEngine.Object here; the copy of the user object is renamed Player.
            if (device.is_Running_Script_Offline) Object.Instantiate(user).name = "Player";
        }
    }
}
