using System.Text.RegularExpressions;

/// <summary>
/// What the store tells about a product, to show it in the UI.
/// </summary>
public class InAppStoreProductInfo
{
	public string title;
	public string description;
	public string price;
	public string currencySymbol;
	public string formattedPrice;

	/// <summary>
	/// Splits formattedPrice into the number ("0.99", "1,99") and the currency symbol beside it ("€", "$", "US$"),
	/// whichever side the symbol stands on.
	/// </summary>
	public void SetPriceAndCurrencySymbolFromFormattedPrice()
	{
		Match number = Regex.Match(formattedPrice, @"\d(.*\d)?");
		price = number.Value;
		currencySymbol = formattedPrice.Remove(number.Index, number.Length).Trim();
	}
}
