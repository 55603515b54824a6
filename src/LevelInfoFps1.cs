/*
 * Shows the pre-level briefing with task counts for the current mode, then on PlayBtn starts
 * loading the map scene asynchronously with activation held back and shows a progress slider. The
 * load handle lives in GameR.async, shared by loadScene, OnGUI and CompleteSlider; OnGUI polls it
 * while the state is PROGRESS and lets the scene activate once loading reaches 0.9.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;



public class LevelInfoFps1 : MonoBehaviour
{
    public static LevelInfoFps1 levelInfoFps1 = null;
    public GameObject levelInfo;
    public UILabel task;
    public UILabel task2;
    public UISlider slider;
    /// <summary>
    /// Rebuilt in loadScene from the current map index, so index 3 gives "map3".
    /// </summary>
    public static string LScene = "map";
    // Use this for initialization
    void Start()
    {
        levelInfoFps1 = this;
        levelInfo.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ShowLevelInfo(bool bShow)
    {

        if (bShow)
        {
            slider.gameObject.SetActive(false);
     
            GameR.SetGameState(GameState.LEVELINFO);
            levelInfo.SetActive(true);

            // Modes other than BreakBomb and HostageRescue leave both labels with their previous
            // text.
            switch (GameR.modeManager.curMode)
            {
                case GameMode.BreakBomb:
                    task.text = "Defuse Bombs:" + NumericalBreakBombModeManager.getNeedBreakBombCount(BreakBombModeManager.curSelectLevel);
                    task2.text = "Kill Gangsters:" + NumericalBreakBombModeManager.getGangstersCount(BreakBombModeManager.curSelectLevel);

                    break;
                case GameMode.HostageRescue:
                     task.text = "Rescue Hostages:" + NumericalHostageRescueModeManager.getNeedRescueHostageCount(HostageRescueModeManager.curSelectLevel);
                    task2.text = "Kill Gangsters:" + NumericalHostageRescueModeManager.getGangstersCount(HostageRescueModeManager.curSelectLevel);

          break;
            }
        }
        else
        {
            levelInfo.SetActive(false);
        }
    }
    IEnumerator loadScene()
    {
       
            LScene = "map" + GameR.mapManager.curMapIndex;
            Debug.Log(LScene);
            GameR.async = Application.LoadLevelAsync(LScene);
            // With activation disabled, Unity's reported progress stops at 0.9 until
            // allowSceneActivation is set to true, which is why OnGUI treats 0.9 as finished.
            GameR.async.allowSceneActivation = false;
            yield return GameR.async;

    }
    public void OnClick()
    {
        // Clicks are ignored while a load is running, so PlayBtn cannot start a second load.
        if (GameR.gameState == GameState.PROGRESS)
        {
            return;
        }
        string name = UIButton.current.gameObject.name;
        Debug.Log(name);
        switch (name)
        {
            case "PlayBtn":
               
               
                GameR.SetSensitivityValue(GameR.sensitivityValue);
                GameR.SetSmoothSpeed(GameR.smoothSpeed);
                // StartCoroutine runs loadScene up to its first yield at once, so GameR.async is
                // assigned before ShowProgressUI enters PROGRESS and OnGUI starts reading it.
                StartCoroutine(loadScene());
                ShowProgressUI();

                break;
            case "CloseBtn":
                ShowLevelInfo(false);
                StoreFps1.storeScript.ShowLevel(true);
                break;
        }
        GameSoundResR.gameSoundRes.ButtonClick();
    }
    void OnGUI()
    {
        if (GameR.gameState == GameState.PROGRESS) { 
         slider.value = GameR.async.progress;
         // OnGUI may run several times per frame, scheduling CompleteSlider repeatedly; each call
         // sets the same flag.
         if (GameR.async.progress >= 0.9f || GameR.async.isDone)
         {
             Invoke("CompleteSlider", 0.1f);
             slider.value = 1;
         }
        }
    }
    public void CompleteSlider()
    {
        GameR.async.allowSceneActivation = true;
    }
    public void ShowProgressUI()
    {
        GameR.SetGameState(GameState.PROGRESS);
        slider.gameObject.SetActive(true);
    }
}
