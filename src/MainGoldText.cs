/*
 * Shows the saved gold total on the attached Text every frame and drives a panel that is hidden on
 * start, opened by BegenButon and closed by BackButon. The store button gives a one-time gold
 * reward sized by the highest-numbered ship marked as bought, opens a store page and closes the
 * panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainGoldText : MonoBehaviour {
	public Image BegenPanel;
	
	// Use this for initialization
	void Start () 
	{
		BegenPanel.gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update ()
	{
		gameObject.GetComponent<Text>().text = LocalVariable.MainCoin.ToString()+" Gold";
	}
	
	public void BegenButon()
	{
		BegenPanel.gameObject.SetActive(true);
	}
	
	//Play Store Buton
	public void StoreButon()
	{
		if(LocalVariable.PlayStore == 0)
			{
				LocalVariable.PlayStore = 1;
				
				// Checks from ship 4 down, so only the largest reward applies. With ships 2 and 3
				// bought, 75 gold is added.
				if (LocalVariable.Player4Buying== 1) {
				LocalVariable.MainCoin+=100;
				}
				else if (LocalVariable.Player3Buying == 1 ) {
					LocalVariable.MainCoin+=75;
				}
				else if (LocalVariable.Player2Buying== 1) {
				LocalVariable.MainCoin+=50;
				}else if (LocalVariable.Player1Buying==1) {
				LocalVariable.MainCoin+=25;
				}
				
				Application.OpenURL("market://details?id=com.examplegames.SpaceFighterLegends");
			}
		BackButon();
	}
	
	//Pandeldeki, Back
	public void BackButon()
	{
	 BegenPanel.gameObject.SetActive(false);
	}
}
