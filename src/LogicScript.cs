/*
 * Holds the round's score and coin count and updates their text when the pipe and coin triggers
 * report. It also keeps the high score and the lifetime coin total in PlayerPrefs. The coin total
 * is loaded once in Start, raised in memory by addCoin and written back every frame by Update.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LogicScript : MonoBehaviour
{
    public int playerScore;
    public int coinScore;
    public Text coinText;
    public int HighestScore;
    public Text scoreText;
    public GameObject gameOverScreen;
    public AudioSource audioSrc;
    public Text highestScoreText;
    public int TotalCoinScore;

    // Start is called before the first frame update
    void Start()
    {
        highestScore();
        TotalCoinScore = PlayerPrefs.GetInt("TotalCoin", 0);
    }

    // Update is called once per frame
    void Update()
    {
        TotalCoin();
    }

    public void addCoin(){
        
        coinScore = coinScore + 1;
        coinText.text = coinScore.ToString();
        TotalCoinScore = TotalCoinScore + 1;
    }
    public void addScore (){

        playerScore = playerScore + 1;
        scoreText.text = playerScore.ToString();
        audioSrc.Play();
        highestScore();
    }

    public void restartGame(){
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void highestScore(){
        // The saved record is replaced only when it is beaten. In Start, where playerScore is
        // still 0, this just displays the saved record.
        if(playerScore  > PlayerPrefs.GetInt("HighestScore", 0))
        {
            PlayerPrefs.SetInt("HighestScore", playerScore);
        }
        highestScoreText.text = PlayerPrefs.GetInt("HighestScore", 0).ToString();
    }

    public void gameOver(){
        gameOverScreen.SetActive(true);
    }
    public void TotalCoin(){
        PlayerPrefs.SetInt("TotalCoin", TotalCoinScore);
    }
}
