// Stand-in for the UFE fighting engine: its config (characters, round options), the AI
// difficulty, the match set-up calls and the game-begin event. No fight is simulated: StartGame
// prints the match it starts and raises OnGameBegin.
using UnityEngine;

public enum AIDifficultyLevel
{
    VeryEasy,
    Easy,
    Normal,
    Hard,
    VeryHard,
    Impossible
}

public class CharacterInfo
{
    public string characterName;
}

public class StageOptions
{
    public string stageName;
}

public class AIDifficultySettings
{
    public AIDifficultyLevel difficultyLevel;
}

public class RoundOptions
{
    public float timer;
    public int totalRounds;
}

public class GlobalInfo
{
    public CharacterInfo[] characters = new CharacterInfo[0];
    public RoundOptions roundOptions = new RoundOptions();
}

public static class UFE
{
    public delegate void GameBeginHandler(CharacterInfo player1, CharacterInfo player2, StageOptions stage);

    public static GlobalInfo config = new GlobalInfo();
    public static event GameBeginHandler OnGameBegin;
    static AIDifficultySettings difficulty = new AIDifficultySettings();
    static CharacterInfo player1;
    static CharacterInfo player2;
    static StageOptions stage = new StageOptions();
    static string mode;

    public static void SetAIDifficulty(AIDifficultyLevel level) => difficulty = new AIDifficultySettings { difficultyLevel = level };

    public static AIDifficultySettings GetAIDifficulty() => difficulty;

    public static void SetPlayer1(CharacterInfo character) => player1 = character;

    public static void SetPlayer2(CharacterInfo character) => player2 = character;

    public static void SetStage(string stageName) => stage = new StageOptions { stageName = stageName };

    public static void StartStoryMode(float fadeTime) => mode = "Story";

    public static void StartTrainingMode(float fadeTime) => mode = "Training";

    // No fight runs here, so there is none to end.
    public static void EndGame()
    {
    }

    public static void StartGame(float fadeTime)
    {
        Debug.Log("UFE: " + mode + " match, " + player1.characterName + " vs " + player2.characterName + " on " + stage.stageName + ", "
            + config.roundOptions.totalRounds + " rounds of " + config.roundOptions.timer + " s, AI " + difficulty.difficultyLevel);
        OnGameBegin?.Invoke(player1, player2, stage);
    }
}
