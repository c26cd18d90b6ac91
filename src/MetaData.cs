using UnityEngine;

public class MetaData : SingeltonBase<MetaData> {

	// The shop's five coin packages: store key, price and coins, by package number.
	public static string[] PACKAGE_KEYS = {"coins_pack_1", "coins_pack_2", "coins_pack_3", "coins_pack_4", "coins_pack_5"};
	public static float[] inappPackagesPrices = {0.99f, 1.99f, 4.99f, 9.99f, 19.99f};
	public int[] inappPackegesAmount = {500, 1200, 3500, 8000, 18000};
}
