/*
 * Shows one of several body objects as the player's color and forwards animator booleans to the
 * shown body.
 */
using UnityEngine;

public class PlayerAnimationController : MonoBehaviour {

    public GameObject[] PlayerBodyGameObjects;
    private int _colorIndex;

    private void Awake()
    {
        SetColor(2);
    }

    public void SetColor(int colorIndex)
    {
        // Out-of-range indices fall back to 0, so Awake's 2 shows body 0 when fewer than three
        // bodies exist.
        _colorIndex = colorIndex >= 0 && colorIndex < PlayerBodyGameObjects.Length ? colorIndex : 0;

        for (int i = 0; i < PlayerBodyGameObjects.Length; i++)
            PlayerBodyGameObjects[i].SetActive(false);
        if (PlayerBodyGameObjects.Length > 0)
            PlayerBodyGameObjects[_colorIndex].SetActive(true);
    }

    public void SetBool(string name, bool value)
    {
        if (PlayerBodyGameObjects.Length > 0)
            PlayerBodyGameObjects[_colorIndex].GetComponent<Animator>().SetBool(name, value);
    }
}
