using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Pause overlay: Update plays a fixed-length intro animation while flag stays 0; the four buttons
/// wired in Start show the config menu, hide it, load the main menu and hide the pause canvas.
/// </summary>
public class ControllerPause : MonoBehaviour
{
    public GameObject PauseCanvas;
    public GameObject Megafono;
    public GameObject PauseMenu;
    public GameObject ConfigMenu;
    public GameObject ConfigButton;
    public GameObject MainMenuButton;
    public GameObject UnpauseButton;
    public GameObject BackButton;

    Button configButton;
    Button mainMenuButton;
    Button unpauseButton;
    Button backButton;


    int iteratorAnimationMegafono;
    int iteratorAnimationPauseMenu;
    int iteratorAnimationConfigMenu;
    int flag;

    // Start is called before the first frame update
    void Start()
    {
        //inicializamos valores
        PauseCanvas.SetActive(true);

        // Each counter is a frame step index; they only count up, so the intro plays once per
        // scene load.
        iteratorAnimationMegafono = 0;
        iteratorAnimationPauseMenu = 0;
        iteratorAnimationConfigMenu = 0;

        //declaramos eventos del canvas
        configButton = ConfigButton.GetComponent<Button>();
        configButton.onClick.AddListener(ConfigPage);

        mainMenuButton = MainMenuButton.GetComponent<Button>();
        mainMenuButton.onClick.AddListener(MainMenu);

        unpauseButton = UnpauseButton.GetComponent<Button>();
        unpauseButton.onClick.AddListener(Unpause);

        backButton = BackButton.GetComponent<Button>();
        backButton.onClick.AddListener(CloseConfigPanel);
    }

    // Update is called once per frame
    void Update()  
    {

        // flag is never assigned here, so it keeps its default of 0 and this branch runs every
        // frame.
        if (flag == 0)
        {
            //animacion de megafono
            if (iteratorAnimationMegafono <= 14)
            {
                // Frames 0 to 14 turn 6 degrees each (15 frames, 90 degrees), then frames 15 to 19
                // turn back 1 degree each, leaving 85 degrees.
                Megafono.transform.Rotate(0, 0, 6);
                iteratorAnimationMegafono++;
            }
            if (iteratorAnimationMegafono > 14 && iteratorAnimationMegafono <= 19)
            {
                Megafono.transform.Rotate(0, 0, -1);
                iteratorAnimationMegafono++;
            }
            //animacion de panel de botones
            if (iteratorAnimationPauseMenu <= 10)
            {
                // Eleven steps up by 10 (110 units), then five down by 5 (25 units): a net rise of
                // 85 with a small bounce.
                PauseMenu.transform.Translate(0f, 10, 0f);
                iteratorAnimationPauseMenu++;
            }
            if (iteratorAnimationPauseMenu > 10 && iteratorAnimationPauseMenu <= 15)
            {
                PauseMenu.transform.Translate(0f, -5f, 0f);
                iteratorAnimationPauseMenu++;
            }
        }



    }

    void ConfigPage()
    {
        ConfigMenu.SetActive(true);
        PauseMenu.SetActive(false);
    }

    void CloseConfigPanel()
    {
        ConfigMenu.SetActive(false);
        PauseMenu.SetActive(true);
    }

    void MainMenu()
    {
        SceneManager.LoadScene("Main");
    }

    void Unpause()
    {
        PauseCanvas.SetActive(false);
    }
}
