/// <summary>
/// Message text for buying clips of a weapon not yet owned.
/// </summary>
public class GameStringR {
	public const string cantBuyBullet = "Buy this weapon before its clips!";
}
