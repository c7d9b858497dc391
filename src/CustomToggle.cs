using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// An on/off button: each click flips it, and its Image shows the matching sprite.
/// </summary>
public class CustomToggle : MonoBehaviour
{
    public Sprite onSprite;
    public Sprite offSprite;

    private bool toggledOn;

    public bool isOn
    {
        get
        {
            return toggledOn;
        }
        set
        {
            toggledOn = value;
            GetComponent<Image>().sprite = toggledOn ? onSprite : offSprite;
        }
    }

    private void Awake()
    {
        GetComponent<Button>().onClick.AddListener(() => { isOn = !isOn; });
    }
}
