/*
 * Runs a spin-the-wheel prize screen that is paid for with persisted coins. InsertCoin spends one
 * coin and sets the persisted WasCoinInsert flag. StartSpin requires that flag, clears it and
 * starts a rotation in Update that slows linearly to zero. When speed reaches zero, WhichPrize
 * reads the wheel's z angle and either grants 3 crystals or unlocks a random unowned skin. It
 * stores that skin's ID so that Ok can dress it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FortuneWheel : MonoBehaviour 
{
	public static FortuneWheel Instance;

	UIManager ui;
	RectTransform recTransform;
	private float speed;
	public float startSpeed=10;
	private float spinTime= 5.2f;
	private float timeRemain;
	private float subtrahend;
	public bool spin;
	bool startSpin;

	float sector;
	public int itemsCount = 32;
	public List<int> notBoughtItemsIDs = new List<int>();

	public GameObject coin;
	Animator coinAnim;
	int unlockMaskID;
	
	void Awake ()
	{
		Instance = this;
	}

	void Start () 
	{
		recTransform = GetComponent<RectTransform>();
		// This is the deceleration per second. With startSpeed 10 and spinTime 5.2 it is about
		// 1.92, so the wheel stops after roughly 5.2 seconds.
		subtrahend = startSpeed/spinTime;
		speed = startSpeed;
		ui= UIManager.Instance;
		coinAnim = coin.GetComponent<Animator>();
	}
	
	void Update () 
	{
		if(spin)
		{
			Spin();
		}
	}

	public void StartSpin()
	{
		// The flag is persisted, so a coin inserted before quitting still allows one spin later.
		if(SaveData.WasCoinInsert==0)
		{
			ui.OpenPanel(ui.toSpinYouNeedCoin);
			return;
		}
		else
		{
			spin = true;
			speed = startSpeed;
			SoundManager.Instance.PlaySound(SoundManager.SoundName.Wheel);
			SaveData.WasCoinInsert = 0;
		}
	}

	void Spin()
	{
			speed-= subtrahend*Time.deltaTime;
			IsItSpin();
			// Speed is applied as degrees per frame, so the total angle covered depends on the
			// frame rate.
			recTransform.Rotate(Vector3.forward, speed);
			if (spin) ui.OpenPanel(ui.wheelblockPanel);
			
	}

	bool IsItSpin()
	{
		if(speed<=0)
			{
				WhichPrize();
				speed = 0;
				spin = false;
				return false;
			}
		return true;
	}

	void WhichPrize()
	{
		sector = transform.eulerAngles.z;
		// Four 45-degree bands pay crystals: for example, z 100 lies in (90,135) and pays
		// crystals, while z 50 pays a mask. Exact band edges such as 0 or 45 fall to the mask
		// branch.
		if(sector>0 && sector <45 || sector>90 && sector<135 || sector>180 && sector<225 || sector>270 && sector<315)
		{
			//here are empty sectors
			ui.ShowPrize(false); 
			ui.prizeIcon.sprite = ui.crystalIcon;
			ScoresManager.Instance.AddCrystals(3);

		}
		else
		{
			// here are sector with mask
			ui.ShowPrize(true);
			GetRandomMask();
			
		}
		ui.ClosePanel(ui.wheelblockPanel);
	}

	void GetRandomMask()
	{
		// A skin counts as unowned when PlayerPrefs "Item_i" is 0, for i from 0 to itemsCount-1.
		notBoughtItemsIDs.Clear();
		for (int i = 0; i < itemsCount; i++)
			{
				if(PlayerPrefs.GetInt("Item_" + i) == 0)
				{
					notBoughtItemsIDs.Add(i);
				}
			}

			if(notBoughtItemsIDs.Count==0)
			{
				// With no unowned skins, unlockMaskID keeps its previous value, so Ok dresses that
				// skin.
				ui.UnlockAllSkins();
			}
			else
			{
				unlockMaskID = notBoughtItemsIDs[Random.Range(0, notBoughtItemsIDs.Count)];
				ui.prizeIcon.sprite = Resources.Load <Sprite> ("Skins/head_" + unlockMaskID);
				PlayerPrefs.SetInt("Item_" + unlockMaskID, 1);
			}
	}

	public void InsertCoin()
	{
		//If we dont insert coin
		if (SaveData.WasCoinInsert == 0)
		{
			// X- coins counter 
			if (SaveData.Coins > 0)
			{
				ScoresManager.Instance.SubtractCoins(1);
				SaveData.WasCoinInsert = 1;
				SoundManager.Instance.PlaySound(SoundManager.SoundName.Coin);

				coinAnim.SetTrigger("Insert");
			}
			// X - NO MONEY FOR SPINNING
			else
			{
				ui.OpenPanel(ui.youHaveNoCoin);
			}

		}
		else
		{
			return;
		}
	}

	public void AcceptVideoAds()
	{
		if (Application.internetReachability != NetworkReachability.NotReachable)
		{
      		if (AdsManager.Instance)
			{  
				if (AnalyticManager.Instance)
				{
					AnalyticManager.Instance.RewardRequested();
				}
				AdsManager.Instance.ShowRewardedVideo();
			}
			ScoresManager.Instance.AddCoins(1);
		}
		else
		{
			ui.OpenPanel(ui.internetRequiremntPanel);
		}

	}

	public void Ok()
	{
		Main.Instance.RefreshCurrentDressIcon(unlockMaskID);
	}

}
