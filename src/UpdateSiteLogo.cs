/*
 * Draws a clickable logo in the bottom-right corner that opens a web page. The logo appears only
 * while StaticVariablesMenu.siteLogoFlag is 0, and its custom Button supplies the pressed texture
 * and click detection.
 */
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;
using UnityEngine.Events;

[System.Serializable] public class UpdateSiteLogo : MonoBehaviour {

public GUIStyle velvaVanBTN;

public virtual void Start () {

}

public virtual void Update () {
} 

public virtual void OnGUI()
{	
    // Rect values are on a 1280×720 layout scaled to the screen, so at that size the logo covers x
    // 930–1280 and y 670–720.
    if(StaticVariablesMenu.siteLogoFlag==0 && Button(new Rect(930*(Screen.width/1280f), 670*(Screen.height/720f), 350*(Screen.width/1280f), 50*(Screen.height/720f)), velvaVanBTN, new Rect(0, 0, 0, 0))){
    Application.OpenURL("http://www.studio-site.example");}
    
}

/// <summary>
/// Hit-tests against tempRect shrunk by wsRect insets (left, top, right, bottom on the 1280×720
/// scale). It draws the active texture while the left button is held inside and returns true on
/// release inside.
/// </summary>
public virtual bool Button(UnityEngine.Rect tempRect, UnityEngine.GUIStyle style, UnityEngine.Rect wsRect) {
                UnityEngine.Texture temp = style.normal.background;
                bool result = false;
                UnityEngine.Vector2 mousePos = UnityEngine.Input.mousePosition;
                // Input.mousePosition counts Y from the bottom but GUI rects from the top, so Y is
                // flipped: at 720 px high, mouse y 30 becomes 690.
                float fixY = UnityEngine.Mathf.Abs(mousePos.y - UnityEngine.Screen.height);
                // Edges are exclusive: a mouse exactly on a border counts as outside.
                if (!(((((mousePos.x <= (tempRect.x + (wsRect.x * (UnityEngine.Screen.width / 1280f))))
                    || (mousePos.x >= (tempRect.x + tempRect.width - (wsRect.width * (UnityEngine.Screen.width / 1280f))))) 
                    || (fixY <= (tempRect.y + (wsRect.y * (UnityEngine.Screen.height / 720f)))))
                    || (fixY >= (tempRect.y + tempRect.height - (wsRect.height * (UnityEngine.Screen.height / 720f))))))) {
                    if (UnityEngine.Input.GetMouseButton(0)) {
                        temp = style.active.background;
                    }        
                }
                if (!(((((mousePos.x <= (tempRect.x + (wsRect.x * (UnityEngine.Screen.width / 1280f))))
                    || (mousePos.x >= (tempRect.x + tempRect.width - (wsRect.width * (UnityEngine.Screen.width / 1280f))))) 
                    || (fixY <= (tempRect.y + (wsRect.y * (UnityEngine.Screen.height / 720f)))))
                    || (fixY >= (tempRect.y + tempRect.height - (wsRect.height * (UnityEngine.Screen.height / 720f))))))) {
                    if (UnityEngine.Input.GetMouseButtonUp(0)) {
                        temp = style.active.background;
                        result = true;
                        // Resetting input stops later reads this frame from seeing the same
                        // release.
                        UnityEngine.Input.ResetInputAxes();
                    }
                }
                UnityEngine.GUI.DrawTexture(tempRect, temp);
                return result;}

public virtual void Main () {}
}
