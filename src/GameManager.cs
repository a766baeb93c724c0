using UnityEngine;

/// <summary>
/// A lazily created singleton holding game state. It is not a MonoBehaviour, so its values carry
/// across scene loads unless set by hand.
/// </summary>
public class GameManager {

	private static GameManager instance;

	public bool b_FirstTimeGame;
	public bool b_IsFirstTime;
	public bool b_ExitDialogEnable;
	
	public bool b_IsSpoonFilled;
	public bool b_IsTimeEnable;
	public bool b_IsBoxFillEnable;
	
	public bool b_IsBox1Filled;
	public bool b_IsBox2Filled;
	public bool b_IsBox3Filled;
	public bool b_IsBox4Filled;

	public bool b_IsDoughDone;
	public bool b_IsCoverDone;
	public bool b_EnableShopBtns;
	
	//Spoon count for each box
	public int i_SpoonCounter;
	//This count decides which cream color should appear in machine
	public int i_BoxFillCounter;

	//This count decides whether the user has put the box in freezer
	public int i_FreezerBoxCounter;
	//This count decides whether the user has put the scoop twice
	public int i_ScoopCounter;

	public int i_Selection = 2;
	
	public int i_SelectedScoop1 = 1;
	public int i_SelectedScoop2 = 1;
	public int i_SelectedScoop3 = 1;
	
	private GameManager(){}

	public static GameManager Instance
	{
		get
		{
			if(instance == null)
			{
				instance = new GameManager();
			}
			return instance;
		}
	}
}
