/// <summary>
/// The gifts on sale; each value is its row in PayData.
/// </summary>
public enum PayType
{
	/// <summary>
	/// Numbering starts at 1 because row 0 holds the column names, so BossGift is row 5.
	/// </summary>
	NewPlayerGift = 1,
	DoubleCoinGift,
	CharactersGift,
	PetGift,
	BossGift,
}

public class PayData : IData
{
	private static PayData instance;

	private PayData()
	{
		InitData("Data/PayData");
	}

	public static PayData Instance
	{
		get
		{
			// Reads the table once on first access and keeps it.
			if (instance == null)
			{
				instance = new PayData();
			}
			return instance;
		}
	}

	public float GetCost(PayType payType)
	{
		// The cell is text, and a cost that cannot be parsed throws FormatException.
		return float.Parse(GetProperty("Cost", (int)payType));
	}
	public string GetPayCode(PayType payType)
	{
		return GetProperty("PayCode", (int)payType);
	}
	public string GetPayBtName(PayType payType)
	{
		return GetProperty("PayBtName", (int)payType);
	}
}
