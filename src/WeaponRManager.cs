/// <summary>
/// The weapons on sale; the equipped one is the player's main gun.
/// </summary>
public class WeaponRManager {
	private WeaponR[] weapons = {
		new WeaponR("USP", "0USP", 20, 3, 1.5f, 10, 12, 0, 10),
		new WeaponR("AK47", "1AK47", 35, 8, 2.5f, 10, 30, 0, 20),
		new WeaponR("M4A1", "2M4A1", 32, 10, 2.2f, 5, 30, 6000, 25),
		new WeaponR("AWP", "3AWP", 95, 1, 3.5f, 5, 10, 12000, 40)
	};

	public WeaponR GetWeapon(int index) {
		return weapons[index];
	}

	public void EquipeGun(int index) {
		PlayerRManager.player.setCurSelectedMainGun(index);
	}

	public bool CheckCurGunEquiped(int index) {
		return PlayerRManager.player.curSelectedMainGun == index;
	}
}
