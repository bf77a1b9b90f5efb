/*
 * Static id and rakip are set by other screens before this scene loads. id selects the AI
 * difficulty and the ParaMik amount, and rakip selects the opponent's character index. In the
 * tutorial scene, Start schedules a training match and may show the tutorial panel. In any other
 * scene it sets difficulty and money, then starts a story match after 0.1 s. The OnGameBegin
 * subscription made here is removed in OnDestroy.
 */
using UnityEngine;

public class karakterSec : MonoBehaviour {

    public static int id;
    public static int rakip;
    public GameObject tutorialPanel;
    void Start()
    {
        UFE.OnGameBegin += OnGameBegin;
        print("ID: " + id);
        if (Application.loadedLevelName.Contains("TrainingRoomTutorial"))
        {
            Invoke("TutorialBasla",0.1f);

            // A missing "Tutorial" key also reads 0, so the panel shows until something stores a
            // nonzero value.
            if (PlayerPrefs.GetInt("Tutorial") == 0)
            {
                tutorialPanel.GetComponent<CanvasGroup>().alpha = 1;
                tutorialPanel.GetComponent<CanvasGroup>().interactable = true;
                tutorialPanel.GetComponent<CanvasGroup>().blocksRaycasts = true;
            }
        }
        else
        {
            // Ids 0 to 3 map to VeryEasy/400, Easy/500, Hard/600 and Impossible/700. Any other id
            // falls back to the id 0 settings.
            switch (id)
            {
                case 0:
                    UFE.SetAIDifficulty(AIDifficultyLevel.VeryEasy);
                    PlayerPrefs.SetInt("ParaMik", 400);
                    break;
                case 1:
                    UFE.SetAIDifficulty(AIDifficultyLevel.Easy);
                    PlayerPrefs.SetInt("ParaMik", 500);
                    break;
                case 2:
                    UFE.SetAIDifficulty(AIDifficultyLevel.Hard);
                    PlayerPrefs.SetInt("ParaMik", 600);
                    break;
                case 3:
                    UFE.SetAIDifficulty(AIDifficultyLevel.Impossible);
                    PlayerPrefs.SetInt("ParaMik", 700);
                    break;
                default:
                    UFE.SetAIDifficulty(AIDifficultyLevel.VeryEasy);
                    PlayerPrefs.SetInt("ParaMik", 400);
                    break;
            }
            Debug.Log(UFE.GetAIDifficulty().difficultyLevel.ToString());
            Invoke("Basla", 0.1f);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void TutorialBasla()
    {
        UFE.EndGame();
        int _index = 0;
        // With no saved "chrNum", character 1 is used. A saved value indexes config characters
        // directly, so it must be in range.
        if (PlayerPrefs.HasKey("chrNum"))
        {
            _index = PlayerPrefs.GetInt("chrNum");
        }
        else
        {
            _index = 1;
        }

        UFE.SetPlayer1(UFE.config.characters[_index]);
        // The tutorial opponent is always character 0.
        UFE.SetPlayer2(UFE.config.characters[0]);
        UFE.StartTrainingMode(1);
        UFE.SetStage("TrainingRoomYGT");
        UFE.StartGame(1f);
    }

    public void Basla()
    {
        UFE.EndGame();
        int _index = 0;
        if (PlayerPrefs.HasKey("chrNum"))
        {
            _index = PlayerPrefs.GetInt("chrNum");
        }
        else
        {
            _index = 1;
        }
        UFE.SetPlayer1(UFE.config.characters[_index]);
        // rakip indexes characters directly. opponentScreen sets it to the chosen slot plus 3.
        UFE.SetPlayer2(UFE.config.characters[rakip]);
        UFE.StartStoryMode(1);
        // The integer Range excludes its maximum, so the result is 0 to 8. Each of the nine
        // branches below is equally likely, and every value selects a stage.
        int _stage = UnityEngine.Random.Range(0, 9);
        if (_stage == 0)
        {
            UFE.SetStage("Dojo2");
        }
        else if (_stage == 1)
        {
            UFE.SetStage("Dojo");
        }
        else if (_stage == 2)
        {
            UFE.SetStage("Bridge");
        }
        else if (_stage == 3)
        {
            UFE.SetStage("Castle");
        }
        else if (_stage == 4)
        {
            UFE.SetStage("Forest");
        }
        else if (_stage == 5)
        {
            UFE.SetStage("Dojo3");
        }
        else if (_stage == 6)
        {
            UFE.SetStage("Volcano");
        }
        else if (_stage == 7)
        {
            UFE.SetStage("Airport");
        }
        else if (_stage == 8)
        {
            UFE.SetStage("Castle2");
        }
        // These values are written to the shared config before StartGame, so they also stay in
        // place for later matches.
        UFE.config.roundOptions.timer = 60;
        UFE.config.roundOptions.totalRounds = 3;
        UFE.StartGame(1f);
    }
    /// <summary>
    /// Unsubscribing stops UFE from calling a handler on a destroyed object after the scene
    /// unloads.
    /// </summary>
    void OnDestroy()
    {
        UFE.OnGameBegin -= OnGameBegin;
    }

    public void OnGameBegin(CharacterInfo player1, CharacterInfo player2, StageOptions stage)
    {
        Debug.Log("Basladi");
    }
}
