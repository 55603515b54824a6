/*
 * Returns the transform of a PanelAll component found with FindObjectOfType, with the same lookup
 * for any active scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PanelAll : MonoBehaviour
{
    public static Transform GetPanelAll()
    {
        if (SceneManager.GetActiveScene().buildIndex == 0)
        {
            return FindObjectOfType<PanelAll>().transform;
        }
        else
        {
            return FindObjectOfType<PanelAll>().transform;
        }
    }
}
