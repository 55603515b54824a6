/*
 * Shows the rate dialog, saving the game state and switching to RATE, and on Close restores that
 * state and hides the panel; button names come from BtnClick.btnname rather than the clicked NGUI
 * button.
 */
using UnityEngine;

public class PlayRateFps1 : MonoBehaviour {
    public static PlayRateFps1 playRateScript = null;
    public GameObject playRateFps1;
    private GameState preState;
	// Use this for initialization
	void Start () {
        playRateScript = this;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void ShowPlayRate()
    {
        preState = GameR.gameState;
        GameR.gameState = GameState.RATE;
        playRateFps1.SetActive(true);
    }

    public void PlayRateBtnResponse()
    {
        string name = BtnClick.btnname;
        switch (name)
        {
            case "Close":
                GameR.SetGameState(preState);
                playRateFps1.SetActive(false);
                break;
            case "Rate":
                GameManager.RateGame();
                break;
        }
    }
}
