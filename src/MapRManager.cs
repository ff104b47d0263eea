/// <summary>
/// The five maps, loaded as scenes map1 to map5. curMapIndex is 1-based while GetMapByIndex takes
/// 0-based indices. Maps 1 and 2 are free and open from the start; the others are bought with coins.
/// </summary>
public class MapRManager {
	public int curMapIndex = 1;
	private MapR[] maps = new MapR[5];

	public MapRManager() {
		int[] prices = { 0, 0, 5000, 8000, 10000 };
		for (int i = 0; i < maps.Length; i++) {
			MapR map = new MapR();
			map.setIndex(i);
			map.setName("map" + (i + 1));
			map.setSpriteName("map" + (i + 1));
			map.setPrice(prices[i]);
			map.initMap();
			if (map.price == 0) {
				map.active = true;
			}
			maps[i] = map;
		}
	}

	public void SetCurMapIndex(int index) {
		curMapIndex = index;
	}

	public MapR GetMapByIndex(int index) {
		return maps[index];
	}
}
