/*
 * Runs the launcher's account flow: registering, verifying the emailed token, logging in and
 * starting the game. The register and login handlers check the shared name, email and password
 * fields, lock the controls, fill a request template and Emit it through Dratelin_Net_TCP._Script.
 * Replies come back through the OnMelvoLorMessageReceived handler subscribed in Start. It routes
 * on event name and data_type to callbacks that unlock controls and show the server's text in
 * loginErrorAlert. On verification or login success they keep the reply and its "_id", save name
 * and email and reveal Play. Update refreshes the connection flag each frame, and the handlers
 * return early while it is false.
 */
using UnityEngine;
using MelvoLor;
using System;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using _zalleVia_NeverRage;


public class LoginClient : MonoBehaviour
{

    /// <summary>
    /// Set by LoginClient_SingleTon to the first instance enabled; a later instance destroys its
    /// own GameObject instead of replacing it.
    /// </summary>
    public static LoginClient _Script;

    /// <summary>
    /// Set true by Login_CallBack on Login_Success; the next two flags are the matching markers for
    /// the other routes into the game.
    /// </summary>
    [MelvoLor.Utility.ReadOnly_Utility] public bool JoinGameWorldThrough_LoginSystem = false;
    [MelvoLor.Utility.ReadOnly_Utility] public bool JoinGameWorldThrough_PasswordReset = false;
    [MelvoLor.Utility.ReadOnly_Utility] public bool JoinGameWorldThrough_ResgisteringNewAccount = false;
    /// <summary>
    /// Holds the whole success event from Account_Verification or Login, and CurrentUser_UniqueID
    /// holds that event's "_id" string; both keep the last success received.
    /// </summary>
    public DratelinNetEvent USERDOCUMENT { get; set; }
    public string CurrentUser_UniqueID { get; set; }

    [Space(10)]
    PlayerPreference playerPref;

    [Space(10)]
    public InputField emailVerification_Token_InputField;
    [Space(10)]
    public RegisteredUserAccountRequestTemplate registeredUserAccountRequestTemplate;
    public LoginRequestTemplate loginRequestTemplate;
    public AccountRecoveryTemplate passwordResetTemplate;
    /// <summary>
    /// Rebuilt on each token submit by OnClick_Send_UserEmail_Verification_Token.
    /// </summary>
    UserAccount_Verification_Token_Template account_Verification_Token_Template;
    [Space(10)]
    public GameObject RegisterButton_;
    [SerializeField] GameObject Register_Form_GameObject;
    [SerializeField] GameObject EmailVerificationToken_Form_GameObject;
    public GameObject RegisterUser_WithToken_SubmissionButton_GameObject;

    [Space(10)]
    public InputField loginUserName_InputField;
    public InputField loginUserEmail_InputField;
    public InputField loginUserPassword_InputField;
    [Space(10)]
    public GameObject LoginButton_;
    public GameObject ReturnButton_;

    [Space(10)]
    [Space(10)]
    public GameObject LauncherUi;
    public GameObject LauncherCamera;

    [Space(10)]
    [Space(10)]
    public GameObject PasswordReset_Form_GameObject;
    public GameObject PasswordResetButton_;
    public GameObject PasswordReset_Form_Submission_Button_GameObject;
    public GameObject PasswordReset_Form_ReturnButton_GameObject;
    public InputField PasswordRest_UserName_inputField;
    public InputField PasswordRest_UserEmail_inputField;
    public InputField PasswordRest_UserPassword_inputField;

    public GameObject PasswordResetTOKEN_ReturnButton_GameObject;
    public InputField PasswordReset_VerificationToken_inputField;
    public GameObject PasswordReset_VerificationToken_Form_GameObject;
    public GameObject PasswordRest_WithToken_SubmissionButton_GameObject;

    [Space(10)]
    public GameObject PlayButton_;
    public Text loginErrorAlert;
    
    bool ON_Keyboard_EnterButton_Clicked;
    bool NewUserConnected = false;

    /// <summary>
    /// Rewritten every frame by setConnectionSatus, so a value set in the Inspector lasts at most
    /// one frame.
    /// </summary>
    [SerializeField] bool isOnlineAndConnected;
    bool isRegistering;
    /// <summary>
    /// These menu flags pick which branch OnClick_Return takes; Register_CallBack and
    /// OpenPasswordResetForm set them when a form opens.
    /// </summary>
    bool inAccoutEmailVerificationMenu, inPasswordResetFormMenu, inPasswordResetVerificationMenu;
    /// <summary>
    /// Counts Return presses inside a form: 0 means the next press only warns, and 1 means the next
    /// press leaves the form and resets the count to 0.
    /// </summary>
    int amountOfTimeClicked_ReturnButton_;
    /// <summary>
    /// For a duplicate, the early return skips DontDestroyOnLoad, so only the kept instance
    /// survives scene loads.
    /// </summary>
    void LoginClient_SingleTon()
    {
        if(_Script == null)
        {
            _Script = this;
        }
        else if (_Script != this)
        {
            Debug.Log("Destroying LoginClient, theres one in the scene");
            Destroy(this.gameObject);
            return;
        }
        DontDestroyOnLoad(this.gameObject);
    }


    private void OnEnable()
    {
        LoginClient_SingleTon();

        //Login Setups
        LoginButton_.GetComponent<Button>().interactable = true;
        // Play starts hidden and disabled; only a verification or login success callback reveals
        // it.
        PlayButton_.gameObject.SetActive(false);
        PlayButton_.GetComponent<Button>().interactable = false;
        RegisterButton_.GetComponent<Button>().interactable = true;
        // The reset button is hidden but left interactable, so Login_Error can just reactivate it
        // and it works at once.
        PasswordResetButton_.gameObject.SetActive(false);
        PasswordResetButton_.GetComponent<Button>().interactable = true;
    }

    public void Awake()
    {
        // Opens a 1080x820 window, not full screen.
        Screen.SetResolution(1080,820, fullscreen: false);
    }

    public void Start()
    {
        //Client Setup
        if (GetComponent<PlayerPreference>() != null)
        {
            playerPref = GetComponent<PlayerPreference>();
        }
        // Whatever the scene had active, Start leaves the registration form as the only one of
        // these four forms showing.
        if (EmailVerificationToken_Form_GameObject.activeInHierarchy)
        {
            EmailVerificationToken_Form_GameObject.SetActive(false);
        }
        if (PasswordReset_Form_GameObject.activeInHierarchy)
        {
            PasswordReset_Form_GameObject.SetActive(false);
        }
        if (PasswordReset_VerificationToken_Form_GameObject.activeInHierarchy)
        {
            PasswordReset_VerificationToken_Form_GameObject.SetActive(false);
        }
        if (!Register_Form_GameObject.activeInHierarchy)
        {
            Register_Form_GameObject.SetActive(true);
        }

        // Subscribes only if the TCP singleton already exists when Start runs; without it no
        // server reply reaches LoginClient_KawazaNet_Callback_Listener.
        if(Dratelin_Net_TCP._Script != null)
        {
            Dratelin_Net_TCP._Script.OnMelvoLorMessageReceived += LoginClient_KawazaNet_Callback_Listener;
            print("Game Launcher ==>  Subscribe To Network Events");
        }
    }


    /// <summary>
    /// Connection state is refreshed every frame; while offline, the alert is overwritten each
    /// frame, which hides any other message, and it is cleared once the connection is up.
    /// </summary>
    public void Update()
    {
        setConnectionSatus();
        if (!isOnlineAndConnected) { loginErrorAlert.text = "Server : Offline"; return; }
        if (loginErrorAlert.text == "Server : Offline") { loginErrorAlert.text = ""; }
        // The Return key acts as the login button from any menu state, since no form flag is
        // checked here.
        if (Input.GetKeyDown(KeyCode.Return) && !ON_Keyboard_EnterButton_Clicked)
        {
            OnClick_Login();
        }
    }


    /// <summary>
    /// Online requires both a TCP singleton and its connected flag, so a true isOnlineAndConnected
    /// also means Dratelin_Net_TCP._Script was not null this frame.
    /// </summary>
    void setConnectionSatus()
    {
        if (Dratelin_Net_TCP._Script != null && Dratelin_Net_TCP._Script.connected)
        {
            isOnlineAndConnected = true;
        }
        else
        {
            isOnlineAndConnected = false;
        }
    }

    #region RECEIVED EVENT FROM SERVER
    /// <summary>
    /// Routes on event_name first and then on data_type. Each type is either an error, passed in
    /// the error slot, or a success, passed in the success slot, and both slots take callbackMsg. A
    /// null data_type, or any unmatched name or type, is ignored.
    /// </summary>
    void LoginClient_KawazaNet_Callback_Listener(string event_name, DratelinNetEvent e)
    {

        if (event_name == "NRSAUTH_User_Registeration")
        {
            if (e.data_type != null && e.data_type == "Registration_Error")
            {
                Register_CallBack(e.data_type, e.callbackMsg, null);
            }
            if (e.data_type != null && e.data_type == "Registration_Success")
            {
                Register_CallBack(e.data_type, null,  e.callbackMsg);
            }
        }

        if (event_name == "Account_Verification")
        {
            if (e.data_type != null && e.data_type == "Account_Verification_Success")
            {
                // The callback runs before USERDOCUMENT and CurrentUser_UniqueID are updated, so
                // during it they still hold values from any earlier success.
                User_Account_Verification_CallBack(e.data_type, null, e.callbackMsg);
                USERDOCUMENT = e;
                // Reads "_id" from the event's data as a string; the Login branch below does the
                // same, so either route leaves the same kind of id.
                CurrentUser_UniqueID = e.data()["_id"].str;
                print(CurrentUser_UniqueID);
            }
            if (e.data_type != null && e.data_type == "Account_Verification_Error")
            {
                User_Account_Verification_CallBack(e.data_type, e.callbackMsg, null);
            }
        }

        if (event_name == "Login")
        {
            print(e.data_type);
            if (e.data_type != null && e.data_type == "Login_Error")
            {
                Login_CallBack(e.data_type, e.callbackMsg, null);
            }

            if (e.data_type != null && e.data_type == "Login_Success")
            {
                // Login_CallBack runs before CurrentUser_UniqueID is set just below, so the id it
                // logs is the previous one, or null on the first login.
                Login_CallBack(e.data_type, null, e.callbackMsg);
                USERDOCUMENT = e;
                CurrentUser_UniqueID = e.data()["_id"].str;
                print(CurrentUser_UniqueID);
            }

        }
    }

    #endregion

    #region REGISTER MENU BUTTON CLICKED

    /// <summary>
    /// The form stays locked from here until Register_CallBack answers, unless validation fails and
    /// re-enables it.
    /// </summary>
    public void OnClick_Register()
    {
        
        if (!isOnlineAndConnected || Dratelin_Net_TCP._Script == null)
        {
            return;
        }
        loginErrorAlert.text = "";
        // Locking comes before validation because each failing check calls
        // Enable_Register_Menu_Interactability to undo it; in the other order a failed check would
        // leave the form locked.
        Disable_Register_Menu_Interactability();
        if (is_Auth_InputField_Requirements_Complete())
        {
            registeredUserAccountRequestTemplate.userName = loginUserName_InputField.text;
            registeredUserAccountRequestTemplate.userEmail = loginUserEmail_InputField.text;
            registeredUserAccountRequestTemplate.userPassword = loginUserPassword_InputField.text;
            Dratelin_Net_TCP._Script.Emit(registeredUserAccountRequestTemplate);
            loginErrorAlert.color = Color.white;
            loginErrorAlert.text = "Creating Account... ";
        }

    }
    /// <summary>
    /// Restores the three input fields and the Register, Login and reset buttons, and clears
    /// inPasswordResetFormMenu; it runs on a validation failure and on a registration error.
    /// </summary>
    void Enable_Register_Menu_Interactability()
    {
        loginUserName_InputField.interactable = true;
        loginUserEmail_InputField.interactable = true;
        loginUserPassword_InputField.interactable = true;
        PasswordResetButton_.GetComponent<Button>().interactable = true;
        inPasswordResetFormMenu = false;
        RegisterButton_.GetComponent<Button>().interactable = true;
        RegisterButton_.gameObject.SetActive(true);
        LoginButton_.GetComponent<Button>().interactable = true;
        LoginButton_.gameObject.SetActive(true);
    }
    /// <summary>
    /// Hides the Register button, but only disables the reset and Login buttons, leaving them on
    /// screen.
    /// </summary>
    void Disable_Register_Menu_Interactability()
    {
        if (RegisterButton_.activeInHierarchy)
        {
            RegisterButton_.GetComponent<Button>().interactable = false;
            RegisterButton_.gameObject.SetActive(false);
        }
        if (PasswordResetButton_.activeInHierarchy)
        {
            PasswordResetButton_.GetComponent<Button>().interactable = false;
        }
        if (LoginButton_.activeInHierarchy)
        {
            LoginButton_.GetComponent<Button>().interactable = false;
        }
        loginUserName_InputField.interactable = false;
        loginUserEmail_InputField.interactable = false;
        loginUserPassword_InputField.interactable = false;
    }
    /// <summary>
    /// Checks run in order and stop at the first failure, which shows a red message and re-enables
    /// the register menu even when called from OnClick_Login. The limits are: name 1 to 20
    /// characters, email 5 to 30, password at least 5.
    /// </summary>
    bool is_Auth_InputField_Requirements_Complete()
    {
        if (loginUserName_InputField.text == string.Empty)
        {
            Enable_Register_Menu_Interactability();
            loginErrorAlert.color = Color.red;
            loginErrorAlert.text = "Please Fill In Your User Name";
            return false;
        }
        if (loginUserName_InputField.text != string.Empty
            && loginUserName_InputField.text.Length > 20)
        {
            Enable_Register_Menu_Interactability();
            loginErrorAlert.color = Color.red;
            loginErrorAlert.text = "Your USER_NAME can not be more than 20 characters ";
            return false;
        }
        if (loginUserEmail_InputField.text == string.Empty)
        {
            Enable_Register_Menu_Interactability();
            loginErrorAlert.color = Color.red;
            loginErrorAlert.text = "Please Fill In Your User Email";
            return false;
        }
        if (loginUserEmail_InputField.text != string.Empty)
        {
            // Example: email "a@b" has length 3, below 5, so this message shows and false is
            // returned before the password is checked.
            if (loginUserEmail_InputField.text.Length > 30 || loginUserEmail_InputField.text.Length < 5)
            {
                Enable_Register_Menu_Interactability();
                loginErrorAlert.color = Color.red;
                loginErrorAlert.text = "Your USER_EMAIL can not be less than 5 character, or more than 30 characters in length";
                return false;
            }
        }
        // The password has a minimum length but no upper limit.
        if (loginUserPassword_InputField.text == string.Empty 
            || loginUserPassword_InputField.text.Length < 5)
        {
            Enable_Register_Menu_Interactability();
            loginErrorAlert.color = Color.red;
            loginErrorAlert.text = "Your User Password Needs to Be at least 5 characters in length";
            return false;
        }
        return true;
    }

    #endregion

    #region REGISTER CALLBACK
    /// <summary>
    /// On error the form is unlocked and the server text shown in red. On success the register form
    /// is swapped for the email-token form, and inAccoutEmailVerificationMenu is set so Return asks
    /// for confirmation.
    /// </summary>
    void Register_CallBack(string data_type, string Callback_Error_Info, string Callback_Success_Info)
    {
        if (data_type == "Registration_Error")
        {
            Enable_Register_Menu_Interactability();
            loginErrorAlert.color = Color.red;
            loginErrorAlert.text = Callback_Error_Info;
            print("Error : " + Callback_Error_Info);
        }
        if(data_type == "Registration_Success")
        {
            inAccoutEmailVerificationMenu = true;
            Register_Form_GameObject.SetActive(false);
            // Tests whether the token field is visible but activates its parent form, which brings
            // the field into view with it.
            if(!emailVerification_Token_InputField.gameObject.activeInHierarchy)
            {
                EmailVerificationToken_Form_GameObject.SetActive(true);
            }
            loginErrorAlert.text = Callback_Success_Info;
            print("use token to verify User");
        }
    }
    
    #endregion

    #region ACCOUNT VERIFICATION
    /// <summary>
    /// Sends the token text as typed, with no empty or length check. Return, submit and the token
    /// field stay locked until User_Account_Verification_CallBack answers.
    /// </summary>
    public void OnClick_Send_UserEmail_Verification_Token()
    {
        if (!isOnlineAndConnected || Dratelin_Net_TCP._Script == null)
        {
            return;
        }
        if (ReturnButton_.activeInHierarchy)
        {
            ReturnButton_.GetComponent<Button>().interactable = false;
        }
        if (RegisterUser_WithToken_SubmissionButton_GameObject.activeInHierarchy)
        {
            RegisterUser_WithToken_SubmissionButton_GameObject.GetComponent<Button>().interactable = false;
        }
        if (emailVerification_Token_InputField.gameObject.activeInHierarchy)
        {
            emailVerification_Token_InputField.GetComponent<InputField>().interactable = false;
        }

        account_Verification_Token_Template = new UserAccount_Verification_Token_Template();
        account_Verification_Token_Template.event_name = "Account_Verification_Token";
        account_Verification_Token_Template.token = emailVerification_Token_InputField.text;
        Dratelin_Net_TCP._Script.Emit(account_Verification_Token_Template);
        loginErrorAlert.color = Color.white;
        loginErrorAlert.text = "verifying token";
    }

    /// <summary>
    /// On success the name and email still in the login fields are saved, and Return is hidden
    /// while Play is shown. On error the submit button and token field are unlocked for another
    /// try.
    /// </summary>
    void User_Account_Verification_CallBack(string data_type,string Callback_Error_Info, string Callback_Success_Info)
    {
        if(data_type == "Account_Verification_Success")
        {
            loginErrorAlert.color = Color.green;
            loginErrorAlert.text = Callback_Success_Info;
            // Saves the name and email typed for registration, since the register fields still
            // hold them.
            playerPref.SaveUserName_SaveUserEmail(loginUserName_InputField.text, loginUserEmail_InputField.text);
            if (ReturnButton_.activeInHierarchy)
            {
                ReturnButton_.SetActive(false);
            }
            if (!PlayButton_.activeInHierarchy)
            {
                PlayButton_.gameObject.SetActive(true);
                PlayButton_.GetComponent<Button>().interactable = true;
            }
            JoinGameWorldThrough_ResgisteringNewAccount = true;
        }
        if (data_type == "Account_Verification_Error")
        {
            loginErrorAlert.color = Color.red;
            loginErrorAlert.text = Callback_Error_Info;
            inPasswordResetFormMenu = false;
            RegisterUser_WithToken_SubmissionButton_GameObject.GetComponent<Button>().interactable = true;
            emailVerification_Token_InputField.GetComponent<InputField>().interactable = true;
            // Both checks require the Return button to be active already, so a hidden Return
            // button stays hidden here.
            if (ReturnButton_.activeInHierarchy)
            {
                ReturnButton_.GetComponent<Button>().interactable = true;
            }
            if (ReturnButton_.activeInHierarchy)
            {
                ReturnButton_.gameObject.SetActive(true);
                ReturnButton_.GetComponent<Button>().interactable = true;
            }
        }

    }
    #endregion



    #region LOGIN MENU BUTTON CLICKED
    /// <summary>
    /// ON_Keyboard_EnterButton_Clicked is set only when a request goes out, so Enter stays blocked
    /// until a login error reply resets it.
    /// </summary>
    public void OnClick_Login()
    {
        if (!isOnlineAndConnected || Dratelin_Net_TCP._Script == null)
        {
            return;
        }
        loginErrorAlert.text = "";
        // Login hides its own button and the reset button, but a failed check restores them
        // through Enable_Register_Menu_Interactability, which shows Login and Register again.
        Disable_Login_Menu_Interactability();
        if (is_Auth_InputField_Requirements_Complete())
        {
            // Set only after validation passes, so a rejected form leaves Enter usable.
            ON_Keyboard_EnterButton_Clicked = true;
            loginRequestTemplate.userName = loginUserName_InputField.text;
            loginRequestTemplate.userEmail = loginUserEmail_InputField.text;
            loginRequestTemplate.userPassword = loginUserPassword_InputField.text;
            Dratelin_Net_TCP._Script.Emit(loginRequestTemplate);
        }
    }
    /// <summary>
    /// Unlike the register version, this hides the Login and reset buttons and only disables
    /// Register.
    /// </summary>
    void Disable_Login_Menu_Interactability()
    {
        if (RegisterButton_.activeInHierarchy)
        {
            RegisterButton_.GetComponent<Button>().interactable = false;
        }
        if (LoginButton_.activeInHierarchy)
        {
            LoginButton_.GetComponent<Button>().interactable = false;
            LoginButton_.gameObject.SetActive(false);
        }
        if (PasswordResetButton_.activeInHierarchy)
        {
            PasswordResetButton_.SetActive(false);
        }
        loginUserName_InputField.interactable = false;
        loginUserEmail_InputField.interactable = false;
        loginUserPassword_InputField.interactable = false;
    }
    #endregion
    /// <summary>
    /// On success Login and Register are shown again but disabled, so no second request can be
    /// sent, and Play is revealed. On error every input and button is unlocked, the reset button is
    /// shown, and the Enter guard is cleared.
    /// </summary>
    void Login_CallBack(string data_type, string Callback_Error_Info, string Callback_Success_Info)
    {
        if (data_type == "Login_Success")
        {
            LoginButton_.GetComponent<Button>().interactable = false;
            LoginButton_.gameObject.SetActive(true);
            RegisterButton_.GetComponent<Button>().interactable = false;
            RegisterButton_.gameObject.SetActive(true);
            PasswordResetButton_.GetComponent<Button>().interactable = false;
            loginErrorAlert.color = Color.green;
            loginErrorAlert.text = Callback_Success_Info;
            PlayButton_.gameObject.SetActive(true);
            PlayButton_.gameObject.GetComponent<Button>().interactable = true;
            playerPref.SaveUserName_SaveUserEmail(loginUserName_InputField.text, loginUserEmail_InputField.text);
            JoinGameWorldThrough_LoginSystem = true;

            Debug.Log(CurrentUser_UniqueID);

        }
        if (data_type == "Login_Error")
        {
            loginUserName_InputField.interactable = true;
            loginUserEmail_InputField.interactable = true;
            loginUserPassword_InputField.interactable = true;
            LoginButton_.GetComponent<Button>().interactable = true;
            LoginButton_.gameObject.SetActive(true);
            RegisterButton_.GetComponent<Button>().interactable = true;
            PasswordResetButton_.SetActive(true);
            PasswordResetButton_.gameObject.GetComponent<Button>().interactable = true;
            loginErrorAlert.color = Color.red;
            loginErrorAlert.text = Callback_Error_Info;
            ON_Keyboard_EnterButton_Clicked = false;
        }
    }


    #region PASSWORD RESET MENU BUTTON CLICKED
    /// <summary>
    /// Clears all three forms and then shows EmailVerificationToken_Form_GameObject. It sets
    /// inPasswordResetFormMenu, so OnClick_Return takes the reset branch.
    /// </summary>
    void OpenPasswordResetForm()
    {
        if (!isOnlineAndConnected || Dratelin_Net_TCP._Script == null)
        {
            return;
        }
        inPasswordResetFormMenu = true;
        inAccoutEmailVerificationMenu = false;
        loginErrorAlert.text = "";
        if (EmailVerificationToken_Form_GameObject.activeInHierarchy)
        {
            EmailVerificationToken_Form_GameObject.SetActive(false);
        }
        if (Register_Form_GameObject.activeInHierarchy)
        {
            Register_Form_GameObject.SetActive(false);
        }
        if(PasswordReset_Form_GameObject.activeInHierarchy)
        {
            PasswordReset_Form_GameObject.SetActive(false);
        }
        if(!emailVerification_Token_InputField.gameObject.activeInHierarchy)
        {
            EmailVerificationToken_Form_GameObject.SetActive(true);
        }
        PasswordResetButton_.GetComponent<Button>().interactable = false;
        
        PasswordResetButton_.SetActive(false);

    }
    /// <summary>
    /// Sends only the email from the login email field; isOnlineAndConnected being true means the
    /// TCP singleton existed this frame, which covers the Emit below.
    /// </summary>
    public void OnClick_Send_PasswordReset_Request()
    {
        if(!isOnlineAndConnected)
        {
            return;
        }
        loginErrorAlert.color = Color.cyan;
        loginErrorAlert.text = "Password Resest Requested";
        PasswordResetButton_.GetComponent<Button>().interactable = false;
        // A fresh template each time, carrying its default event_name "Password_Reset_Request".
        passwordResetTemplate = new AccountRecoveryTemplate();
        passwordResetTemplate.userEmail = loginUserEmail_InputField.text;
        Dratelin_Net_TCP._Script.Emit(passwordResetTemplate);
    }
    #endregion


    void PasswordResetCallback()
    {
    }
    public void OnClick_SubmitPasswordResetVerificationToken()
    {

    }
    /// <summary>
    /// The launcher UI and camera are turned off before the scene change. This object survives the
    /// load, so USERDOCUMENT and CurrentUser_UniqueID stay reachable through _Script.
    /// </summary>
    public void Play()
    {
        if(!isOnlineAndConnected)
        {
            return;
        }

        LauncherUi.gameObject.SetActive(false);
        LauncherCamera.gameObject.SetActive(false);
        // Loads by name, so a scene called "NR_GameLoader" must be in the build's scene list.
        SceneManager.LoadScene("NR_GameLoader");
    }
    /// <summary>
    /// Needs two presses to leave a form. In the verification form with the count at 0, the first
    /// press shows the warning and sets the count to 1. The second press resets it to 0, clears
    /// both flags and brings back the register form.
    /// </summary>
    public void OnClick_Return()
    {
        if(!isOnlineAndConnected)
        {
            return;
        }
        if (inAccoutEmailVerificationMenu && amountOfTimeClicked_ReturnButton_ == 0)
        {
            loginErrorAlert.color = Color.red;
            loginErrorAlert.text = "[WAIT!] Leaving this menu will cancel your progress...If that's fine...Click return to exit.";
            amountOfTimeClicked_ReturnButton_ = 1;
        }
        else if(inAccoutEmailVerificationMenu && amountOfTimeClicked_ReturnButton_ > 0)
        {
            amountOfTimeClicked_ReturnButton_ = 0;
            inPasswordResetFormMenu = false;
            inAccoutEmailVerificationMenu = false;
            // Sets a single space, not an empty string.
            loginErrorAlert.text = " ";
            if (EmailVerificationToken_Form_GameObject.activeInHierarchy)
            {
                EmailVerificationToken_Form_GameObject.SetActive(false);
            }
            // The inputs and buttons are restored only when the register form was hidden; if it
            // was already showing they keep their current state.
            if (!Register_Form_GameObject.activeInHierarchy)
            {
                loginUserName_InputField.interactable = true;
                loginUserEmail_InputField.interactable = true;
                loginUserPassword_InputField.interactable = true;
                Register_Form_GameObject.SetActive(true);
                RegisterButton_.GetComponent<Button>().interactable = true;
                RegisterButton_.gameObject.SetActive(true);
                LoginButton_.GetComponent<Button>().interactable = true;
                LoginButton_.gameObject.SetActive(true);
            }
        }
        if (inPasswordResetFormMenu && amountOfTimeClicked_ReturnButton_ == 0)
        {
            loginErrorAlert.color = Color.red;
            loginErrorAlert.text = "[WAIT!] Leaving this menu will cancel your progress...If that's fine...Click return to exit.";
            // Starting from 0 this gives 1, the same as the assignment in the verification branch.
            amountOfTimeClicked_ReturnButton_++;
        }
        else if (inPasswordResetFormMenu && amountOfTimeClicked_ReturnButton_ > 0)
        {
            amountOfTimeClicked_ReturnButton_ = 0;
            inPasswordResetFormMenu = false;
            inAccoutEmailVerificationMenu = false;
            loginErrorAlert.text = " ";
            if (EmailVerificationToken_Form_GameObject.activeInHierarchy)
            {
                EmailVerificationToken_Form_GameObject.SetActive(false);
            }
            if (PasswordResetButton_.activeInHierarchy)
            {
                PasswordResetButton_.gameObject.SetActive(false);
            }
            if (PasswordReset_Form_GameObject.activeInHierarchy)
            {
                PasswordReset_Form_GameObject.gameObject.SetActive(false);
            }
            if (PasswordReset_VerificationToken_Form_GameObject.activeInHierarchy)
            {
                PasswordReset_VerificationToken_Form_GameObject.gameObject.SetActive(false);
            }
            // Unlike the verification branch, the input fields are not re-enabled here.
            if (!Register_Form_GameObject.activeInHierarchy)
            {
                Register_Form_GameObject.SetActive(true);
                RegisterButton_.GetComponent<Button>().interactable = true; 
                RegisterButton_.gameObject.SetActive(true);
                LoginButton_.GetComponent<Button>().interactable = true;
                LoginButton_.gameObject.SetActive(true);
            }
        }
    }
}
/// <summary>
/// Sent through Emit by OnClick_Send_PasswordReset_Request; event_name carries the request type.
/// </summary>
public class AccountRecoveryTemplate
{
    public string userEmail;
    public string event_name= "Password_Reset_Request";

}

/// <summary>
/// Serializable so it appears as an Inspector field on LoginClient; the reply comes back under the
/// same event name, "Login".
/// </summary>
[System.Serializable]public class LoginRequestTemplate
{
    public string userName;
    public string userEmail;
    public string userPassword;
    public string event_name = "Login";

}

/// <summary>
/// Sent with event_name "Register", but the listener expects the reply under
/// "NRSAUTH_User_Registeration", with data_type "Registration_Error" or "Registration_Success".
/// </summary>
[System.Serializable]public class RegisteredUserAccountRequestTemplate
{
    public string userName;
    public string userEmail;
    public string userPassword;
    public string event_name = "Register";
    public string data_type = "Registration_Data";
}

/// <summary>
/// Sent as "Account_Verification_Token"; the listener handles the reply under
/// "Account_Verification".
/// </summary>
public class UserAccount_Verification_Token_Template
{
    public string token;
    public string event_name = "Account_Verification_Token";
}
