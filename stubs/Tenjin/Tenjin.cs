// Stand-in for the Tenjin attribution SDK (Tenjin, BaseTenjin), written from this project's calls.
using System;
using System.Globalization;

public static class Tenjin
{
	public static BaseTenjin getInstance(string apiKey)
	{
		return new BaseTenjin();
	}
}

public class BaseTenjin
{
	public void Connect()
	{
		Console.WriteLine("Tenjin connect");
	}

	public void Transaction(string productId, string currencyCode, int quantity, double unitPrice, string transactionId, string receipt, string signature)
	{
		Console.WriteLine("Tenjin transaction " + productId + " " + currencyCode + " " + quantity + " " + unitPrice.ToString(CultureInfo.InvariantCulture) + " receipt=" + receipt + " signature=" + signature);
	}
}
