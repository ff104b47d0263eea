/// <summary>
/// A weapon's stats, with its owned flag and clip count in PreviewLabs PlayerPrefs under keys built
/// from spriteName. A weapon with no price is owned from the start.
/// </summary>
public class WeaponR {
	public const string WeaponActive = "W.active";
	public const string WeaponClips = "W.clips";

	public string name;
	public string spriteName;
	public int attackPower;
	public int FRATES;
	public float RELOAD;
	public int clips;
	public int bulletsPerClip;
	public int price;
	public int clipPrice;
	public bool active;

	public WeaponR(string name, string spriteName, int attackPower, int FRATES, float RELOAD, int clips, int bulletsPerClip, int price, int clipPrice) {
		this.name = name;
		this.spriteName = spriteName;
		this.attackPower = attackPower;
		this.FRATES = FRATES;
		this.RELOAD = RELOAD;
		this.bulletsPerClip = bulletsPerClip;
		this.price = price;
		this.clipPrice = clipPrice;
		this.active = PreviewLabs.PlayerPrefs.GetBool(WeaponActive + spriteName, price == 0);
		this.clips = PreviewLabs.PlayerPrefs.GetInt(WeaponClips + spriteName, clips);
	}

	/// <summary>
	/// bFlushLater leaves the write in memory until the next Flush.
	/// </summary>
	public void setActive(bool active, bool bFlushLater = false) {
		this.active = active;
		PreviewLabs.PlayerPrefs.SetBool(WeaponActive + spriteName, active);
		if (!bFlushLater) {
			PreviewLabs.PlayerPrefs.Flush();
		}
	}

	public void setClips(int clips, bool bFlushLater = false) {
		this.clips = clips;
		PreviewLabs.PlayerPrefs.SetInt(WeaponClips + spriteName, clips);
		if (!bFlushLater) {
			PreviewLabs.PlayerPrefs.Flush();
		}
	}

	/// <summary>
	/// The price of one clip.
	/// </summary>
	public int getClipPrice() {
		return clipPrice;
	}
}
