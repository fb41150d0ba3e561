using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fades the screen image out in one second and then shows the victory panel, or fades it back.
/// </summary>
public class Fader : MonoBehaviour
{
    public Image image;
    public GameObject victoryPanel;
    float direction;

    void Update()
    {
        if (direction == 0)
            return;
        float a = System.Math.Clamp(image.color.a + direction * Time.deltaTime, 0, 1);
        image.color = new Color(image.color.r, image.color.g, image.color.b, a);
        if (a == 1 && direction > 0)
        {
            victoryPanel.SetActive(true);
        }
        if (a == 0 || a == 1)
        {
            direction = 0;
        }
    }

    public void startFaderVic()
    {
        direction = 1;
    }

    public void enened()
    {
        direction = -1;
    }
}
