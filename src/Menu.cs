/*
 * Drives the main menu panel: on scene start it puts the game into the MENU state and opens either
 * the loading screen or the store's map page. Which one depends on the static bStarted flag, which
 * outlives scene reloads. Menu buttons are handled by reading the name stored in BtnClick.btnname.
 * The show and hide animations run on UIManager.Instance and first wait until the six other panels
 * report complete. They then slide each button to a target position, 0.05 seconds apart, using
 * Move coroutines started on this component.
 */
using System.Collections;
using UnityEngine;

public class Menu : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so Store and other scripts reach the menu through Menu.menuScript; a
    /// later Menu instance replaces it.
    /// </summary>
    public static Menu menuScript;
    public GameObject menuObj;
    /// <summary>
    /// Static, so it keeps its value when the scene is loaded again: only the first Start in a
    /// session opens the loading screen.
    /// </summary>
    public static bool bStarted;

    /// <summary>
    /// Move treats this button's tween as the marker for the whole animation, setting menuComplete
    /// and, on hide, deactivating menuObj.
    /// </summary>
    [SerializeField]
    Transform gameObj1;

    [SerializeField]
    Transform moreObj;

    [SerializeField]
    Transform freeCoinsObj;

    [SerializeField]
    Transform rateObj;

    [SerializeField]
    Transform setObj;

    [SerializeField]
    Transform playObj;

    [SerializeField]
    Transform shareObj;

    [SerializeField]
    Transform TopObj;

    void Awake()
    {
        menuScript = this;
    }

    void Start()
    {
        GameR.SetGameState(GameState.MENU);
        // On a return visit the menu stays hidden and the store opens directly on its map page.
        if (bStarted)
        {
            ShowMenu(false);
            Store.storeScript.ShowStore(true, GameState.MAP);
        }
        else
        {
            ShowMenu(false);
            Loading.loadScript.ShowLoading(true);
        }

        bStarted = true;
    }

    void Update()
    {
        // Pressing the A key replays the entrance animation.
        if (Input.GetKeyDown(KeyCode.A))
        {
            PlayShowAnimation();
        }
    }

    public void ShowMenu(bool bShow)
    {
        if (bShow)
        {
            GameR.SetGameState(GameState.MENU);
            menuObj.SetActive(true);
        }
        else
        {
            menuObj.SetActive(false);
        }
    }

    /// <summary>
    /// The caller stores the button name in BtnClick.btnname before calling; Store.Update also sets
    /// it to "Exit" on Escape. Names with no case do nothing.
    /// </summary>
    public void MenuBtnResponse()
    {
        string btnname = BtnClick.btnname;

        switch (btnname)
        {
            case "Play":
                ShowMenu(false);
                Store.storeScript.ShowStore(true, GameState.MAP);
                break;
            case "Rate":
                GameManager.RateGame();
                break;
            case "Share":
                GameManager.ShareOther();
                break;
            case "Set":
                ShowMenu(false);
                Store.storeScript.ShowStore(true, GameState.SET);
                break;
            case "Exit":
                AdsManager.ShowAdsExitLc();
                break;

            case "More":
                // ShowMore is passed as the callback the ads manager receives with the full-screen
                // ad.
                AdsManager.ShowFullAds(ShowMore);
                break;
            case "Game1":
                break;
            case "Game2":
                break;
            case "FreeCoins":

                WpRecommend.wpRecommendScript.Show(true, GUNS.NULL);
                break;

        }
    }

    void ShowExit()
    {
        Exit.exitScript.ShowExit(true);
    }

    void ShowMore()
    {
        AdsManager.ShowAdsLc();
    }

    public void PlayShowAnimation()
    {

        UIManager.Instance.StartCoroutine(ShowMenu());

    }

    public void PlayHideAnimation()
    {

        UIManager.Instance.StartCoroutine(HideMenu());
    }

    IEnumerator ShowMenu()
    {

        // A yielded value that is not a yield instruction waits one frame, so the flags are
        // checked again each frame until all six panels are done.
        while (!UIManager.Instance.storeComplete || !UIManager.Instance.weaponComplete || !UIManager.Instance.mapComplete || !UIManager.Instance.setComplete || !UIManager.Instance.defneseComplete || !UIManager.Instance.shopComplete)
        { yield return 1f; }

        menuObj.SetActive(true);
        // Stays false until gameObj1's Move finishes, which is the first tween started below.
        UIManager.Instance.menuComplete = false;

        yield return new WaitForSeconds(0.05f);

        StartCoroutine(Move(gameObj1.gameObject, new Vector3(-345, 131.8f, 0)));

        yield return new WaitForSeconds(0.05f);

        StartCoroutine(Move(moreObj.gameObject, new Vector3(-340.4f, -161.5f, 0)));

        yield return new WaitForSeconds(0.05f);

        StartCoroutine(Move(freeCoinsObj.gameObject, new Vector3(-347.6f, -113.8f, 0)));

        yield return new WaitForSeconds(0.05f);

        StartCoroutine(Move(rateObj.gameObject, new Vector3(358.7f, -141.52f, 0)));

        yield return new WaitForSeconds(0.05f);

        StartCoroutine(Move(setObj.gameObject, new Vector3(357.97f, -64.5f, 0)));

        yield return new WaitForSeconds(0.05f);

        StartCoroutine(Move(playObj.gameObject, new Vector3(322.9f, 210.9f, 0)));

        yield return new WaitForSeconds(0.05f);

        StartCoroutine(Move(shareObj.gameObject, new Vector3(356.2f, 0, 0)));

    }

    IEnumerator HideMenu()
    {
        // The flag is cleared before waiting, so the menu counts as busy for the whole wait and
        // slide-out.
        UIManager.Instance.menuComplete = false;

        while (!UIManager.Instance.storeComplete || !UIManager.Instance.weaponComplete || !UIManager.Instance.mapComplete || !UIManager.Instance.setComplete || !UIManager.Instance.defneseComplete || !UIManager.Instance.shopComplete)
        { yield return 1f; }

        yield return new WaitForSeconds(0.05f);

        // Buttons leave in reverse order, so gameObj1 moves last and the menu is deactivated only
        // after its slide ends.
        StartCoroutine(Move(shareObj.gameObject, new Vector3(500, 0, 0)));

        yield return new WaitForSeconds(0.05f);

        StartCoroutine(Move(playObj.gameObject, new Vector3(500, 210.9f, 0)));

        yield return new WaitForSeconds(0.05f);

        StartCoroutine(Move(setObj.gameObject, new Vector3(500, -80, 0)));

        yield return new WaitForSeconds(0.05f);

        StartCoroutine(Move(rateObj.gameObject, new Vector3(500, -80, 0)));

        yield return new WaitForSeconds(0.05f);

        StartCoroutine(Move(freeCoinsObj.gameObject, new Vector3(500, -113.8f, 0)));

        yield return new WaitForSeconds(0.05f);

        StartCoroutine(Move(moreObj.gameObject, new Vector3(500, -161.5f, 0)));

        yield return new WaitForSeconds(0.05f);

        StartCoroutine(Move(gameObj1.gameObject, new Vector3(500, 131.8f, 0)));
    }

    /// <summary>
    /// Tweens obj's local position from where it is now to Pos in about a third of a second,
    /// advancing one step per frame.
    /// </summary>
    IEnumerator Move(GameObject obj, Vector3 Pos)
    {
        float time = 0;
        Vector3 curP = obj.transform.localPosition;
        while (true)
        {
            // At 60 fps deltaTime is about 0.0167, so time grows by about 0.05 per frame and
            // reaches 1 after about 20 frames; Vector3.Lerp clamps t, so the final frame lands
            // exactly on Pos.
            time += Time.deltaTime * 3;
            obj.transform.localPosition = Vector3.Lerp(curP, Pos, time);
            if (time >= 1)
            {
                if (obj == gameObj1.gameObject)
                {
                    UIManager.Instance.menuComplete = true;
                    // Hide targets all use x = 500, so this check tells a slide-out from a
                    // slide-in.
                    if (Pos.x == 500)
                        menuObj.SetActive(false);
                }
                break;
            }
            yield return 1f;
        }
    }

}
