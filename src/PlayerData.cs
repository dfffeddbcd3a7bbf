using UnityEngine;

/// <summary>
/// The player's saved state, over PlayerPrefs.
/// </summary>
public class PlayerData : SingletonBase<PlayerData>
{
	/// <summary>
	/// The item kinds the gifts give.
	/// </summary>
	public enum ItemType
	{
		Coin,
		Shield,
		Bomb,
	}

	public int GetSelectedLevel()
	{
		return PlayerPrefs.GetInt("SelectedLevel", 1);
	}

	public void SetHuiKuiMiniGiftState(bool isBuy)
	{
		PlayerPrefs.SetInt("HuiKuiMiniGift", isBuy ? 1 : 0);
	}
	public void SetForeverDoubleCoin(int state)
	{
		PlayerPrefs.SetInt("ForeverDoubleCoin", state);
	}
	public void SetAoteBrotherState(bool isBuy)
	{
		PlayerPrefs.SetInt("AoteBrother", isBuy ? 1 : 0);
	}
	public void SetPetGiftState(bool isBuy)
	{
		PlayerPrefs.SetInt("PetGift", isBuy ? 1 : 0);
	}
	public void SetBossGiftIsBuy(bool isBuy)
	{
		PlayerPrefs.SetInt("BossGiftIsBuy", isBuy ? 1 : 0);
	}

	public void AddItemNum(ItemType type, int num)
	{
		PlayerPrefs.SetInt("ItemNum" + type, PlayerPrefs.GetInt("ItemNum" + type) + num);
	}

	/// <summary>
	/// The boss popup offers the first permanent gift not yet bought, else the boss gift itself.
	/// </summary>
	public PayType GetBossGiftType()
	{
		if (PlayerPrefs.GetInt("HuiKuiMiniGift") == 0)
		{
			return PayType.NewPlayerGift;
		}
		if (PlayerPrefs.GetInt("ForeverDoubleCoin") == 0)
		{
			return PayType.DoubleCoinGift;
		}
		if (PlayerPrefs.GetInt("AoteBrother") == 0)
		{
			return PayType.CharactersGift;
		}
		if (PlayerPrefs.GetInt("PetGift") == 0)
		{
			return PayType.PetGift;
		}
		return PayType.BossGift;
	}
}
