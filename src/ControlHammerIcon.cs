/*
 * Sizes, fades and places a GUITexture icon around a screen point fixed in Start, and saves the
 * current StaticVariables.bonusHammer into oldBonusHammer when the icon reaches a set opacity.
 * ShowHammerIcon and HideHammerIcon lay the icon out the same way. They differ only in the alpha
 * that triggers the save: 1 for show, 0 for hide.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class ControlHammerIcon : MonoBehaviour
{
    private GameObject scrTexture;
    public Vector2 offset;
    public float timer;
    public int hamNum;
    private Texture newTex;
    private int oldBonusHammer;

    public virtual void Start()
    {
        scrTexture = gameObject;
        timer = Time.time;
        // Screen.width and Screen.height are ints, so this uses integer division; on an 800x600
        // screen the offset is (-400, 300 - 200) = (-400, 100).
        offset = new Vector2(0 - Screen.width/2, Screen.height/2 - Screen.height/3);
        hamNum = 1;
        oldBonusHammer = 0;
    }

    public virtual void Update()
    {
    }

    public virtual void ShowHammerIcon(GameObject go, float alp, float sz)
    {
        // GUITexture.color and pixelInset are struct properties, so each one is read into a copy,
        // changed, then assigned back; editing the copy alone would leave the texture unchanged.
        var color = go.GetComponent<GUITexture>().color;
        color.a = alp;
        go.GetComponent<GUITexture>().color = color;
        var heightInset = go.GetComponent<GUITexture>().pixelInset;
        heightInset.height = sz;
        go.GetComponent<GUITexture>().pixelInset = heightInset;
        var widthInset = go.GetComponent<GUITexture>().pixelInset;
        widthInset.width = sz;
        go.GetComponent<GUITexture>().pixelInset = widthInset;
        // Centres the sz-wide square on offset.x moved 32 pixels right; with offset.x -400 and sz
        // 64, x = -400 - 32 + 32 = -400.
        var posX = offset.x - sz/2 + 32;
        var xInset = go.GetComponent<GUITexture>().pixelInset;
        xInset.x = posX;
        go.GetComponent<GUITexture>().pixelInset = xInset;
        var posY = offset.y - sz/2;
        var yInset = go.GetComponent<GUITexture>().pixelInset;
        yInset.y = posY;
        go.GetComponent<GUITexture>().pixelInset = yInset;
        // Exact float comparison, so the count is saved only on the call where alp is exactly 1.
        if (alp == 1)
            oldBonusHammer = StaticVariables.bonusHammer;
    }

    public virtual void HideHammerIcon(GameObject go, float alp, float sz)
    {
        var color = go.GetComponent<GUITexture>().color;
        color.a = alp;
        go.GetComponent<GUITexture>().color = color;
        var heightInset = go.GetComponent<GUITexture>().pixelInset;
        heightInset.height = sz;
        go.GetComponent<GUITexture>().pixelInset = heightInset;
        var widthInset = go.GetComponent<GUITexture>().pixelInset;
        widthInset.width = sz;
        go.GetComponent<GUITexture>().pixelInset = widthInset;
        var posX = offset.x - sz/2 + 32;
        var xInset = go.GetComponent<GUITexture>().pixelInset;
        xInset.x = posX;
        go.GetComponent<GUITexture>().pixelInset = xInset;
        var posY = offset.y - sz/2;
        var yInset = go.GetComponent<GUITexture>().pixelInset;
        yInset.y = posY;
        go.GetComponent<GUITexture>().pixelInset = yInset;
        // The count is saved only when the icon has faded to exactly 0 alpha.
        if (alp == 0)
            oldBonusHammer = StaticVariables.bonusHammer;
    }

    public virtual void Main()
    {
    }
}
