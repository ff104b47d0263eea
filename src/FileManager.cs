using System.IO;
using UnityEngine;

/// <summary>
/// Files the game keeps under Application.persistentDataPath.
/// </summary>
public class FileManager {
	public string PathForFile(string filename) {
		return Path.Combine(Application.persistentDataPath, filename);
	}

	public void SaveNativeFile(byte[] bytes, string path) {
		File.WriteAllBytes(path, bytes);
	}
}
