// Stand-in for the engine's scene manager, screenshot capture and JSON utility.
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Text.Json;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    /// <summary>No scene content exists: loading a scene only records its name as the active one.</summary>
    public static class SceneManager
    {
        private static string active = "";

        public static void LoadScene(string sceneName) => active = sceneName;

        public static Scene GetActiveScene() => new Scene { name = active };
    }
}

namespace UnityEngine
{
    public static class ScreenCapture
    {
        /// <summary>Writes a black PNG of the screen's size at the path, creating its folder.</summary>
        public static void CaptureScreenshot(string filename)
        {
            int w = Screen.width, h = Screen.height;
            string dir = Path.GetDirectoryName(Path.GetFullPath(filename));
            Directory.CreateDirectory(dir);
            var pixels = new MemoryStream();
            using (var z = new ZLibStream(pixels, CompressionLevel.Fastest, true))
            {
                var row = new byte[1 + w * 3]; // filter byte 0, then RGB
                for (int y = 0; y < h; y++)
                    z.Write(row, 0, row.Length);
            }
            var ihdr = new byte[13];
            BigEndian(ihdr, 0, (uint)w);
            BigEndian(ihdr, 4, (uint)h);
            ihdr[8] = 8;
            ihdr[9] = 2;
            using (var f = File.Create(filename))
            {
                f.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
                Chunk(f, "IHDR", ihdr);
                Chunk(f, "IDAT", pixels.ToArray());
                Chunk(f, "IEND", new byte[0]);
            }
        }

        private static void Chunk(Stream s, string type, byte[] data)
        {
            var b = new byte[12 + data.Length];
            BigEndian(b, 0, (uint)data.Length);
            Encoding.ASCII.GetBytes(type, 0, 4, b, 4);
            data.CopyTo(b, 8);
            uint crc = 0xFFFFFFFF;
            for (int i = 4; i < 8 + data.Length; i++)
            {
                crc ^= b[i];
                for (int k = 0; k < 8; k++)
                    crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
            }
            BigEndian(b, 8 + data.Length, ~crc);
            s.Write(b, 0, b.Length);
        }

        private static void BigEndian(byte[] b, int at, uint v)
        {
            b[at] = (byte)(v >> 24);
            b[at + 1] = (byte)(v >> 16);
            b[at + 2] = (byte)(v >> 8);
            b[at + 3] = (byte)v;
        }
    }

    /// <summary>Reads and writes public fields through System.Text.Json.</summary>
    public static class JsonUtility
    {
        private static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        /// <summary>
        /// Only public fields are filled, whereas Unity's JsonUtility also fills private fields
        /// marked SerializeField.
        /// </summary>
        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, options);
    }
}
