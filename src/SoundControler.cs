/*
 * Coordinates the background, enemy, obstacle and player sound controllers for game-level events:
 * opening, start, game over, pause and revival. Start takes each controller's static instance,
 * which that controller fills in its Awake, and plays the opening sounds at once.
 */
using UnityEngine;

public class SoundControler : MonoBehaviour {
    public static SoundControler instance;
    SoundPlayerControler _SoundPlayer;
    BackgoundSoundControler _SoundBackground;
    SoundEnemyController _SoundEnemy;
    SoundObstructController _SoundObstruct;

    void Awake() {
        instance = this;
    }
    // Use this for initialization
    void Start() {
        _SoundPlayer = SoundPlayerControler.instance;
        _SoundEnemy = SoundEnemyController.instance;
        _SoundBackground = BackgoundSoundControler.instance;
        _SoundObstruct = SoundObstructController.instance;
        OpenGame();
    }
    public void OpenGame() {
        // OpenGame uses audio sources that each controller assigns in its own Start.
        _SoundBackground.PlayBird(true);
        _SoundBackground.PlayStream(true);
        _SoundEnemy.PlayStart(true);

    }
    public void StartGame() {
        // Source 2 holds the stream loop, so the stream stops as the chase music begins.
        _SoundBackground.StopBackgroundOther2();
        _SoundEnemy.PlayPersuit(true);
        _SoundBackground.PlayBackground(true);
    }

    public void OverGame() {
        _SoundPlayer.StopSound();
        _SoundBackground.Stop();
        _SoundEnemy.Stop();
        _SoundObstruct.Stop();
    }
    public void Pause(bool _isShow) {
        _SoundPlayer.Pause(_isShow);
        _SoundBackground.Pause(_isShow);
        _SoundEnemy.Pause(_isShow);
        _SoundObstruct.Pause(_isShow);
    }
    public void SaveMe() {
        // Revival restarts only the main music; the ambience and enemy sounds stay as they were.
        _SoundBackground.PlayBackground(true);
    }
}
