/// <summary>
/// Upgrade tables by level, from 0 to maxLV: the fever time (UpgradeLV0), the time a potato adds
/// (UpgradeLV2), and what the next level of each costs in HeyCoin.
/// </summary>
public static class Common {

	public const int maxLV = 10;
	public static float[] feverTimes = { 5f, 5.5f, 6f, 6.5f, 7f, 7.5f, 8f, 8.5f, 9f, 9.5f, 10f };
	public static float[] potatoAddTimes = { 0f, 0.2f, 0.4f, 0.6f, 0.8f, 1f, 1.2f, 1.4f, 1.6f, 1.8f, 2f };
	public static int[] feverCosts = { 100, 200, 300, 400, 500, 600, 700, 800, 900, 1000 };
	public static int[] potatoCosts = { 100, 200, 300, 400, 500, 600, 700, 800, 900, 1000 };
}
