/*
 * Draws the player's stored hammer bonuses as screen icons with Unity's immediate-mode GUI. Start
 * takes the screenHammer texture from the GameMaterials component on MAIN_CONTROLLER. OnGUI then
 * reads the position, layout direction and count from StaticVariables on every GUI pass. It draws
 * one to three copies, stacked downward when hammersVector is 1 and in a row to the right when it
 * is 0. Nothing is drawn after game over or while paused.
 */
using UnityEngine;

[System.Serializable]
public class B_Hammer : MonoBehaviour
{
	private Texture hammerTex;
	private GameObject mainCont;
	//----------------------------------------------------
	void Start ()
	{
		GameObject mainCont = GameObject.Find("MAIN_CONTROLLER");
		GameMaterials gameMaterialsComp = (GameMaterials) mainCont.GetComponent("GameMaterials");
		hammerTex = gameMaterialsComp.screenHammer;
	}
	//----------------------------------------------------
	void OnGUI ()
	{
		if(!(StaticVariables.gameOver)&&(!(StaticVariables.paused)))
	    {
			float posX = StaticVariables.hammersPos.x;
			float posY = StaticVariables.hammersPos.y;
			int vectorOfHammer = StaticVariables.hammersVector;
			
			// Icons scale with screen width from a 96 px base at 1280 wide, so a 1920-wide screen
			// gives 144 px. Both sides use the width, so icons stay square.
			float sizeX = 96*(Screen.width/1280f);
			float sizeY = 96*(Screen.width/1280f);
			
			if(vectorOfHammer==1)
			{
				// A bonusHammer value outside 1..3, or a hammersVector other than 0 or 1, draws
				// nothing.
				if(StaticVariables.bonusHammer==1) GUI.DrawTexture(new Rect(posX, posY , sizeX, sizeY) , hammerTex, ScaleMode.ScaleToFit, true );
				if(StaticVariables.bonusHammer==2)
				{
					GUI.DrawTexture(new Rect(posX,posY,sizeX,sizeY), hammerTex, ScaleMode.ScaleToFit, true );
					GUI.DrawTexture(new Rect(posX,posY+sizeY,sizeX,sizeY), hammerTex, ScaleMode.ScaleToFit, true );
				}
				if(StaticVariables.bonusHammer==3)
				{
					GUI.DrawTexture(new Rect(posX,posY,sizeX,sizeY), hammerTex, ScaleMode.ScaleToFit, true );
					GUI.DrawTexture(new Rect(posX,posY+sizeY,sizeX,sizeY), hammerTex, ScaleMode.ScaleToFit, true );
					GUI.DrawTexture(new Rect(posX,posY+sizeY*2,sizeX,sizeY), hammerTex, ScaleMode.ScaleToFit, true );
				}
			}
			
			if(vectorOfHammer==0)
			{
				if(StaticVariables.bonusHammer==1) GUI.DrawTexture(new Rect(posX, posY , sizeX, sizeY) , hammerTex, ScaleMode.ScaleToFit, true );
				if(StaticVariables.bonusHammer==2)
				{
					GUI.DrawTexture(new Rect(posX,posY,sizeX,sizeY), hammerTex, ScaleMode.ScaleToFit, true );
					// The horizontal step uses sizeY, which always equals sizeX here, so icons sit
					// edge to edge.
					GUI.DrawTexture(new Rect(posX+sizeY,posY,sizeX,sizeY), hammerTex, ScaleMode.ScaleToFit, true );
				}
				if(StaticVariables.bonusHammer==3)
				{
					GUI.DrawTexture(new Rect(posX,posY,sizeX,sizeY), hammerTex, ScaleMode.ScaleToFit, true );
					GUI.DrawTexture(new Rect(posX+sizeY,posY,sizeX,sizeY), hammerTex, ScaleMode.ScaleToFit, true );
					GUI.DrawTexture(new Rect(posX+sizeY*2,posY,sizeX,sizeY), hammerTex, ScaleMode.ScaleToFit, true );
				}
			}
		}
	}
	//----------------------------------------------------
	void Main ()
	{

	}
	//----------------------------------------------------
}
