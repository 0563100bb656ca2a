/*
 * Drives the main menu as a small state machine: the button callbacks wired in Start only set
 * Flag, and Update advances the animation for the current Flag by one fixed step per frame. Each
 * iterator counts steps taken, so the reverse animations walk the same counter back down and undo
 * the forward movement exactly. Flag 0 plays the logo intro and reveals the buttons, 1 and 2 slide
 * the config page in and out, 3 and 4 show and hide the quit panel, and 4 hands back to 0 once its
 * panel is down.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Main : MonoBehaviour
{
    public GameObject MainMenu;
    public GameObject PanelLogo;
    public GameObject PanelButtons;
    public GameObject PlayButton;
    public GameObject ConfigButton;
    public GameObject ExitButton;
    public GameObject ConfigPagePanel;
    public GameObject BackButton;
    public GameObject QuitPanel;
    public GameObject YesButton;
    public GameObject NoButton;

    Button playButton;
    Button configButton;
    Button exitButton;
    Button backButton;
    Button yesButton;
    Button noButton;

    int iteratorAnimationLogo;
    int iteratorAnimationPlay;
    int iteratorAnimationConfig;
    int iteratorAnimationExit;
    int iteratorAnimationConfigPanel;
    int iteratorAnimationQuitPanel;
    int Flag; //main menu 0; config 1; close config 2; show quit menu 3; hide quit menu 4
    int moveButtonPanel;

    // Start is called before the first frame update
    void Start()
    {
        //inicializamos valores
        MainMenu.SetActive(true);
        // The logo starts turned 90 degrees; the Flag 0 intro applies 15 steps of -8 and then 6 of
        // +5, so it ends at 90 - 120 + 30 = 0.
        PanelLogo.transform.Rotate(0f, 0f, 90f);
        iteratorAnimationLogo = 0;
        iteratorAnimationPlay = 0;
        iteratorAnimationConfig = 0;
        iteratorAnimationExit = 0;
        iteratorAnimationConfigPanel = 0;
        iteratorAnimationQuitPanel = 0;
        moveButtonPanel = 0;

        //declaramos eventos del canvas
        playButton = PlayButton.GetComponent<Button>();
        playButton.onClick.AddListener(Play);
        
        configButton = ConfigButton.GetComponent<Button>();
        configButton.onClick.AddListener(ConfigPage);

        exitButton = ExitButton.GetComponent<Button>();
        exitButton.onClick.AddListener(ShowQuitMenu);

        backButton = BackButton.GetComponent<Button>();
        backButton.onClick.AddListener(CloseConfigPanel);

        yesButton = YesButton.GetComponent<Button>();
        yesButton.onClick.AddListener(Quit);

        noButton = NoButton.GetComponent<Button>();
        noButton.onClick.AddListener(HideQuitMenu);
    }

    // Update is called once per frame
    void Update()  
    {
     
        if (Flag == 0)
        {
            //animacion del logo
            if (iteratorAnimationLogo <= 14)
            {
                PanelLogo.transform.Rotate(0,0,-8);
                iteratorAnimationLogo++;
            }
            // Both logo branches can run in the same frame: at iterator 14 the first rotates and
            // bumps it to 15, so this one fires too; the totals stay 15 and 6 steps, leaving the
            // iterator at 21.
            if (iteratorAnimationLogo > 14 && iteratorAnimationLogo <= 20)
            {
                PanelLogo.transform.Rotate(0, 0, 5);
                iteratorAnimationLogo++;
            }

            //animacion para los botones
            if (iteratorAnimationLogo > 20)
            {
                // Buttons appear in a chain: once the logo iterator passes 20, Play waits 15
                // frames, Config counts its own 15 after Play reaches 15, and Exit 15 more after
                // Config.
                if (iteratorAnimationPlay >= 15)
                {
                    PlayButton.SetActive(true);
                }
                else if (iteratorAnimationPlay < 15)
                {
                    iteratorAnimationPlay++;
                }
            }

            if (iteratorAnimationPlay > 14)
            {
                if (iteratorAnimationConfig >= 15)
                {
                    ConfigButton.SetActive(true);
                }
                else if (iteratorAnimationConfig < 15)
                {
                    iteratorAnimationConfig++;
                }
            }

            if (iteratorAnimationConfig > 14)
            {
                if (iteratorAnimationExit >= 15)
                {
                    ExitButton.SetActive(true);
                }
                else if (iteratorAnimationExit < 15)
                {
                    iteratorAnimationExit++;
                }
            }
        }
        

        //config page
        if (Flag == 1)
        {
            // The button panel first moves 6 steps of -6 (-36), then 8 steps of +15 (+120), a net
            // +84; the config page starts its 11 steps of -6 only once moveButtonPanel reaches 14.
            if (moveButtonPanel <= 5)
            {
                PanelButtons.transform.Translate(-6f, 0f, 0f);
                moveButtonPanel++;
            }
            if (moveButtonPanel > 5 && moveButtonPanel <= 13)
            {
                PanelButtons.transform.Translate(15f, 0f, 0f);
                moveButtonPanel++;
            }            

            if (iteratorAnimationConfigPanel <= 10 && moveButtonPanel > 13)
            {
                ConfigPagePanel.transform.Translate(-6f, 0f, 0f);
                iteratorAnimationConfigPanel++;
            }
        }

        //close config page
        if (Flag == 2)
        {
            // Requiring iteratorAnimationConfigPanel to be 0 lets the config page finish its 11
            // steps back before the button panel retraces 8 steps of -15 and 6 of +6, returning
            // moveButtonPanel to 0.
            if (moveButtonPanel > 6 && iteratorAnimationConfigPanel == 0)
            {
                PanelButtons.transform.Translate(-15f, 0f, 0f);
                moveButtonPanel--;
            }
            if (moveButtonPanel <= 6 && moveButtonPanel > 0)
            {
                PanelButtons.transform.Translate(6f, 0f, 0f);
                moveButtonPanel--;
            }

            if (iteratorAnimationConfigPanel > 0)
            {
                ConfigPagePanel.transform.Translate(6f, 0f, 0f);
                iteratorAnimationConfigPanel--;
            }
        }

        //show quit menu
        if (Flag == 3)
        {
            // Reverses the intro: from 21 the logo gets 6 steps of -5 and then 15 of +8, back to
            // its starting 90 degrees with the iterator at 0.
            if (iteratorAnimationLogo > 15)
            {
                PanelLogo.transform.Rotate(0, 0, -5);
                iteratorAnimationLogo--;
            }
            if (iteratorAnimationLogo <= 15 && iteratorAnimationLogo > 0)
            {
                PanelLogo.transform.Rotate(0, 0, 8);
                iteratorAnimationLogo--;
            }

            if (moveButtonPanel <= 5)
            {
                PanelButtons.transform.Translate(-6f, 0f, 0f);
                moveButtonPanel++;
            }
            if (moveButtonPanel > 5 && moveButtonPanel <= 10)
            {
                PanelButtons.transform.Translate(15f, 0f, 0f);
                moveButtonPanel++;
            }

            PlayButton.SetActive(false);
            ConfigButton.SetActive(false);
            ExitButton.SetActive(false);

            if (moveButtonPanel > 6 && iteratorAnimationConfigPanel == 0)
            {
                PanelButtons.transform.Translate(-15f, 0f, 0f);
                moveButtonPanel--;
            }
            if (moveButtonPanel <= 6 && moveButtonPanel > 0)
            {
                PanelButtons.transform.Translate(6f, 0f, 0f);
                moveButtonPanel--;
            }

            // The quit panel rises only after the logo has fully swung back, in 11 steps of +8.
            if (iteratorAnimationLogo == 0 && iteratorAnimationQuitPanel <= 10)
            {
                QuitPanel.transform.Translate(0f, 8f, 0f);
                iteratorAnimationQuitPanel++;
            }
        }

        //hide quit menu
        if (Flag == 4)
        {
            if (iteratorAnimationQuitPanel > 0)
            {
                QuitPanel.transform.Translate(0f, -8f, 0f);
                iteratorAnimationQuitPanel--;
            }

            if (iteratorAnimationQuitPanel == 0)
            {
                // Back in Flag 0 the logo intro replays from 90 degrees, and since the button
                // iterators stay at 15 the three buttons reappear as soon as the logo settles.
                Flag = 0;
            }
        }

    }

    void ShowMainMenu()
    {
        Flag = 0;
    }

    void ConfigPage()
    {
        Flag = 1;
    }

    void CloseConfigPanel()
    {
        Flag = 2;
    }

    void ShowQuitMenu()
    {
        Flag = 3;
    }

    void HideQuitMenu()
    {
        Flag = 4;
    }

    void Quit()
    {
        // Application.Quit closes a built player; it has no effect when running inside the Editor.
        Application.Quit();
    }

    void Play()
    {
        // The scene named Game must be in the build settings for LoadScene by name to find it.
        SceneManager.LoadScene("Game");
    }

}
