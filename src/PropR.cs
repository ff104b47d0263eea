/// <summary>
/// An item the player carries: how many, the price of one, and for worn items the damage points
/// left. Count and damage live in PreviewLabs PlayerPrefs under keys built from name.
/// </summary>
public class PropR {
	public const string PropCount = "Prop.count";
	public const string PropDamage = "Prop.damage";

	public string name;
	public int count;
	public int price;
	public int damage;

	public PropR(string name, int price, int count, int damage) {
		this.name = name;
		this.price = price;
		this.count = PreviewLabs.PlayerPrefs.GetInt(PropCount + name, count);
		this.damage = PreviewLabs.PlayerPrefs.GetInt(PropDamage + name, damage);
	}

	public int getCount() {
		return count;
	}

	/// <summary>
	/// bFlushLater leaves the write in memory until the next Flush.
	/// </summary>
	public void setCount(int count, bool bFlushLater) {
		this.count = count;
		PreviewLabs.PlayerPrefs.SetInt(PropCount + name, count);
		if (!bFlushLater) {
			PreviewLabs.PlayerPrefs.Flush();
		}
	}

	public int getDamage() {
		return damage;
	}

	public void setDamage(int damage, bool bFlushLater) {
		this.damage = damage;
		PreviewLabs.PlayerPrefs.SetInt(PropDamage + name, damage);
		if (!bFlushLater) {
			PreviewLabs.PlayerPrefs.Flush();
		}
	}
}
