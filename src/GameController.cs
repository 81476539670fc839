/*
 * Singleton that tracks the round's end state, the collectables gathered and the game-over UI. The
 * zones call SetGameWon or SetGameLost, which refresh the texts and freeze time. Update then
 * watches for restart or quit input, and ResetGame clears the state and reloads the scene. The
 * detector feeds AddCollectedGameObject, whose list drives the win count and the row of item
 * images.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;

public enum GameOverType
{
    NOT_YET,
    WIN,
    LOSE
}

public class GameController : MonoBehaviour
{
    public static GameController instance;

    /// <summary>
    /// Starts as NOT_YET, the enum's first member, so a new controller begins in play.
    /// </summary>
    private GameOverType _gameOverState;
    private readonly string GAME_OVER_TEXT_BOTTOM = "Press <Enter> / <Start> to start again" + Environment.NewLine + "or <Esc> / <Back> to quit";
    /// <summary>
    /// Awake fills these eight slots from the inspector fields in order. UpdateGameOverTexts
    /// indexes them by position.
    /// </summary>
    private Image[] _collectableImages = new Image[8];

    private List<GameObject> _collectedGameObjects = new List<GameObject>();

    public Text gameOverTextTop;
    public Text gameOverTextCenter;
    public Text gameOverTextBottom;

    public Image collectableImage1;
    public Image collectableImage2;
    public Image collectableImage3;
    public Image collectableImage4;
    public Image collectableImage5;
    public Image collectableImage6;
    public Image collectableImage7;
    public Image collectableImage8;

    private void Awake()
    {
        // Singleton design pattern
        if (instance == null)
        {
            instance = this;
            _collectableImages[0] = collectableImage1;
            _collectableImages[1] = collectableImage2;
            _collectableImages[2] = collectableImage3;
            _collectableImages[3] = collectableImage4;
            _collectableImages[4] = collectableImage5;
            _collectableImages[5] = collectableImage6;
            _collectableImages[6] = collectableImage7;
            _collectableImages[7] = collectableImage8;
        }
        else if (instance != this)
        {
            // Only one instance can exist
            Destroy(gameObject);
        }
    }

    // Update is called once per frame
    private void Update()
    {
        // Update keeps running while timeScale is 0, so restart and quit input can still be read
        // on the frozen screen.
        if (_gameOverState.IsGameOver())
        {
            if (IsContinueButtonPressed())
            {
                ResetGame();
            }
            else if (IsQuitButtonPressed())
            {
                Application.Quit();
            }
        }
    }

    public bool IsGameWon()
    {
        return GameOverType.WIN == _gameOverState;
    }

    public bool IsGameLost()
    {
        return GameOverType.LOSE == _gameOverState;
    }

    /// <summary>
    /// The state is set before the texts are refreshed, because every text and image reads
    /// _gameOverState.
    /// </summary>
    public void SetGameWon()
    {
        _gameOverState = GameOverType.WIN;

        // Update GUI texts
        UpdateGameOverTexts();

        // Wait
        Time.timeScale = 0;
    }

    public void SetGameLost()
    {
        _gameOverState = GameOverType.LOSE;

        // Update GUI texts
        UpdateGameOverTexts();

        // Wait
        Time.timeScale = 0;
    }

    private void ResetGame()
    {
        // Reset statistics
        _gameOverState = GameOverType.NOT_YET;

        // Update GUI texts
        UpdateGameOverTexts();

        _collectedGameObjects.Clear();

        // Reloading MainScene rebuilds the level. timeScale is then put back to 1 so the new round
        // runs.
        SceneManager.LoadScene("MainScene");

        // Continue game
        Time.timeScale = 1;
    }

    private bool IsContinueButtonPressed ()
    {
        // GetButton is true on every frame the button is held, not just the frame it goes down.
        return Input.GetButton("Restart");
    }

    private bool IsQuitButtonPressed()
    {
        return Input.GetButton("Escape");
    }

    // Update Game Over texts property based on game status
    private void UpdateGameOverTexts()
    {
        // Game Over top text
        gameOverTextTop.gameObject.SetActive(_gameOverState.IsGameOver());
        gameOverTextTop.color = _gameOverState.GetColor();
        gameOverTextTop.text = _gameOverState.GetTopText();

        // Game Over center text
        gameOverTextCenter.gameObject.SetActive(_gameOverState.IsGameOver());
        gameOverTextCenter.color = _gameOverState.GetColor();
        gameOverTextCenter.text = _gameOverState.GetCenterText();

        // Game Over bottom text
        gameOverTextBottom.gameObject.SetActive(_gameOverState.IsGameOver());
        gameOverTextBottom.color = _gameOverState.GetColor();
        gameOverTextBottom.text = GAME_OVER_TEXT_BOTTOM;

        // Use a loop for this
        for (int i = 0; i < _collectableImages.Length; i++)
        {
            // An image is shown only on a win and only for an existing item. With 3 collected,
            // slots 0 to 2 show sprites and slots 3 to 7 are hidden. Items past eight count in the
            // text but get no image.
            if (_collectedGameObjects.Count > i && GameOverType.WIN == _gameOverState)
            {
                _collectableImages[i].gameObject.SetActive(true);
                // Each collected object needs a SpriteRenderer, because its sprite is copied into
                // the slot.
                _collectableImages[i].sprite = _collectedGameObjects[i].GetComponent<SpriteRenderer>().sprite;
            }
            else
            {
                _collectableImages[i].gameObject.SetActive(false);
                _collectableImages[i].sprite = null;
            }
        }
    }

    internal void AddCollectedGameObject(GameObject aGameObject)
    {
        // Contains stores each object once, so re-entering the detector does not raise the count.
        if (!_collectedGameObjects.Contains(aGameObject))
        {
            _collectedGameObjects.Add(aGameObject);
        }
    }

    internal List<GameObject> GetCollectedObjects()
    {
        // Returns the live list, not a copy, so callers also see later additions and the clear on
        // reset.
        return _collectedGameObjects;
    }
}
