// Stand-in for the app store's in-app billing: nothing is charged. Every purchase answers unpaid;
// only a test's own call to SetPaid makes the store answer paid.
using System.Linq;

public static class Billing
{
	static bool paid;
	static string[] bought = new string[0];

	public static void SetPaid(bool value) { paid = value; }

	// Whether the product was paid for.
	public static bool Purchase(string product)
	{
		if (paid) bought = bought.Append(product).ToArray();
		return paid;
	}

	// The products paid for before.
	public static string[] Restore() { return bought; }
}
