/// <summary>
/// Coin purchases for every store screen.
/// </summary>
public class Shop {
	/// <summary>
	/// Takes count times unitPrice off the player's coins and returns count, or shows a message and
	/// returns 0 when the coins are short.
	/// </summary>
	public static int Buy(int count, int unitPrice) {
		int cost = count * unitPrice;
		if (PlayerRManager.player.coins < cost) {
			ShowMessage.msg.showMsg("Not enough coins!");
			return 0;
		}
		PlayerRManager.player.setCoins(PlayerRManager.player.coins - cost);
		return count;
	}
}
