using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Overlay on a skill button: yellow while the skill waits for its target, a grey fill that runs
/// down over the cooldown, grey for good on a passive skill.
/// </summary>
public class TiledImage : MonoBehaviour
{
    public Image image;
    float coolDown;

    void Update()
    {
        if (coolDown > 0)
        {
            image.fillAmount = System.Math.Max(0, image.fillAmount - Time.deltaTime / coolDown);
        }
    }

    public void _start()
    {
        image.color = Color.yellow;
        image.fillAmount = 1;
        coolDown = 0;
    }

    public void cancel()
    {
        image.fillAmount = 0;
    }

    public void inp(float t)
    {
        image.color = Color.gray;
        image.fillAmount = 1;
        coolDown = t;
    }

    public void dontUseTHis()
    {
        image.color = Color.gray;
        image.fillAmount = 1;
        coolDown = 0;
    }
}
