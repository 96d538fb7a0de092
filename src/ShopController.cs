/*
 * Runs a plane and skin shop whose ownership is stored as PlayerPrefs integer flags, keyed by
 * plane name and by plane name plus "_" plus skin index. ChangePlane and ChangeSkin swap the
 * displayed model and set Lock and the buy buttons from those flags, and they record the last
 * owned choice in LastValidPlane and LastValidSkin. BuyCurrent and BuySkin spend coins through
 * GameEvents, while store purchases arrive through the Store event. GetCurrentPlanePrefab turns
 * the saved indexes into a prefab, and skin unlocks can report a social achievement once.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Midelio;
using UnityEngine;

public class ShopController : Singleton<ShopController>
{
    /// <summary>
    /// Holds the skin prefabs for one plane. PlanePrefabs is indexed by the saved plane index and
    /// then by the saved skin index, so its order must match Planes.
    /// </summary>
    [Serializable]
    public class PlaneSkins
    {
        public GameObject[] Skins;
    }

    public GameObject BuyWarning;

    [SerializeField] public PlaneSkins[] PlanePrefabs;
    public PlaneShop[] Planes;
    /// <summary>
    /// Holds one object per plane, indexed like Planes, whose children carry Skin components in
    /// skin-index order for ChangeSkin to read.
    /// </summary>
    public GameObject[] Skins;
    public GameObject Lock;
    public GameObject BuyButton;
    public GameObject BuyButtonSkin;

    public PlaneShop _currentPlane;
    public Skin _currentSkin;
    GameObject _currentModel;
    int _currentSkinIndex;
    int _currentIndex;

    InventoryController _inventory;

    /// <summary>
    /// These stats are scaled to fractions, for example Armor 200 gives 0.5, and each returns 0
    /// while no plane is selected.
    /// </summary>
    public float Armor
    {
        get
        {
            if (_currentPlane == null) return 0;
            return _currentPlane.Stats.Armor/400.0f;
        }
    }

    public float Speed
    {
        get
        {
            if (_currentPlane == null) return 0;
            return _currentPlane.Stats.Speed/ 100.0f;
        }
    }

    /// <summary>
    /// The scale is inverted: a FireRate of 0.1 gives (1 / 0.1) / 20 = 0.5, so a lower FireRate
    /// yields a higher value.
    /// </summary>
    public float FireRate
    {
        get
        {
            if (_currentPlane == null) return 0;
            return (1.0f/_currentPlane.Stats.FireRate)/20.0f;
        }
    }
    public float Damage
    {
        get
        {
            if (_currentPlane == null) return 0;
            return _currentPlane.Stats.Damage / 50.0f;
        }
    }
    
	public string Name
	{
		get {
			if (_currentPlane==null) return string.Empty;
			return _currentPlane.Name.ToUpper();
		}
	}

	/// <summary>
	/// Invariant N0 formatting adds thousands separators and drops decimals, so 12500 becomes
	/// "12,500".
	/// </summary>
	public string Price
	{
		get {
			if (_currentPlane==null) return string.Empty;
			return _currentPlane.Price.ToString("N0", CultureInfo.InvariantCulture);
		}
	}

	public string SkinPrice
	{
		get {
			if (_currentSkin == null) return string.Empty;
            return _currentSkin.Price.ToString("N0", CultureInfo.InvariantCulture);
		}
	}

	void OnEnable(){
		Store.OnItemPurchaseSucceed += ItemPurchaseSucceed;
	}

	void OnDisable(){
		Store.OnItemPurchaseSucceed -= ItemPurchaseSucceed;
	}

    /// <summary>
    /// Every start marks the first plane and its skin 0 as owned and resets the time scale to 1.
    /// </summary>
    public override void Awake()
    {
        base.Awake();
        _inventory = Singleton<InventoryController>.Instance;
        Time.timeScale = 1f;
        PlayerPrefs.SetInt(Planes[0].Name, 1);
        PlayerPrefs.SetInt(Planes[0].Name+"_0", 1);
        PlayerPrefs.SetInt("TutorialShow",1);
    }

    /// <summary>
    /// Unlocks one random item. Each locked plane counts as one entry, and for each owned plane
    /// every locked skin from index 1 up is an entry. For example, plane A owned with skin 2 locked
    /// and plane B locked gives ["A_2", "B"]. Nothing happens when everything is owned.
    /// </summary>
    public void GiveRandomReward()
    {
        var locked = new List<string>();
        foreach (var plane in Planes)
        {
            if (PlayerPrefs.GetInt(plane.Name, 0) == 0)
            {
                locked.Add(plane.Name);
            }
            else
            {
                for (var i = 1; i < plane.Planes.Length; i++)
                {
                    if (PlayerPrefs.GetInt(plane.Name + "_" + i, 0) == 0)
                    {
                        locked.Add(plane.Name + "_" + i);
                    }
                }
            }
        }
        if (locked.Count == 0) return;
        var rand = UnityEngine.Random.Range(0, locked.Count);       
        var planeName = "";
        var planeIndex = 0;
        string skinIndex="";
        // A skin key splits into plane name and skin index, so "A_2" gives A and "2". A whole
        // plane also gets its skin 0 granted.
        if (locked[rand].Contains("_"))
        {
            var keyParts = locked[rand].Split('_');
            planeName = keyParts[0];
            skinIndex = keyParts[1];
        }
        else
        {
            planeName = locked[rand];
            PlayerPrefs.SetInt(planeName + "_0", 1);
        }
        for (var i = 0; i < Planes.Length; i++)
        {
            if (Planes[i].Name == planeName)
            {
                planeIndex = i;
            }
        }
        // The key is written before this refresh, so the item shows as owned, without buy buttons,
        // and is saved as the plane and skin to fly.
        PlayerPrefs.SetInt(locked[rand], 1);
        ChangePlane(planeIndex,0);
        if (skinIndex != string.Empty)
        {
            ChangeSkin(skinIndex);
            SeeIfGiveAchiev(planeName+"_"+skinIndex);
        }
        Lock.SetActive(false);
    }
	
    /// <summary>
    /// Selection stops at the ends rather than wrapping, and calls are ignored while the shop is
    /// inactive.
    /// </summary>
    public void NextPlane()
    {
        if (gameObject.activeInHierarchy == false) return;
        var index = _currentIndex + 1;
        if (index < Planes.Length)
        {
            ChangePlane(index);
        }
    }

    public void PreviousPlane()
    {
        if (gameObject.activeInHierarchy == false) return;
        var index = _currentIndex - 1;
        if (index >= 0)
        {
            ChangePlane(index);
        }
    }

    /// <summary>
    /// The order matters here. The skin index is set before InstanciateModel reads it, and Skins is
    /// hidden at the old index before _currentIndex changes.
    /// </summary>
    private void ChangePlane(int index, int indexSkin = 0)
    {
        _currentSkinIndex = indexSkin;
        BuyWarning.SetActive(false);
        Skins[_currentIndex].SetActive(false);
        _currentIndex = index;
        Destroy(_currentModel);
        _currentPlane = Planes[index];
        InstanciateModel();
        Skins[_currentIndex].SetActive(true);
        // ChangeSkin rebuilds the model again and sets Lock and the buttons. The block below runs
        // after it, so its settings replace those.
        ChangeSkin(_currentSkinIndex.ToString());
        if (IsLocked(_currentPlane.Name))
        {
            Lock.SetActive(true);
            BuyButton.SetActive(true);
            BuyButtonSkin.SetActive(false);
        }
        else
        {
            PlayerPrefs.SetInt("LastValidPlane",index);
	        Lock.SetActive(false);
            BuyButton.SetActive(false);
        }
    }

    /// <summary>
    /// A missing key reads as 0, so any key never written counts as locked.
    /// </summary>
    private bool IsLocked(string name)
    {
        if (PlayerPrefs.GetInt(name, 0) == 0)
        {
            return true;
        }
        return false;
    }

    private void InstanciateModel()
    {
        // This needs _currentPlane and _currentSkinIndex to be set, and the skin index picks the
        // prefab within the plane's Planes array.
        _currentModel = Instantiate(_currentPlane.Planes[_currentSkinIndex]);
        _currentModel.transform.position = new Vector3(-17.7f, 18.5f, 99.4f);
    }

    public PlaneShop GetCurrentPlane()
    {
        return _currentPlane;
    }

    public void ChangeSkin(string index)
    {
        // int.Parse throws on text that is not a whole number. The index must also be a valid
        // child of the current Skins object and a valid prefab slot.
        _currentSkinIndex = int.Parse(index);
        _currentSkin = Skins[_currentIndex].transform.GetChild(_currentSkinIndex).GetComponent<Skin>();
        Destroy(_currentModel);
        InstanciateModel();     
        
        // For an owned plane, an unowned skin shows Lock and the skin buy button, and an owned
        // skin is saved as LastValidSkin. For an unowned plane, skins above 0 hide the plane buy
        // button and show BuyWarning.
        var unlocked = PlayerPrefs.GetInt(_currentPlane.Name, 0) == 1;
        if (unlocked)
        {
            var skinUnlocked = PlayerPrefs.GetInt(_currentPlane.Name + "_" + _currentSkinIndex, 0) == 1;
            if (!skinUnlocked)
            {
                Lock.SetActive(true);
                BuyButtonSkin.SetActive(true);
            }
            else
            {
                PlayerPrefs.SetInt("LastValidSkin",_currentSkinIndex);
                Lock.SetActive(false);
                BuyButtonSkin.SetActive(false);
            }
        }
        else
        {
            if (_currentSkinIndex > 0)
            {
                BuyButton.SetActive(false);
                BuyWarning.SetActive(true);
            }
            else
            {
                BuyButton.SetActive(true);
                BuyWarning.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Nothing happens when coins are short. On success the plane and its skin 0 become owned, and
    /// then ChangeSkin refreshes the state for the displayed skin, which may still be locked.
    /// </summary>
    public void BuyCurrent()
    {
        if (_currentPlane.Price <= _inventory.GetCoins())
        {
            GameEvents.CoinBalanceChange(_currentPlane.Price*-1);
            PlayerPrefs.SetInt(_currentPlane.Name, 1);
            PlayerPrefs.SetInt(_currentPlane.Name + "_0", 1);
            Lock.SetActive(false);
            BuyButton.SetActive(false);
            PlayerPrefs.SetInt("LastValidPlane",_currentIndex);
            ChangeSkin(_currentSkinIndex.ToString());
        }
    }
   
    /// <summary>
    /// Every "const_" is removed from the key, so "const_A_2" becomes "A_2". Any key containing "_"
    /// is treated as a skin, and LastValidSkin takes the displayed skin index rather than one
    /// parsed from the key.
    /// </summary>
    private void ItemPurchaseSucceed(Item item)
    {
        var key = item.Key.Replace("const_", string.Empty);
        PlayerPrefs.SetInt(key, 1);
        if (key.Contains("_"))
        {
            BuyButtonSkin.SetActive(false);
            PlayerPrefs.SetInt("LastValidSkin", _currentSkinIndex);     
            SeeIfGiveAchiev(key);
            if (PlayerPrefs.GetInt("FIRST_SKIN_USD", 0) == 0)
            {
                PlayerPrefs.SetInt("FIRST_SKIN_USD", 1);
            }
        }

        Lock.SetActive(false);
    }

    /// <summary>
    /// This uses the same coin check as BuyCurrent. The displayed skin of the current plane is
    /// marked owned, saved as LastValidSkin, and checked for an achievement.
    /// </summary>
    public void BuySkin()
    {   
        if (_currentSkin.Price <= _inventory.GetCoins())
        {
            GameEvents.CoinBalanceChange(_currentSkin.Price*-1);

            PlayerPrefs.SetInt(_currentPlane.Name + "_" + _currentSkinIndex, 1);
            if (PlayerPrefs.GetInt("FIRST_SKIN_COIN", 0) == 0)
            {
                PlayerPrefs.SetInt("FIRST_SKIN_COIN", 1);
            }
            Lock.SetActive(false);
            BuyButtonSkin.SetActive(false);
            PlayerPrefs.SetInt("LastValidSkin", _currentSkinIndex); 
            SeeIfGiveAchiev(_currentPlane.Name + "_" + _currentSkinIndex);
        }
    }

    /// <summary>
    /// Only an authenticated user gets here, and the "Achiev" + key flag limits reporting to once
    /// per key. The achievement itself is chosen from the current plane and skin indexes, and an
    /// unauthenticated call leaves the flag unset.
    /// </summary>
    private void SeeIfGiveAchiev(string key)
    {
        if (Social.localUser.authenticated)
        {
            var achievKey = "Achiev" + key;
            if (PlayerPrefs.GetInt(achievKey, 0) == 0)
            {
                GiveAndroidAchiev(_currentIndex, _currentSkinIndex);
                PlayerPrefs.SetInt(achievKey, 1);
            }
        }
    }

    private void GiveIOSAchiev(int planeIndex, int skinIndex)
    {
        // Builds ids such as "Plane2_1" for plane 2, skin 1.
        Social.ReportProgress(String.Format("Plane{0}_{1}", planeIndex, skinIndex),100,delegate(bool callback) { });        
        
    }

    /// <summary>
    /// Only the listed plane and skin pairs map to an achievement id, and any other pair reports
    /// nothing. Progress 100 marks the achievement complete, and the callback result is ignored.
    /// </summary>
    private void GiveAndroidAchiev(int planeIndex, int skinIndex)
    {
        if (planeIndex == 0 && skinIndex == 1)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_PLANE_0_SKIN_1", 100, delegate(bool callback)
            {
            });
        }
        else if (planeIndex == 0 && skinIndex == 2)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_PLANE_0_SKIN_2", 100, delegate(bool callback)
            {
            });
        }
        else if (planeIndex == 1 && skinIndex == 1)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_PLANE_1_SKIN_1", 100, delegate(bool callback)
            {
            });
        }
        else if (planeIndex == 2 && skinIndex == 1)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_PLANE_2_SKIN_1", 100, delegate(bool callback)
            {
            });
        }
        else if (planeIndex == 3 && skinIndex == 1)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_PLANE_3_SKIN_1", 100, delegate(bool callback)
            {
            });
        }
        else if (planeIndex == 3 && skinIndex == 2)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_PLANE_3_SKIN_2", 100, delegate(bool callback)
            {
            });
        }
        else if (planeIndex == 4 && skinIndex == 1)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_PLANE_4_SKIN_1", 100, delegate(bool callback)
            {
            });
        }
    }

    public GameObject GetCurrentPlanePrefab()
    {
        // GetInt without a default returns 0 for unset keys, so both indexes start at the first
        // plane and skin.
        return PlanePrefabs[PlayerPrefs.GetInt("LastValidPlane")].Skins[PlayerPrefs.GetInt("LastValidSkin")];

    }



}
