// Stand-in for the Unity engine: time, input, screen, application and storage. The host sets the
// input, the screen size and the frame step; PlayerPrefs lives in memory and in one file under
// persistentDataPath.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine
{
    public enum KeyCode { Escape, S }

    public static class Debug
    {
        /// <summary>Goes to standard error, as Unity's log is kept apart from the game.</summary>
        public static void Log(object message) { Console.Error.WriteLine(message); }
    }

    public static class Time
    {
        /// <summary>
        /// A plain field that the host sets each Step, unlike Unity's read-only property.
        /// </summary>
        public static float deltaTime;
    }

    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool mouseButton;
        public static List<KeyCode> keysDown = new List<KeyCode>();

        /// <summary>
        /// Only button 0 can read as held here, while Unity also reports the right and middle
        /// buttons.
        /// </summary>
        public static bool GetMouseButton(int button) { return button == 0 && mouseButton; }
        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed, writable defaults that the host changes, unlike Unity's read-only values, which
        /// report the real window.
        /// </summary>
        public static int width = 600, height = 1000;
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Application
    {
        static string dataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "UnityPlayer");

        /// <summary>The level a script asked for, which the host loads after the frame.</summary>
        public static string levelToLoad;

        /// <summary>Setting another folder makes PlayerPrefs read that folder's file.</summary>
        public static string persistentDataPath
        {
            get { return dataPath; }
            set
            {
                dataPath = value;
                // Unity's persistentDataPath has no setter. Here, any value set without
                // PlayerPrefs.Save is also lost, because the cache is dropped without being
                // written.
                PlayerPrefs.values = null;
            }
        }

        public static void LoadLevel(string name) { levelToLoad = name; }

        /// <summary>No renderer here: writes a blank (black) PNG of the screen's size.</summary>
        public static void CaptureScreenshot(string filename)
        {
            MemoryStream pixels = new MemoryStream();
            using (ZLibStream packer = new ZLibStream(pixels, CompressionLevel.Fastest, true))
            {
                byte[] row = new byte[1 + Screen.width * 3];
                for (int y = 0; y < Screen.height; y++)
                    packer.Write(row, 0, row.Length);
            }
            byte[] header = new byte[13];
            BinaryPrimitives.WriteInt32BigEndian(header, Screen.width);
            BinaryPrimitives.WriteInt32BigEndian(header.AsSpan(4), Screen.height);
            header[8] = 8;
            header[9] = 2;
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(filename)));
            using (FileStream file = File.Create(filename))
            {
                file.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
                WriteChunk(file, "IHDR", header);
                WriteChunk(file, "IDAT", pixels.ToArray());
                WriteChunk(file, "IEND", new byte[0]);
            }
        }

        static void WriteChunk(Stream file, string type, byte[] data)
        {
            byte[] chunk = new byte[12 + data.Length];
            BinaryPrimitives.WriteInt32BigEndian(chunk, data.Length);
            Encoding.ASCII.GetBytes(type).CopyTo(chunk, 4);
            data.CopyTo(chunk, 8);
            uint crc = 0xFFFFFFFF;
            for (int i = 4; i < 8 + data.Length; i++)
            {
                crc ^= chunk[i];
                for (int bit = 0; bit < 8; bit++)
                    crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
            }
            BinaryPrimitives.WriteUInt32BigEndian(chunk.AsSpan(8 + data.Length), ~crc);
            file.Write(chunk, 0, chunk.Length);
        }
    }

    /// <summary>
    /// Kept in memory; read from persistentDataPath/PlayerPrefs.txt on first use and written there
    /// by Save, one "type key value" line a key.
    /// </summary>
    public static class PlayerPrefs
    {
        internal static Dictionary<string, object> values;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

        static Dictionary<string, object> Values
        {
            get
            {
                if (values != null)
                    return values;
                values = new Dictionary<string, object>();
                if (File.Exists(FilePath))
                    foreach (string line in File.ReadAllLines(FilePath))
                    {
                        string[] parts = line.Split(' ');
                        string key = Uri.UnescapeDataString(parts[1]), text = Uri.UnescapeDataString(parts[2]);
                        if (parts[0] == "int")
                            values[key] = int.Parse(text, CultureInfo.InvariantCulture);
                        else if (parts[0] == "float")
                            values[key] = float.Parse(text, CultureInfo.InvariantCulture);
                        else
                            values[key] = text;
                    }
                return values;
            }
        }

        public static void Save()
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, object> entry in Values)
            {
                string type = entry.Value is int ? "int" : entry.Value is float ? "float" : "string";
                lines.Add(type + " " + Uri.EscapeDataString(entry.Key) + " " + Uri.EscapeDataString(Convert.ToString(entry.Value, CultureInfo.InvariantCulture)));
            }
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllLines(FilePath, lines);
        }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }

        public static int GetInt(string key)
        {
            object value;
            return Values.TryGetValue(key, out value) && value is int ? (int)value : 0;
        }

        public static float GetFloat(string key)
        {
            object value;
            return Values.TryGetValue(key, out value) && value is float ? (float)value : 0;
        }

        public static string GetString(string key)
        {
            object value;
            Values.TryGetValue(key, out value);
            return value as string ?? "";
        }

        public static void SetInt(string key, int value) { Values[key] = value; }
        public static void SetFloat(string key, float value) { Values[key] = value; }
        public static void SetString(string key, string value) { Values[key] = value; }
    }
}
