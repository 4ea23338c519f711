/*
 * Stores the best score as a single 32-bit integer in playerScore.gd under
 * Application.persistentDataPath. Save writes GameController.maxScore, and Load reads it back only
 * when the file exists. IOExceptions are logged, and the finally blocks close the stream however
 * the try ends.
 */
using UnityEngine;
using System.IO;

[System.Serializable ()]
public class Game {
	public static int maxScore = 0;
}

public class SaveLoad {

    public static void Save() {
        FileStream file = null;
        try {
            file = File.Create(Application.persistentDataPath + "/playerScore.gd");
            var writer = new BinaryWriter(file);
            writer.Write(GameController.maxScore);
            writer.Flush();
        } catch (IOException ex) {
            Debug.Log (ex);
        } finally {
            if (file != null) {
                file.Close();
            }
        }
    }

    public static void Load() {
        FileStream file = null;
        try {
            if (File.Exists(Application.persistentDataPath + "/playerScore.gd")) {
                file = File.Open(Application.persistentDataPath + "/playerScore.gd", FileMode.Open);
                var reader = new BinaryReader(file);
                // Reads the four bytes that Save wrote. A shorter file throws
                // EndOfStreamException, which is an IOException and is logged.
                GameController.maxScore = reader.ReadInt32();
            }
        } catch (IOException ex) {
            Debug.Log (ex);
        } finally {
            if (file != null) {
                file.Close();
            }
        }
    }
}
