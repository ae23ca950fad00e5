using UnityEngine;

public partial class UpdateGameOverMenu {

	/// <summary>
	/// fontNumsTex holds the digits 0 to 9 in one row of ten equal cells. Any other character has
	/// no cell and draws nothing.
	/// </summary>
	public Rect GetSymbolOffset(char symbol) {
		if (symbol < '0' || symbol > '9')
			return new Rect(0, 0, 0, 0);
		return new Rect((symbol-'0')/10f, 0, 1/10f, 1);
	}

	/// <summary>
	/// Every digit fills its whole 128-wide cell; PrintNums and GetStringWidth subtract the 40 of
	/// overlap.
	/// </summary>
	public int GetSymbolWidth(char symbol) {
		return 128;
	}
}
