/*
 * Runs a five-car shop page where each slot shows one of three states. The stored current car
 * shows a marker, an unlocked car a Select button, and a locked car a Buy button. Start and select
 * apply the same per-slot rule. buy deducts gold in PlayerPrefs and unlocks a car. The public
 * handlers map to fixed IDs: Buy for cars 2 to 5 and Select for cars 1 to 5.
 */
using UnityEngine;

public class UI_Shop : MonoBehaviour {

	/// <summary>
	/// Gold prices for cars 2 to 5, indexed by car ID minus two, so buy(3) costs _BuyPrice[1]=1000.
	/// </summary>
	private int[] _BuyPrice=new int[4];
	public Transform[] _ButtonBuy;
	public Transform[] _ButtonSelect;
	public Transform[] _SpriteActive;
	public Transform _SpriteGetGold;
	public UILabel _LabelGetGoldNum;
	public UILabel _LabelGold;

	// Use this for initialization
	void Start () {
		_BuyPrice[0]=500;
		_BuyPrice[1]=1000;
		_BuyPrice[2]=3000;
		_BuyPrice[3]=9999;
		_LabelGold.text=""+PlayerPrefs.GetInt("Gold");		
		// Slots 0 to 4 stand for car IDs 1 to 5, so each inspector array needs at least five
		// entries.
		for (int i=0;i<5;i++)
		{
			if (i!=PlayerPrefs.GetInt("CurPlayer")-1)
			{
				_SpriteActive[i].gameObject.SetActive(false);
				if (PlayerPrefs.GetInt("PlayerUnlock"+(i+1))==1)
				{
					_ButtonBuy[i].gameObject.SetActive(false);
					_ButtonSelect[i].gameObject.SetActive(true);
				}
				else
				{
					_ButtonBuy[i].gameObject.SetActive(true);
					_ButtonSelect[i].gameObject.SetActive(false);
				}
			}
			else
			{
				_ButtonBuy[PlayerPrefs.GetInt("CurPlayer")-1].gameObject.SetActive(false);
				_ButtonSelect[PlayerPrefs.GetInt("CurPlayer")-1].gameObject.SetActive(false);
				_SpriteActive[PlayerPrefs.GetInt("CurPlayer")-1].gameObject.SetActive(true);
			}
		}
	}

	// Update is called once per frame
	void Update () {

	}

	public void Button_Back()
	{
		Application.LoadLevel("UIMain");
	}

	private void buy(int id)
	{
		// Without enough gold this only logs. Otherwise 1200 gold buying car 3 leaves 200, and the
		// slot turns from Buy to Select without selecting the car.
		if (PlayerPrefs.GetInt("Gold")>=_BuyPrice[id-2])
		{
			int gold=PlayerPrefs.GetInt("Gold")-_BuyPrice[id-2];
			PlayerPrefs.SetInt("Gold",gold);
			PlayerPrefs.SetInt("PlayerUnlock"+id,1);
			_ButtonBuy[id-1].gameObject.SetActive(false);
			_ButtonSelect[id-1].gameObject.SetActive(true);	
			_SpriteActive[id-1].gameObject.SetActive(false);
			_LabelGold.text=""+PlayerPrefs.GetInt("Gold");
		}
		else
		{
			Debug.Log("Gold not enough");
		}

	}
	private void select(int id)
	{
		// Stores the choice, then redraws all five slots by the same rule as Start.
		PlayerPrefs.SetInt("CurPlayer",id);
		for (int i=0;i<5;i++)
		{
			if (i!=id-1)
			{
				_SpriteActive[i].gameObject.SetActive(false);
				if (PlayerPrefs.GetInt("PlayerUnlock"+(i+1))==1)
				{
					_ButtonBuy[i].gameObject.SetActive(false);
					_ButtonSelect[i].gameObject.SetActive(true);
				}
				else
				{
					_ButtonBuy[i].gameObject.SetActive(true);
					_ButtonSelect[i].gameObject.SetActive(false);
				}
			}
			else
			{
				_ButtonBuy[id-1].gameObject.SetActive(false);
				_ButtonSelect[id-1].gameObject.SetActive(false);
				_SpriteActive[id-1].gameObject.SetActive(true);
			}
		}

	}
	public void Button_Buy2()
	{
		buy(2);
	}
	public void Button_Buy3()
	{
		buy(3);
	}
	public void Button_Buy4()
	{
		buy(4);
	}
	public void Button_Buy5()
	{
		buy(5);
	}
	public void Button_Select1()
	{
		select(1);
	}
	public void Button_Select2()
	{
		select(2);
	}
	public void Button_Select3()
	{
		select(3);
	}
	public void Button_Select4()
	{
		select(4);
	}
	public void Button_Select5()
	{
		select(5);
	}
	public void Button_Video()
	{

	}
}
