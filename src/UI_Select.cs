/*
 * Drives a ten-car selection screen: the horizontal scroll view is read every frame to find the
 * centred car, and the buttons shown follow that car's unlock state. The buttons are Unlock with
 * gold, Buy with real money, Start, and Select. Persistent state lives in the PlayerPrefs keys
 * Gold, CurPlayer, NOADS and PlayerUnlock1 to PlayerUnlock10. Start reads these keys, and the
 * button handlers and onPaymentSuccess write them. Car IDs are 1-based while the arrays are
 * 0-based, so every lookup uses ID minus one. The video button is the other way to earn gold,
 * paying a random amount.
 */
using UnityEngine;
using System.Collections;using System.Collections.Generic;
public class UI_Select : MonoBehaviour {

	/// <summary>
	/// Gold cost to unlock each car, indexed by car ID minus one; car 1 costs nothing.
	/// </summary>
	private int[] _CarValue=new int[10];
	/// <summary>
	/// Real-money price shown on the Buy1 button for each car, with the same indexing.
	/// </summary>
	private float[] _CarMoney=new float[10];
	public Transform _CarList;
	public UIScrollView _ScrollView;
	public Transform _ButtonStart;
	public Transform _ButtonSelect;
	public Transform _ButtonUnlock;
	public UILabel _LabelGold;
	public Transform _ButtonBuy1;
	public Transform _ButtonBuyAll;
	public UILabel _LabelCarValue;
	public Transform _SpriteGetGold;
	public UILabel _LabelGetGold;
	public Transform _ButtonVideo;
	/// <summary>
	/// Filled in Start from the children Car1 to Car10 of _CarList.
	/// </summary>
	private Transform[] _Car=new Transform[10];
	/// <summary>
	/// Filled in Start from Sprite1 to Sprite10 under the scroll view's Grid.
	/// </summary>
	private UISprite[] _SpriteValue=new UISprite[10];
	/// <summary>
	/// Recomputed every frame from the scroll position.
	/// </summary>
	private int _CurCarID;
	/// <summary>
	/// ID the buttons were last laid out for, so the panel is rebuilt only when the centred car
	/// changes.
	/// </summary>
	private int _CarIDForTween;
	public ParticleSystem _ParticleUnlock;
	private void Start () {
		_CurCarID=PlayerPrefs.GetInt("CurPlayer");
		_CarIDForTween=_CurCarID;
		// Each car takes 800 scroll units, so car 3 shifts the view by -1600 to bring it to the
		// centre.
		_ScrollView.MoveRelative(new Vector3(-800*(_CurCarID-1),0,0));//moves construction relative to the current position.
		for (int i=0;i<10;i++)
		{
			_Car[i]=_CarList.Find("Car"+(i+1));
		}
		_LabelGold.text=""+PlayerPrefs.GetInt("Gold");
		_CarValue[0]=0;
		_CarValue[1]=150;
		_CarValue[2]=250;
		_CarValue[3]=500;
		_CarValue[4]=1000;
		_CarValue[5]=1500;
		_CarValue[6]=2500;
		_CarValue[7]=3000;
		_CarValue[8]=5000;
		_CarValue[9]=10000;
		_CarMoney[0]=0;
		_CarMoney[1]=0.99f;
		_CarMoney[2]=0.99f;
		_CarMoney[3]=1.99f;
		_CarMoney[4]=1.99f;
		_CarMoney[5]=2.99f;
		_CarMoney[6]=2.99f;
		_CarMoney[7]=3.99f;
		_CarMoney[8]=4.99f;
		_CarMoney[9]=5.99f;
		for (int i=0;i<10;i++)
		{						
			_SpriteValue[i]=_ScrollView.transform.Find("Grid/Sprite"+(i+1)).GetComponent<UISprite>();
			// Unlocked cars keep their price sprite but fade it to almost full transparency.
			if (PlayerPrefs.GetInt("PlayerUnlock"+(i+1))==1)
			{
				_SpriteValue[i].color=new Color(1,1,1,0.01f);
			}
		}
		// With NOADS set, the video button's icon is hidden and Button_Video pays gold directly.
		if (PlayerPrefs.GetInt("NOADS")==1)
		{
			_ButtonVideo.FindChild("Sprite").gameObject.SetActive(false);
		}
		else
		{
			_ButtonVideo.FindChild("Sprite").gameObject.SetActive(true);
		}

	}

	private void Update ()
	{
		// Integer division truncates toward zero, so the ID changes halfway between cars. At x=0,
		// -400/-800=0 gives ID 1. At x=-400, -800/-800=1 gives ID 2. At x=-800, -1200/-800=1 still
		// gives ID 2.
		_CurCarID=Mathf.FloorToInt(_ScrollView.transform.localPosition.x-400)/-800+1;

		if (_CurCarID!=_CarIDForTween)
		{
			_CarIDForTween=_CurCarID;
			// For a locked car, show Unlock with its gold price, slide both purchase buttons in,
			// and show this car's picture on Buy1; the loop covers cars 2 to 10.
			if (PlayerPrefs.GetInt("PlayerUnlock"+_CurCarID)==0)
			{
				_ButtonUnlock.gameObject.SetActive(true);
				_LabelCarValue.text=""+_CarValue[_CurCarID-1];
				_ButtonStart.gameObject.SetActive(false);
				_ButtonSelect.gameObject.SetActive(false);				
				_ButtonBuy1.GetComponent<TweenPosition>().Play();
				_ButtonBuyAll.GetComponent<TweenPosition>().Play();
				_ButtonBuy1.Find("LabelMoney1").GetComponent<UILabel>().text="$"+_CarMoney[_CurCarID-1];
				for (int i=2;i<=10;i++)
				{
					if (i==_CurCarID)
					{
						_ButtonBuy1.Find("Sprite/SpriteCar"+i).gameObject.SetActive(true);
					}
					else
					{
						_ButtonBuy1.Find("Sprite/SpriteCar"+i).gameObject.SetActive(false);
					}
				}
			}
			else
			{
				// For an unlocked car, slide the purchase buttons back; Start appears if this is
				// the stored current car, otherwise Select.
				_ButtonBuy1.GetComponent<TweenPosition>().PlayReverse();
				_ButtonBuyAll.GetComponent<TweenPosition>().PlayReverse();
				if (_CurCarID==PlayerPrefs.GetInt("CurPlayer"))
				{
					_ButtonUnlock.gameObject.SetActive(false);
					_ButtonStart.gameObject.SetActive(true);
					_ButtonSelect.gameObject.SetActive(false);
				}
				else
				{
					_ButtonUnlock.gameObject.SetActive(false);
					_ButtonStart.gameObject.SetActive(false);
					_ButtonSelect.gameObject.SetActive(true);
				}
			}
			Debug.Log("CarID:"+_CurCarID);
		}

		// Cars move at 1/80 of the scroll offset, so 800 scroll units equal 10 world units between
		// cars.
		_CarList.position=new Vector3(_ScrollView.transform.localPosition.x/80,-1,0);
		for (int i=0;i<10;i++)
		{
			// Scale grows linearly as a car nears world x=0. At |x|=0 it is 0.7+0.3=1.0, at |x|=5
			// it is 0.85, and from |x|>=10 on it stays 0.7.
			float scale=0.7f+Mathf.Clamp((10-Mathf.Abs(_Car[i].position.x))*0.03f,0f,0.3f);
			_Car[i].localScale=new Vector3(scale,scale,scale);	
		}
		
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			// Back key calls the SDK's interstitial method and then its exit method.
			AndroidSDK.Instance.showInsterstitialInPos(103);
			AndroidSDK.Instance.exitGame();
		}		

	}

	public void Button_StartGame () {
		Application.LoadLevel("UILevel");
	}

	public void Button_Back()
	{
		Application.LoadLevel("UIMain");
	}

	public void Button_Unlock () {
		Debug.Log("Buy");
		int gold=PlayerPrefs.GetInt("Gold");
		// Without enough gold nothing is spent and the video button slides in instead. On success
		// the car is unlocked but not selected, so Select is shown.
		if (gold>=_CarValue[_CurCarID-1])			
		{
			PlayerPrefs.SetInt("Gold",gold-_CarValue[_CurCarID-1]);
			PlayerPrefs.SetInt("PlayerUnlock"+_CurCarID,1);
			_ButtonUnlock.gameObject.SetActive(false);
			_ButtonStart.gameObject.SetActive(false);
			_ButtonSelect.gameObject.SetActive(true);
			_LabelGold.text=""+PlayerPrefs.GetInt("Gold");
			_SpriteValue[_CurCarID-1].color=new Color(1,1,1,0.01f);
			_ButtonBuy1.GetComponent<TweenPosition>().PlayReverse();
			_ButtonBuyAll.GetComponent<TweenPosition>().PlayReverse();
			GameObject.Instantiate(_ParticleUnlock,new Vector3(0,1,0),Quaternion.identity);
			AudioController.Instance.playSFXUnlock();
		}
		else
		{
			_ButtonVideo.GetComponent<TweenPosition>().PlayForward();

		}
	}
	public void Button_Select () {
		PlayerPrefs.SetInt("CurPlayer",_CurCarID);
		_ButtonUnlock.gameObject.SetActive(false);
		_ButtonStart.gameObject.SetActive(true);
		_ButtonSelect.gameObject.SetActive(false);
	}

	public void Button_Buy1()
	{		
		Debug.Log("Buy a car");
		// Maps the centred car, 2 to 10, to its store product ID; any other ID starts no purchase.
		// The unlock itself happens in onPaymentSuccess.
		switch (_CurCarID)
		{
		case 2:
			AndroidSDK.Instance.purchase("car_1_0.99");
			break;
		case 3:
			AndroidSDK.Instance.purchase("car_2_0.99");
			break;
		case 4:
			AndroidSDK.Instance.purchase("car_3_1.99");
			break;
		case 5:
			AndroidSDK.Instance.purchase("car_4_1.99");
			break;
		case 6:
			AndroidSDK.Instance.purchase("car_5_2.99");
			break;
		case 7:
			AndroidSDK.Instance.purchase("car_6_2.99");
			break;
		case 8:
			AndroidSDK.Instance.purchase("car_7_3.99");
			break;
		case 9:
			AndroidSDK.Instance.purchase("car_8_4.99");
			break;
		case 10:
			AndroidSDK.Instance.purchase("car_9_5.99");
			break;
		}
	}
	public void Button_BuyAll()
	{
		AndroidSDK.Instance.purchase("car_all_9.99");
		Debug.Log("BuyAll");
	}
	public void onPaymentSuccess(string itemID)
	{
		Debug.Log("Purchase success");

		// Item "1" unlocks cars 2 to 10 at once. Items "12" to "20" unlock the car numbered item
		// minus ten, so "15" sets PlayerUnlock5 and fades _SpriteValue[4]. Any other ID is only
		// logged.
		switch (itemID)
		{
		case "1":
			for(int i=2;i<=10;i++)
			{
				PlayerPrefs.SetInt("PlayerUnlock"+i,1);						
				_SpriteValue[i-1].color=new Color(1,1,1,0.01f);
			}		
			_ButtonUnlock.gameObject.SetActive(false);
			_ButtonStart.gameObject.SetActive(false);
			_ButtonSelect.gameObject.SetActive(true);
			_ButtonBuy1.GetComponent<TweenPosition>().PlayReverse();
			_ButtonBuyAll.GetComponent<TweenPosition>().PlayReverse();
			GameObject.Instantiate(_ParticleUnlock,new Vector3(0,1,0),Quaternion.identity);
			AudioController.Instance.playSFXUnlock();
			break;
		case "12":
		case "13":
		case "14":
		case "15":
		case "16":
		case "17":
		case "18":
		case "19":
		case "20":			
			Debug.Log("Purchase success1");
			int id=int.Parse(itemID);			
			PlayerPrefs.SetInt("PlayerUnlock"+(id-10),1);	
			_ButtonUnlock.gameObject.SetActive(false);
			_ButtonStart.gameObject.SetActive(false);
			_ButtonSelect.gameObject.SetActive(true);
			_SpriteValue[id-11].color=new Color(1,1,1,0.01f);
			_ButtonBuy1.GetComponent<TweenPosition>().PlayReverse();
			_ButtonBuyAll.GetComponent<TweenPosition>().PlayReverse();
			GameObject.Instantiate(_ParticleUnlock,new Vector3(0,1,0),Quaternion.identity);
			AudioController.Instance.playSFXUnlock();
			break;
		}


	}
	public void Button_Video()
	{
		// With NOADS set the reward is paid at once instead of calling showVideo.
		if (PlayerPrefs.GetInt("NOADS")==1)
		{
			buyScuess();
			return;
		}
		AndroidSDK.Instance.showVideo();
	}
	public void buyScuess()
	{
		// Random.Range with ints excludes the upper bound, so the reward is 10 to 49 gold.
		int ran=Random.Range(10, 50);
		// Rewinding first lets the reward popup replay from its start on every payout.
		_SpriteGetGold.GetComponent<TweenPosition>().ResetToBeginning();
		_SpriteGetGold.GetComponent<TweenPosition>().PlayForward();
		_LabelGetGold.text=""+ran;
		PlayerPrefs.SetInt("Gold",PlayerPrefs.GetInt("Gold")+ran);
		
		_LabelGold.text=""+PlayerPrefs.GetInt("Gold");
		
		
	}
}
