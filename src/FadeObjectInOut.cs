using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class FadeObjectInOut : MonoBehaviour
{
    // The cover clears over the 0.7 s before GUI_Manager hides this object.
    public float fadeOutTime = .7f;
    float targetAlpha;

    // Covers the screen at once.
    public void FadeIn()
    {
        targetAlpha = 1;
        SetAlpha(1);
    }

    public void FadeOut()
    {
        targetAlpha = 0;
    }

    void Update()
    {
        SetAlpha(Mathf.MoveTowards(GetComponent<Image>().color.a, targetAlpha, Time.deltaTime / fadeOutTime));
    }

    void SetAlpha(float alpha)
    {
        Image cover = GetComponent<Image>();
        cover.color = new Color(cover.color.r, cover.color.g, cover.color.b, alpha);
    }
}
