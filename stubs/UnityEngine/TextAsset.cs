// Stand-in for the engine's TextAsset (headless): a named block of bytes, read as UTF-8 text.
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        private readonly byte[] data;
        private string textCache;

        /// <summary>
        /// Internal here, so scripts cannot create text assets, unlike Unity, which has a public
        /// TextAsset(string) constructor.
        /// </summary>
        internal TextAsset(string name, byte[] bytes)
        {
            this.name = name;
            data = bytes ?? new byte[0];
        }

        public byte[] bytes { get { return (byte[])data.Clone(); } }

        public string text
        {
            get
            {
                if (textCache == null)
                {
                    int skip = data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF ? 3 : 0;
                    textCache = Encoding.UTF8.GetString(data, skip, data.Length - skip);
                }
                return textCache;
            }
        }

        public override string ToString()
        {
            return text;
        }
    }
}
