/*
 * Runs the exit dialog: ShowExit saves the current game state, switches to EXIT and shows the
 * panel, and OnClick acts on the clicked NGUI button's object name to quit, rate or close.
 */
using UnityEngine;

public class ExitFps1 : MonoBehaviour {
    public static ExitFps1 exitScript = null;
    public GameObject exitFps1;
    private GameState preState;
	// Use this for initialization
	void Start () {
        exitScript = this;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    public void OnClick()
    {
      
        string name = UIButton.current.gameObject.name;
        Debug.Log(name);
        switch (name)
        {
            case "Exit":
                Application.Quit();
                break;
            case "Rate":
                GameManager.RateGame();
                break;
            case "Close":
                exitFps1.SetActive(false);
                // Restores the state saved by ShowExit; if Close is clicked before any ShowExit
                // call, preState still holds its default value.
                GameR.SetGameState(preState);
                break;
        }
        GameSoundResR.gameSoundRes.ButtonClick();
    }

    public void ShowExit()
    {
        preState = GameR.gameState;
        GameR.gameState = GameState.EXIT;
        exitFps1.SetActive(true);
      

    }
}
